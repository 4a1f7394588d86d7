using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace CoreUtilities
{
    /// <summary>
    /// The file dialog filter of a property edited with UIFilenameEditor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FileDialogFilterAttribute : Attribute
    {
        public readonly string Filter;
        public FileDialogFilterAttribute(string filter) { Filter = filter; }
    }

    /// <summary>
    /// The folder, below DataPath, where UIFilenameEditor's file dialog opens.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FileDialogPathAttribute : Attribute
    {
        public readonly string Path;
        public FileDialogPathAttribute(string path) { Path = path; }
    }

    /// <summary>
    /// Edits a file name property in a property grid through an open-file dialog.
    /// </summary>
    public class UIFilenameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (context != null && context.PropertyDescriptor != null)
                {
                    FileDialogFilterAttribute filter = (FileDialogFilterAttribute)context.PropertyDescriptor.Attributes[typeof(FileDialogFilterAttribute)];
                    if (filter != null) dialog.Filter = filter.Filter;
                    FileDialogPathAttribute path = (FileDialogPathAttribute)context.PropertyDescriptor.Attributes[typeof(FileDialogPathAttribute)];
                    if (path != null) dialog.InitialDirectory = new Paths().DataPath + path.Path;
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
            }
        }
    }
}
