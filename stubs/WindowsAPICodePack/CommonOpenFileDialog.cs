// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (the Windows API Code Pack's shell dialogs), which
// no package registry reachable here serves. It keeps the members the landing page sets or reads
// (CommonOpenFileDialog and CommonFileDialogResult) and hands the work to the framework's own folder
// dialog, System.Windows.Forms.FolderBrowserDialog: the landing page only opens the folder picker.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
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
        /// The folder chosen; set when ShowDialog returns Ok.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Shows the folder picker modally over the active window, at InitialDirectory with Title as
        /// its description.
        /// </summary>
        public CommonFileDialogResult ShowDialog()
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
    }
}
