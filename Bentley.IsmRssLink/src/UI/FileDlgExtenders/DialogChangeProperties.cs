namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    //
    // Summary:
    //     Represents the Messages for the Common Dialogs
    internal enum DialogChangeProperties : uint
    {
        //
        // Summary:
        //     Starting message identifier
        //     defined in commdlg.h
        CDM_FIRST = 0x0464,
        //
        // Summary:
        //     Not Sent
        CDM_GETSPEC = (CDM_FIRST + 0x0000),
        //
        // Summary:
        //     Gets the file path
        CDM_GETFILEPATH = (CDM_FIRST + 0x0001),
        //
        // Summary:
        //     Gets the folder path
        CDM_GETFOLDERPATH = (CDM_FIRST + 0x0002),
        //
        // Summary:
        //     Not sent
        CDM_GETFOLDERIDLIST = (CDM_FIRST + 0x0003),
        //
        // Summary:
        //     Sets the text of a control
        CDM_SETCONTROLTEXT = (CDM_FIRST + 0x0004),
        //
        // Summary:
        //     Hides the controls
        CDM_HIDECONTROL = (CDM_FIRST + 0x0005),
        //
        // Summary:
        //     Sets the default file extension.
        CDM_SETDEFEXT = (CDM_FIRST + 0x0006)
    }
}
