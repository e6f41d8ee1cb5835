/*
 * Wraps the standard open, save and folder dialogs so a caller gets the chosen path in one call,
 * with each dialog created and disposed inside its method.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FORMS
{
    public static class Helpers
    {
        /// <summary>
        /// Passing false for checkFileExists lets the user enter a name that does not exist yet.
        /// Only a Cancel result returns null; any other result returns FileName.
        /// </summary>
        public static string OpenFile(string filters, string title = "Abrir", bool checkFileExists = true)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.CheckPathExists = true;
                openFileDialog.CheckFileExists = checkFileExists;
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = filters;
                openFileDialog.Title = title;

                return openFileDialog.ShowDialog() == DialogResult.Cancel ? null : openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Returns every selected path, or null when the dialog is cancelled.
        /// </summary>
        public static string[] OpenFiles(string filters, string title = "Abrir")
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.CheckPathExists = true;
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = filters;
                openFileDialog.Title = title;

                return openFileDialog.ShowDialog() == DialogResult.Cancel ? null : openFileDialog.FileNames;
            }
        }

        public static string SaveFile(string filters, string title = "Salvar")
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.Filter = filters;
                saveFileDialog.Title = title;

                return saveFileDialog.ShowDialog() == DialogResult.Cancel ? null : saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Unlike the file helpers, a cancelled dialog returns string.Empty rather than null, so
        /// callers must test for an empty string.
        /// </summary>
        public static string SelectFolder(string initialPath = "")
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (!string.IsNullOrEmpty(initialPath))
                    dialog.SelectedPath = initialPath;
                dialog.ShowNewFolderButton = true;

                return dialog.ShowDialog() == DialogResult.Cancel ? string.Empty : dialog.SelectedPath;
            }
        }
    }
}
