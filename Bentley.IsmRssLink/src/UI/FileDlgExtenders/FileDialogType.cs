/*
 * Selects whether the extended dialog is an Open or a Save dialog.
 */
namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    internal enum FileDialogType
    {
        OpenFileDlg,
        SaveFileDlg
    }
}
