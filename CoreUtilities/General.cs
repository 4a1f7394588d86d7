using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using namespaceLogs;

namespace CoreUtilities
{
    /// <summary>
    /// Helpers shared by every part: XML files, folders, documents, rich text and images.
    /// </summary>
    public static class General
    {
        public enum FromTextStyles { _ToStyleGreen }

        /// <summary>
        /// Position, size and speed of an image floating across a window (kept in Image.Tag).
        /// </summary>
        public class smartpoint
        {
            public int x;
            public int y;
            public int width;
            public int height;
            public int nSpeed;
            public string sLink;
            public bool bExtra;
        }

        /// <summary>
        /// A list box entry: the caption shown and the GUID of the note behind it; properties, since
        /// the StickIt desk binds its lists to them by name.
        /// </summary>
        public class Listitem
        {
            public string FancyCaption { get; set; }
            public string sTag { get; set; }
            public override string ToString() { return FancyCaption; }
        }

        /// <summary>
        /// Draws a title and text as a small note image in the chosen style.
        /// </summary>
        public class TextToImageAppearance
        {
            Color back = Color.White;

            public TextToImageAppearance Set(FromTextStyles style)
            {
                if (style == FromTextStyles._ToStyleGreen) back = Color.PaleGreen;
                return this;
            }

            /// <summary>
            /// maxWidth is the number of characters of text; the note is about that wide at half
            /// the font size per character.
            /// </summary>
            public Image CreateFancyImage(string title, string text, int fontSize, int maxWidth, object unused)
            {
                int width = Math.Max(100, maxWidth * fontSize / 2);
                using (Font titleFont = new Font(FontFamily.GenericSerif, fontSize, FontStyle.Bold))
                using (Font textFont = new Font(FontFamily.GenericSerif, fontSize * 2 / 3))
                {
                    int top = fontSize * 2;
                    SizeF size;
                    using (Bitmap measure = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(measure))
                        size = g.MeasureString(text, textFont, width);
                    Bitmap image = new Bitmap(width, top + (int)size.Height + 4);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(back);
                        g.DrawString(title, titleFont, Brushes.Black, 2, 2);
                        g.DrawString(text, textFont, Brushes.Black, new RectangleF(2, top, width - 4, size.Height + 2));
                    }
                    return image;
                }
            }
        }

