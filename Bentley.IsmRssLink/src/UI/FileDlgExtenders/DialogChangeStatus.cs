namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    //
    // Summary:
    //     Represents the Notification Codes the Common Dialogs sends to its hook procedure
    internal enum DialogChangeStatus : uint
    {
        //
        // Summary:
        //     Starting notification code number
        //     defined in commdlg.h
        CDN_FIRST = (uint.MaxValue - 600),
        //
        // Summary:
        //     Sent when the dialog box is initialized
        CDN_INITDONE = CDN_FIRST,
        //
        // Summary:
        //     Sent when the user changes the current selection in the list box of a file dialog
        //     box
        CDN_SELCHANGE = CDN_FIRST - 1,
        //
        // Summary:
        //     Sent when a new folder is opened in the dialog box
        CDN_FOLDERCHANGE = CDN_FIRST - 2,
        //
        // Summary:
        //     Sent when a sharing violation occurs on the selected file
        CDN_SHAREVIOLATION = CDN_FIRST - 3,
        //
        // Summary:
        //     Sent when the dialog box receives a WM_COMMAND message with a control Id of the
        //     Help pushbutton
        CDN_HELP = CDN_FIRST - 4,
        //
        // Summary:
        //     Sent when the user chooses the OK button to accept the selected file
        CDN_FILEOK = CDN_FIRST - 5,
        //
        // Summary:
        //     Sent when the user changes the file type in a file dialog
        CDN_TYPECHANGE = CDN_FIRST - 6,
        //
        // Summary:
        //     Sent before a dialog box displays a list item being enumerated for inclusion in
        //     a shell Open or Save As
        CDN_INCLUDEITEM = CDN_FIRST - 7
    }
}
