using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Qualerex.MassScheduling.Admin;
using Qualerex.MassScheduling.Shell;
using Velneto.RISr2.r2Common.Login;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Qualerex.MassScheduling.Tests
{
    /// <summary>
    /// The shell started over the tests' data on a UI thread of its own, with what its command
    /// handlers write caught. Every dialog that opens is noted and answered by the next queued
    /// answer, or closed when there is none, so that no test waits on one.
    /// </summary>
    public sealed class Screen : IDisposable
    {
        public const string UnlockRight = "UI.MassScheduling.UnLockScreenGroup", FilterRight = "UI.MassScheduling.OpenFilter", TemplateRight = "UI.MassScheduling.OpenTemplate";
        public readonly ShellWindow Window;
        public readonly Form Host;
        public readonly AdminView View;
        public readonly DataGridView Grid;
        public readonly List<string> Dialogs = new List<string>();
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private bool answering;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };

        public static void Run(Action<Screen> test, string typeKey = "1", params string[] deniedRights)
        {
            Run(null, test, typeKey, deniedRights);
        }

        /// <summary>
        /// The same, with the shell's workspace shown in the host that this makes, in place of the
        /// shell's window.
        /// </summary>
        public static void Run(Func<Form> host, Action<Screen> test, string typeKey = "1", params string[] deniedRights)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    using (Screen screen = new Screen(host, typeKey, deniedRights))
                        test(screen);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private Screen(Func<Form> host, string typeKey, string[] deniedRights)
        {
            foreach (string right in new[] { UnlockRight, FilterRight, TemplateRight })
                AuthorizationManager.Rights[right] = deniedRights.Contains(right) ? "DENY" : "ALLOW";
            Console.SetOut(output);
            Window = Program.Start(new NameValueCollection { { "DataFile", "data.xml" }, { "UserID", "tester" }, { "ScreeningGroupTypeKey", typeKey } });
            timer.Tick += delegate { Answer(); };
            timer.Start();
            Host = host == null ? Window : host();
            Host.Show();
            Host.Controls.Add(Window.Workspace);
            Application.DoEvents();
            View = (AdminView)Host.Controls.Find("AdminView", true)[0];
            Grid = View.Controls.Find("groupsUltraGrid", true)[0].Controls.OfType<DataGridView>().First();
        }

        public string Output
        {
            get { return output.ToString(); }
        }

        public IEnumerable<string> Groups
        {
            get { return Grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["NAME"].Value); }
        }

        public DataGridViewRow Row(string group)
        {
            return Grid.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells["NAME"].Value == group);
        }

        public string Cell(string group, string column)
        {
            return (string)Row(group).Cells[column].FormattedValue;
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)View.Controls.Find(name, true)[0];
        }

        public ToolStripItem MenuItem(string name)
        {
            return Grid.Parent.ContextMenuStrip.Items[name];
        }

        /// <summary>
        /// Clicks the group's row with the button, as a user picks a group.
        /// </summary>
        public void Select(string group, MouseButtons button = MouseButtons.Left)
        {
            System.Drawing.Rectangle cell = Grid.GetCellDisplayRectangle(1, Row(group).Index, false);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Grid, new object[] { new MouseEventArgs(button, 1, cell.X + 2, cell.Y + 2, 0) });
            Application.DoEvents();
        }

        /// <summary>
        /// Presses the Actions bar button of the item with this key.
        /// </summary>
        public void Click(string key)
        {
            Control<Button>(key).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Double-clicks the Actions bar button of the item with this key: two presses, the second
        /// the double-click's.
        /// </summary>
        public void DoubleClick(string key)
        {
            foreach (int clicks in new[] { 1, 2 })
            {
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Control<Button>(key), new object[] { new MouseEventArgs(MouseButtons.Left, clicks, 2, 2, 0) });
                Control<Button>(key).PerformClick();
            }
            Application.DoEvents();
        }

        public void Menu(string name)
        {
            MenuItem(name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The next dialog is answered with the button of this text, as a user would: only when
        /// the button shows inside the dialog; else the dialog is closed.
        /// </summary>
        public void Press(string button)
        {
            answers.Enqueue(dialog =>
            {
                Button control = All(dialog).OfType<Button>().First(candidate => candidate.Text == button);
                if (dialog.ClientRectangle.Contains(dialog.RectangleToClient(control.RectangleToScreen(control.ClientRectangle))))
                    control.PerformClick();
                else
                    dialog.Close();
            });
        }

        /// <summary>
        /// The next dialog, the patient search, is answered by choosing this person.
        /// </summary>
        public void Pick(decimal personKey)
        {
            answers.Enqueue(dialog =>
            {
                ListBox persons = All(dialog).OfType<ListBox>().First();
                persons.SelectedIndex = persons.Items.Cast<string>().ToList().FindIndex(item => item.StartsWith(personKey + " "));
                All(dialog).OfType<Button>().First(button => button.Text == "Select").PerformClick();
            });
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        /// <summary>
        /// The answer is posted rather than given in the timer's tick, since the timer does not
        /// tick again, for a dialog that the answer opens, until the tick has returned.
        /// </summary>
        private void Answer()
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
            if (dialog == null || answering)
                return;
            Dialogs.Add(dialog.Text + ": " + string.Join(" ", All(dialog).OfType<Label>().Select(label => label.Text)));
            Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : form => form.Close();
            answering = true;
            dialog.BeginInvoke((MethodInvoker)delegate
            {
                answering = false;
                answer(dialog);
            });
        }

        public void Dispose()
        {
            timer.Stop();
            Host.Close();
            Window.Close();
            Host.Dispose();
            Window.Dispose();
            Console.SetOut(console);
        }
    }
}
