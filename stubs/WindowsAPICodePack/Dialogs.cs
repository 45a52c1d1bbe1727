// STAND-IN for Microsoft.WindowsAPICodePack's common file dialogs, which are not served here: the members that
// FileDialogs (src/App/Interop/FileDialogs.cs) calls, handing the work to WinForms' OpenFileDialog,
// SaveFileDialog and FolderBrowserDialog. Own code, written from FileDialogs' calls.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    /// <summary>A named filter: its extensions ("*.xml", or "xml"), separated by ',' or ';'.</summary>
    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            Patterns = string.Join(";", extensionList.Split(',', ';').Select(e => e.Trim()).Select(e => e.StartsWith("*") ? e : "*." + e));
        }

        public string DisplayName { get; }

        public string Patterns { get; }
    }

    /// <summary>What the open and the save dialog share: the title, the start folder and name, the filters, the choice.</summary>
    public abstract class CommonFileDialog : IDisposable
    {
        protected CommonFileDialog(string title)
        {
            Title = title;
        }

        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public string DefaultExtension { get; set; }
        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        /// <summary>The chosen file, or folder of a folder picker.</summary>
        public string FileName { get; private set; }

        protected abstract CommonDialog CreateDialog();

        public CommonFileDialogResult ShowDialog()
        {
            // Mono's WinForms is not safe with windows on two threads at once, so a dialog asked for on another thread
            // (a script's) is shown on the thread of the program's windows.
            var window = Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (window != null && window.InvokeRequired)
                return (CommonFileDialogResult)window.Invoke(new Func<CommonFileDialogResult>(ShowDialog));
            using (var dialog = CreateDialog())
            {
                if (dialog is FileDialog files)
                {
                    files.Title = Title;
                    files.InitialDirectory = InitialDirectory;
                    files.FileName = DefaultFileName;
                    files.DefaultExt = DefaultExtension;
                    files.Filter = string.Join("|", Filters.Select(f => f.DisplayName + "|" + f.Patterns));
                }
                if (dialog.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
                FileName = (dialog as FileDialog)?.FileName ?? ((FolderBrowserDialog)dialog).SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }

        public void Dispose()
        {
        }
    }

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public CommonOpenFileDialog(string title) : base(title)
        {
        }

        /// <summary>Whether the dialog chooses a folder instead of a file.</summary>
        public bool IsFolderPicker { get; set; }

        protected override CommonDialog CreateDialog() => IsFolderPicker
            ? new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory }
            : (CommonDialog)new OpenFileDialog();
    }

    public class CommonSaveFileDialog : CommonFileDialog
    {
        public CommonSaveFileDialog(string title) : base(title)
        {
        }

        protected override CommonDialog CreateDialog() => new SaveFileDialog();
    }
}
