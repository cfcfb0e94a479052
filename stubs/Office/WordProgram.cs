// Stand-in for the Word program, not the real one: Word.exe ADDIN.dll [PICTURE ...] opens a window
// whose document shows the pictures inline, and loads the add-in the way Word does; Ctrl+N opens
// another document window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools.Word
{
    public static class WordProgram
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Word.exe ADDIN.dll [PICTURE ...]");
                return 2;
            }
            // As Word does, the add-in's own assemblies are found in the add-in's folder.
            string addInFolder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(addInFolder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            System.Windows.Forms.Application.Run(Start(Assembly.LoadFrom(args[0]), args.Skip(1).ToArray()));
            return 0;
        }

        /// <summary>
        /// Opens the Word window with the pictures, creates the add-in's AddInBase class, then each
        /// of its ribbons, shows their tabs and raises their Load; closing the window raises Close.
        /// </summary>
        public static Form Start(Assembly addIn, params string[] pictures)
        {
            var application = new Interop.Word.Application();
            var factory = new ApplicationFactory();
            List<RibbonBase> ribbons = factory.GetRibbonFactory().Ribbons;
            Form form = OpenWindow(application, ribbons, pictures);

            Type[] types = addIn.GetTypes();
            Activator.CreateInstance(types.Single(t => t.IsSubclassOf(typeof(AddInBase))), factory, application);
            foreach (Type ribbonType in types.Where(t => t.IsSubclassOf(typeof(RibbonBase)) && !t.IsAbstract))
                Activator.CreateInstance(ribbonType);
            ribbons.ForEach(ribbon => form.Controls.Add(ribbon.View));
            form.FormClosed += (sender, e) => ribbons.ForEach(ribbon => ribbon.OnClose());
            form.Show();
            ribbons.ForEach(ribbon => ribbon.OnLoad());
            return form;
        }

        /// <summary>
        /// A document window: it is the active window once opened and whenever it is activated, and
        /// then shows the ribbons. Ctrl+N in it opens another, empty document window.
        /// </summary>
        private static Form OpenWindow(Interop.Word.Application application, List<RibbonBase> ribbons, string[] pictures)
        {
            var form = new Form { Text = "Document" + (System.Windows.Forms.Application.OpenForms.Count + 1) + " - Word", Size = new Size(1500, 800), KeyPreview = true };
            var page = new FlowLayoutPanel { Dock = DockStyle.Fill, BackColor = Color.White, AutoScroll = true, Padding = new Padding(40) };
            form.Controls.Add(page);
            var window = new Interop.Word.Window(form);
            page.Click += (sender, e) => window.Selection.Select(null, false);
            foreach (string picture in pictures)
            {
                var box = new PictureBox { Image = Image.FromFile(picture), SizeMode = PictureBoxSizeMode.AutoSize, Padding = new Padding(3) };
                box.Click += (sender, e) => window.Selection.Select(box, Control.ModifierKeys.HasFlag(Keys.Control));
                page.Controls.Add(box);
            }
            application.ActiveWindow = window;
            form.Activated += (sender, e) =>
            {
                application.ActiveWindow = window;
                ribbons.Where(ribbon => ribbon.View.Parent != form).ToList().ForEach(ribbon => form.Controls.Add(ribbon.View));
            };
            form.KeyDown += (sender, e) =>
            {
                if (e.KeyData == (Keys.Control | Keys.N))
                {
                    Form other = OpenWindow(application, ribbons, new string[0]);
                    // A closing document window hands the ribbons back, so they are not disposed with it.
                    other.FormClosed += (s, a) => ribbons.Where(ribbon => ribbon.View.Parent == other).ToList().ForEach(ribbon => other.Controls.Remove(ribbon.View));
                    other.Show();
                }
            };
            return form;
        }
    }
}
