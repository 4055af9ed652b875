/*
 * A message box built at run time. An instance collects caption and value pairs, and Show makes a
 * modal form with one button per pair, returning the value of the button clicked. The static
 * overloads do what MessageBox.Show does with this dialog: they take the buttons from the name of
 * the MessageBoxButtons value and translate the texts through GUIIntercept.ApplyTranslation when
 * localize is set. They turn the chosen value back into a DialogResult. The shorter overloads
 * always localize and default to a single OK button.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// The product's message box: a modal dialog with a button for each value that it may return.
    /// </summary>
    public class MessageBoxCS
    {
        /// <summary>
        /// A list, not a dictionary, so buttons appear in the order AddButton was called, and equal
        /// captions or values are allowed.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> buttons = new List<KeyValuePair<string, string>>();

        public string Text { get; set; }
        public string Caption { get; set; }

        public void AddButton(string caption, string value)
        {
            buttons.Add(new KeyValuePair<string, string>(caption, value));
        }

        /// <summary>
        /// Shows the dialog and returns the value of the button pressed, or null when it was
        /// closed without one.
        /// </summary>
        public string Show()
        {
            string chosen = null;
            // Disposed after ShowDialog returns; chosen is a local that the click handlers
            // capture, so it outlives the form.
            using (Form form = new Form())
            {
                form.Text = Caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                // The chained assignment sets all three properties to false.
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                FlowLayoutPanel layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(10) };
                // A maximum width of 420 with height 0 wraps long text at 420 pixels and leaves
                // the height unlimited.
                layout.Controls.Add(new Label { Text = Text, AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0) });
                FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true };
                foreach (KeyValuePair<string, string> button in buttons)
                {
                    Button control = new Button { Text = button.Key, AutoSize = true };
                    // The local copy gives each click handler its own button's value.
                    string value = button.Value;
                    control.Click += delegate { chosen = value; form.Close(); };
                    row.Controls.Add(control);
                }
                layout.Controls.Add(row);
                form.Controls.Add(layout);
                // Closing with the title bar button fires no Click, so chosen stays null.
                form.ShowDialog();
            }
            return chosen;
        }

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None, true);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, true);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, true);
        }

        /// <summary>
        /// A dialog with the buttons that MessageBoxButtons names ("YesNo" gives Yes and No); with
        /// localize, the text and caption are translated first.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool localize)
        {
            MessageBoxCS box = new MessageBoxCS();
            box.Text = localize ? GUIIntercept.ApplyTranslation(text) : text;
            box.Caption = localize ? GUIIntercept.ApplyTranslation(caption) : caption;
            // Splits the enum name into member names: "YesNoCancel" gives Yes, No and Cancel, and
            // "OKCancel" gives OK and Cancel, because "OK" has no lower-case letter for the second
            // alternative. The caption is translated, but the value stays untranslated so that
            // Enum.Parse can read it.
            foreach (Match result in Regex.Matches(buttons.ToString(), "OK|[A-Z][a-z]+"))
            {
                box.AddButton(GUIIntercept.ApplyTranslation(result.Value), result.Value);
            }
            string chosen = box.Show();
            // Each split part names a DialogResult member, so "Retry" parses to
            // DialogResult.Retry; a dialog closed without a button gives None.
            return chosen == null ? DialogResult.None : (DialogResult)Enum.Parse(typeof(DialogResult), chosen);
        }
    }
}
