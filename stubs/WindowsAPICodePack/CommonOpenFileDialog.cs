// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (the Windows API Code Pack's shell dialogs), which
// no package registry reachable here serves. It keeps the members the landing page calls
// (CommonOpenFileDialog and CommonFileDialogResult) and hands the work to the framework's own dialogs:
// System.Windows.Forms.FolderBrowserDialog for a folder picker, OpenFileDialog otherwise.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog
    {
        public string Title { get; set; }

        public bool IsFolderPicker { get; set; }

        public bool EnsureFileExists { get; set; }

        public bool EnsurePathExists { get; set; }

        public string InitialDirectory { get; set; }

        /// <summary>
        /// The folder or file chosen; set when ShowDialog returns Ok.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Shows the dialog modally over the active window. The folder picker opens at
        /// InitialDirectory and shows Title as its description.
        /// </summary>
        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using var folderDialog = new FolderBrowserDialog
                {
                    Description = Title ?? "",
                    SelectedPath = InitialDirectory ?? "",
                    ShowNewFolderButton = true
                };
                if (folderDialog.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                FileName = folderDialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }

            using var fileDialog = new OpenFileDialog
            {
                Title = Title ?? "",
                InitialDirectory = InitialDirectory ?? "",
                CheckFileExists = EnsureFileExists,
                CheckPathExists = EnsurePathExists
            };
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return CommonFileDialogResult.Cancel;
            }
            FileName = fileDialog.FileName;
            return CommonFileDialogResult.Ok;
        }
    }
}
