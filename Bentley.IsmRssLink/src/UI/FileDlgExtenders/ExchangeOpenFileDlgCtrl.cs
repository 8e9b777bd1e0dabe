using System.IO;
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    /// <summary>
    /// The repository file dialog: opens or saves a file through the standard file dialog of the
    /// chosen type, set up from the FileDlg properties.
    /// </summary>
    internal class ExchangeOpenFileDlgCtrl
    {
        public string FileDlgCaption { get; set; }
        public string FileDlgFilter { get; set; }
        public int FileDlgFilterIndex { get; set; }
        public bool FileDlgAddExtension { get; set; }
        public string FileDlgDefaultExt { get; set; }
        public bool FileDlgShowHelp { get; set; }
        public bool FileDlgEnableOkBtn { get; set; }
        public FileDialogType FileDlgType { get; set; }
        public bool FileDlgCheckFileExists { get; set; }
        public string FileDlgInitialDirectory { get; set; }
        public string FileDlgFileName { get; set; }

        /// <summary>
        /// The standard dialog shown by the last ShowDialog.
        /// </summary>
        public FileDialog MSDialog { get; private set; }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            MSDialog = FileDlgType == FileDialogType.OpenFileDlg ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            MSDialog.Title = FileDlgCaption;
            MSDialog.Filter = FileDlgFilter;
            // The standard dialog counts filters from 1.
            MSDialog.FilterIndex = FileDlgFilterIndex + 1;
            // The extension is added here, to the name handed to the dialog and to the name chosen:
            // the standard dialog would take only the last part of a double extension such as
            // "ism.dgn" from the filter.
            MSDialog.AddExtension = false;
            MSDialog.DefaultExt = FileDlgDefaultExt;
            MSDialog.ShowHelp = FileDlgShowHelp;
            MSDialog.CheckFileExists = FileDlgCheckFileExists;
            MSDialog.InitialDirectory = FileDlgInitialDirectory;
            MSDialog.FileName = WithExtension(FileDlgFileName);
            var result = owner == null ? MSDialog.ShowDialog() : MSDialog.ShowDialog(owner);
            if (result == DialogResult.OK)
                MSDialog.FileName = WithExtension(MSDialog.FileName);
            return result;
        }

        private string WithExtension(string fileName)
        {
            return FileDlgAddExtension && !string.IsNullOrEmpty(FileDlgDefaultExt) && !string.IsNullOrEmpty(fileName) && !Path.HasExtension(fileName)
                ? fileName + "." + FileDlgDefaultExt : fileName;
        }
    }
}
