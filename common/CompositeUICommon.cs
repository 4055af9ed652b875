using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;

namespace Qualerex.CompositeUI.Common
{
    public interface ICustomView
    {
        void RefreshData();
    }

    public interface IUserNotification
    {
        void UserNotification(string text);
        void UserNotification(string title, string body);
        DialogResult UserNotification(string title, string body, MessageBoxButtons buttons, MessageBoxIcon icon, bool localize);
        string UserNotification(string title, string message, string[] buttonsCaptions, string[] buttonsValues);
    }

    /// <summary>
    /// A window of the shell that holds modules' views.
    /// </summary>
    public interface ICompositElement
    {
        event Action ElementActivatedAction;
        bool IsElementActivated { get; }
        bool IsElementClosing { get; }
    }

    public static class CompositElementHelper
    {
        public static Form FindParentForm(Control control)
        {
            return control.FindForm();
        }
    }

    public class ShellActionEventArgs : EventArgs
    {
        public string ActionParameters { get; set; }
    }

    /// <summary>
    /// Executes a command so that its handlers get the args object itself, and whatever they set
    /// on it is what the caller reads back.
    /// </summary>
    public static class CustomCommandHelper
    {
        public static void Execute(WorkItem workItem, string commandName, EventArgs args)
        {
            Execute(workItem.Commands[commandName], args);
        }

        public static void Execute(Command command, EventArgs args)
        {
            command.Execute(args);
        }
    }
}