        public static void Serialize(object o, string file)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(file))
                    new XmlSerializer(o.GetType()).Serialize(writer, o);
            }
            catch (Exception ex)
            {
                Logs.LineF("Serialize {0} failed: {1}", file, ex.ToString());
                NewMessage.Show(string.Format("Could not save {0}: {1}", file, ex.Message));
            }
        }

        /// <summary>
        /// Reads an object of type t from an XML file; null when the file is missing or unreadable.
        /// </summary>
        public static object DeSerialize(string file, Type t)
        {
            if (!File.Exists(file)) return null;
            try
            {
                using (StreamReader reader = new StreamReader(file))
                    return new XmlSerializer(t).Deserialize(reader);
            }
            catch (Exception ex)
            {
                Logs.LineF("DeSerialize {0} failed: {1}", file, ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// The items of a combo box as an array that Serialize can write and DeSerialize read back
        /// as object[].
        /// </summary>
        public static object SerializeConverter(ComboBox.ObjectCollection items)
        {
            object[] array = new object[items.Count];
            items.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// Copies the files matching sFiles and, below it, the folders matching sFolders (when
        /// bSubFolders), stepping the progress bar once a file and wrapping at nMaximum.
        /// </summary>
        public static void Copy(DirectoryInfo source, DirectoryInfo target, string sFiles, string sFolders, bool bSubFolders, int nMaximum, ProgressBar progress)
        {
            target.Create();
            if (progress != null) progress.Maximum = nMaximum;
            foreach (FileInfo file in source.GetFiles(sFiles))
            {
                file.CopyTo(Path.Combine(target.FullName, file.Name), true);
                if (progress != null) progress.Value = (progress.Value + 1) % nMaximum;
            }
            if (!bSubFolders) return;
            foreach (DirectoryInfo folder in source.GetDirectories(sFolders))
            {
                Copy(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)), sFiles, sFolders, true, nMaximum, progress);
            }
        }

        public static void CreateMissingDirectories(string s)
        {
            Directory.CreateDirectory(s);
        }

        public static bool CopyRTFFileFromEmbeddedResource(Assembly assembly, string resource, string file)
        {
            return CopyFromEmbeddedResource(assembly, resource, file);
        }

        public static bool CopyXMLFileFromEmbeddedResource(Assembly assembly, string resource, string file)
        {
            return CopyFromEmbeddedResource(assembly, resource, file);
        }

        /// <summary>
        /// Writes the manifest resource to file (creating its folder); false when it is missing.
        /// </summary>
        static bool CopyFromEmbeddedResource(Assembly assembly, string resource, string file)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resource))
            {
                if (stream == null) return false;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                using (FileStream output = File.Create(file))
                    stream.CopyTo(output);
            }
            return true;
        }

        public static void OpenDocument(string file, string args)
        {
            OpenDocument(file, args, false);
        }

        /// <summary>
        /// Where OpenDocument hands a file or address to the system (a test records it here instead).
        /// </summary>
        public static Func<ProcessStartInfo, Process> StartProcess = Process.Start;

        /// <summary>
        /// Opens a file or address with the program the system links to it.
        /// </summary>
        public static void OpenDocument(string file, string args, bool bMaximized)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(file, args ?? "");
                if (bMaximized) info.WindowStyle = ProcessWindowStyle.Maximized;
                StartProcess(info);
            }
            catch (Exception ex)
            {
                NewMessage.Show(string.Format("Unable to open {0}: {1}", file, ex.Message));
            }
        }

        /// <summary>
        /// The first name prefix + number + "." + ext free in path (the name alone, no folder).
        /// </summary>
        public static string MakeUniqueFileNameForDirectory(string path, string prefix, string ext)
        {
            return MakeUniqueFileNameForDirectory(path, prefix, ext, 6, 1000);
        }

        /// <summary>
        /// The number has nDigits random digits; after nTries names already taken it throws.
        /// </summary>
        public static string MakeUniqueFileNameForDirectory(string path, string prefix, string ext, int nDigits, int nTries)
        {
            Random random = new Random();
            for (int i = 0; i < nTries; i++)
            {
                string name = prefix;
                for (int d = 0; d < nDigits; d++) name += random.Next(10).ToString();
                name += "." + ext;
                if (!File.Exists(Path.Combine(path, name))) return name;
            }
            throw new Exception(string.Format("No free file name for {0} in {1}", prefix, path));
        }

        /// <summary>
        /// Switches the style on or off for the selected text.
        /// </summary>
        public static void FormatRichText(RichTextBox box, FontStyle style)
        {
            int start = box.SelectionStart, length = box.SelectedText.Length;
            Font font = SelectedFont(box);
            box.SelectionFont = new Font(font, font.Style ^ style);
            if (length > 0) box.Select(start, length);
        }

        /// <summary>
        /// The font of the selection's first character, or with no selection the font the caret types in:
        /// Mono's SelectionFont is the font of the character before the selection, the one a caret after that
        /// first character reports. While the length of an earlier Select stands, Mono reads the character
        /// after the caret and throws on an empty line; a Select of no length clears it. A selection that ends
        /// on a later line than it starts is put back one character shorter: Mono's style setter styles one
        /// character past the end of a selection over a line break. Who sets a style then selects it in full
        /// again. The length is SelectedText's: Mono's SelectionLength after a selection by keys or mouse
        /// counts each line break twice.
        /// </summary>
        public static Font SelectedFont(RichTextBox box)
        {
            int start = box.SelectionStart, length = box.SelectedText.Length;
            box.Select(length > 0 ? start + 1 : start, 0);
            Font font = box.SelectionFont ?? box.Font;
            if (length > 0) box.Select(start, box.GetLineFromCharIndex(start + length) > box.GetLineFromCharIndex(start) ? length - 1 : length);
            return font;
        }

        public static bool IsGraphicFile(string s)
        {
            string ext = Path.GetExtension(s ?? "").ToLower();
            return Array.IndexOf(new string[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".ico" }, ext) > -1;
        }

        public static bool IsUrl(string s)
        {
            Uri uri;
            return Uri.TryCreate(s, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public static string RemoveExtension(string s)
        {
            return Path.ChangeExtension(s, null);
        }

        /// <summary>
        /// The text after start up to end (or to the end of s); "" when start is not in s.
        /// </summary>
        public static string SubStringBetween(string s, string start, string end)
        {
            int from = s.IndexOf(start);
            if (from == -1) return "";
            from += start.Length;
            int to = s.IndexOf(end, from);
            return to == -1 ? s.Substring(from) : s.Substring(from, to - from);
        }

        public static void Assert(bool b, string s)
        {
            if (!b)
            {
                Logs.Line("Assert failed: " + s);
                NewMessage.Show(s);
            }
        }

        /// <summary>
        /// A property (or else a field) of o by name, as text; null when there is none.
        /// </summary>
        public static string GetFieldValue(string field, object o)
        {
            object value = Reflection.GetProperty(o, field) ?? Reflection.GetField(o, field);
            return value == null ? null : value.ToString();
        }

        public static void SetFieldValue(string field, object o, string value)
        {
            Reflection.SetProperty(o, value, field);
        }

        /// <summary>
        /// A copy of an image held as a manifest resource; null when there is none.
        /// </summary>
        public static Image GetImageFromResource(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                if (stream == null) return null;
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
        }

        public static Image ResizeImage(Image image, float scale)
        {
            return new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
        }

        /// <summary>
        /// Turns the image by the given degrees on a canvas large enough to hold it; the Tag goes along.
        /// </summary>
        public static Image RotateImageImproved(Image image, int degrees)
        {
            double a = degrees * Math.PI / 180;
            int w = (int)Math.Ceiling(image.Width * Math.Abs(Math.Cos(a)) + image.Height * Math.Abs(Math.Sin(a)));
            int h = (int)Math.Ceiling(image.Width * Math.Abs(Math.Sin(a)) + image.Height * Math.Abs(Math.Cos(a)));
            Bitmap result = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.TranslateTransform(w / 2f, h / 2f);
                g.RotateTransform(degrees);
                g.DrawImage(image, -image.Width / 2f, -image.Height / 2f);
            }
            result.Tag = image.Tag;
            return result;
        }

        /// <summary>
        /// Puts the image on a backColor canvas inside a frame of nFrame pixels, moved by
        /// (nLeft, nTop), with a grey shadow of nShadow pixels when bShadow.
        /// </summary>
        public static Image AddFrameToImage(Image image, Color frameColor, int nLeft, int nTop, int nFrame, int nShadow, bool bShadow, Color backColor)
        {
            int shadow = bShadow ? nShadow : 0;
            Bitmap result = new Bitmap(image.Width + nLeft + 2 * nFrame + shadow, image.Height + nTop + 2 * nFrame + shadow);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(backColor);
                Rectangle frame = new Rectangle(nLeft, nTop, image.Width + 2 * nFrame, image.Height + 2 * nFrame);
                if (shadow > 0)
                    g.FillRectangle(Brushes.Gray, frame.X + shadow, frame.Y + shadow, frame.Width, frame.Height);
                using (SolidBrush brush = new SolidBrush(frameColor))
                    g.FillRectangle(brush, frame);
                g.DrawImage(image, nLeft + nFrame, nTop + nFrame, image.Width, image.Height);
            }
            return result;
        }
    }
}
