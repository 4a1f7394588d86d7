using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Oblazo
{
    public class FormManager
    {
        /// <summary>
        /// Keeps a window's place and size between runs, in a file per window under the
        /// application's folder in the user's application data.
        /// </summary>
        public class FormLocationHandler
        {
            public FormLocationHandler(string sApp)
            {
                Directory.CreateDirectory(Folder(sApp));
            }

            static string Folder(string sApp)
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), sApp);
            }

            /// <summary>Puts the form where it was last closed and stores its place when it closes again.</summary>
            public static void HandleFormForApp(string sApp, string sForm, Form form)
            {
                string file = Path.Combine(Folder(sApp), sForm + ".location");
                if (File.Exists(file))
                {
                    string[] b = File.ReadAllText(file).Split(',');
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = new Rectangle(int.Parse(b[0]), int.Parse(b[1]), int.Parse(b[2]), int.Parse(b[3]));
                }
                form.FormClosing += delegate
                {
                    Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                    File.WriteAllText(file, string.Format("{0},{1},{2},{3}", r.X, r.Y, r.Width, r.Height));
                };
            }
        }
    }
}
