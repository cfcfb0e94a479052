using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Word;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Office_OCR.Tests
{
    /// <summary>
    /// The stand-in Word with the add-in loaded as Word.exe loads it; controls are found by the
    /// names the ribbon designer gives them, and used as a user would.
    /// </summary>
    public sealed class WordWindow : IDisposable
    {
        public WordWindow(params string[] pictures)
        {
            // As on Word's own thread, what the add-in awaits comes back to this thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = WordProgram.Start(typeof(Ribbon_Word).Assembly, pictures);
        }

        public Form Form { get; }

        /// <summary>
        /// Finds the control in whichever document window holds it, as the ribbon moves into the
        /// active one.
        /// </summary>
        public T Find<T>(string name) where T : Control
        {
            return (T)Application.OpenForms.Cast<Form>().SelectMany(window => window.Controls.Find(name, true)).Single();
        }

        /// <summary>
        /// Presses Ctrl+N, then activates the new document window as a click on it does.
        /// </summary>
        public Form NewWindow()
        {
            Raise(Form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.N));
            Form window = Application.OpenForms.Cast<Form>().Last();
            Raise(window, "OnActivated", EventArgs.Empty);
            return window;
        }

        public string Log
        {
            get { return Find<TextBox>("textBoxOcrPrompt").Text; }
        }

        public string Result
        {
            get { return Input<TextBox>("editBoxResultOCR").Text; }
        }

        /// <summary>
        /// The WinForms control that shows a ribbon combo box or edit box, beside its label.
        /// </summary>
        public T Input<T>(string name) where T : Control
        {
            return Find<Control>(name).Controls.OfType<T>().Single();
        }

        public void Click(string name)
        {
            Raise(Find<Control>(name), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Types the text into the combo box and presses Enter.
        /// </summary>
        public void Enter(string comboName, string text)
        {
            ComboBox combo = Input<ComboBox>(comboName);
            combo.Text = text;
            Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Runs action, answering each dialog it opens, and waits for that many dialogs at least:
        /// a file dialog opens file, any other dialog is closed by its OK button. Gives the text each message box showed.
        /// </summary>
        public static List<string> Answering(Action action, string file = null, int dialogs = 0)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(message != null ? (string)message.GetValue(dialog)
                        : string.Concat(dialog.Controls.OfType<TextBox>().Select(box => box.Text)));
                    ComboBox fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text.StartsWith("default."));
                    if (fileName != null && file != null)
                    {
                        fileName.Text = file;
                        dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                    else if (dialog.AcceptButton != null)
                    {
                        dialog.AcceptButton.PerformClick();
                    }
                    else
                    {
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                WaitFor(() => shown.Count >= dialogs);
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>
        /// Lets the window handle what is waiting, such as an awaited download, until done holds.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
                Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }
    }
}
