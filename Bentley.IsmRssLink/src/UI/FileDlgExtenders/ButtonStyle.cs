namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    //
    // Summary:
    //     Native button control styles.
    internal enum ButtonStyle : uint
    {
        //
        // Summary:
        //     Creates a push button that posts a WM_COMMAND message to the owner window when
        //     the user selects the button.
        BS_PUSHBUTTON = 0x00000000,
        //
        // Summary:
        //     Creates a push button that behaves like a BS_PUSHBUTTON style button, but also
        //     has a distinctive border. If the button is in a dialog box, the user can select
        //     the button by pressing the ENTER key, even when the button does not have the input
        //     focus. This style is useful for enabling the user to quickly select the most likely
        //     (default) option.
        BS_DEFPUSHBUTTON = 0x00000001,
        //
        // Summary:
        //     Creates a small, empty check box with text. By default, the text is displayed
        //     to the right of the check box. To display the text to the left of the check box,
        //     combine this flag with the BS_LEFTTEXT style (or with the equivalent BS_RIGHTBUTTON
        //     style).
        BS_CHECKBOX = 0x00000002,
        //
        // Summary:
        //     Creates a button that is the same as a check box, except that the button state
        //     automatically toggles between checked and unchecked each time the user selects
        //     the check box.
        BS_AUTOCHECKBOX = 0x00000003,
        //
        // Summary:
        //     Creates a small circle with text. By default, the text is displayed to the right
        //     of the circle. To display the text to the left of the circle, combine this flag
        //     with the BS_LEFTTEXT style (or with the equivalent BS_RIGHTBUTTON style). Use radio
        //     buttons for groups of related, but mutually exclusive choices.
        BS_RADIOBUTTON = 0x00000004,
        //
        // Summary:
        //     Creates a button that is the same as a check box, except that the box can be dimmed
        //     as well as checked. The dimmed state typically is used to indicate that the value
        //     of the check box is indeterminate.
        BS_3STATE = 0x00000005,
        //
        // Summary:
        //     Creates a button that is the same as a three-state check box, except that the
        //     box changes its state when the user selects it. The state cycles through checked,
        //     indeterminate, and cleared. The indeterminate (dimmed) state typically is used to
        //     indicate that the value of the check box is indeterminate.
        BS_AUTO3STATE = 0x00000006,
        //
        // Summary:
        //     Creates a rectangle in which other controls can be grouped. Any text associated
        //     with this style is displayed in the rectangle’s upper left corner.
        BS_GROUPBOX = 0x00000007,
        //
        // Summary:
        //     Creates a owner-drawn button
        BS_USERBUTTON = 0x00000008,
        //
        // Summary:
        //     Creates a button that is the same as a radio button, except that when the user selects
        //     it, the system automatically sets the button’s check state to checked and automatically
        //     sets the check state for all other buttons in the same group to cleared.
        BS_AUTORADIOBUTTON = 0x00000009,
        //
        // Summary:
        //     Creates a push box button.
        BS_PUSHBOX = 0x0000000A,
        //
        // Summary:
        //     Creates an owner-drawn button. The owner window receives a WM_MEASUREITEM message
        //     when the button is created and a WM_DRAWITEM message when a visual aspect of the
        //     button has changed. Do not combine the BS_OWNERDRAW style with any other button
        //     styles.
        BS_OWNERDRAW = 0x0000000B,
        //
        // Summary:
        //     This style includes all the styles under BS_TYPEMASK. To get the type of button,
        //     clear all bits except those in the low nibble, which contain the button style.
        BS_TYPEMASK = 0x0000000F,
        //
        // Summary:
        //     Places text on the left side of the radio button or check box when combined with
        //     a radio button or check box style. Same as the BS_RIGHTBUTTON style.
        BS_LEFTTEXT = 0x00000020,
        //
        // Summary:
        //     Place text on the right.
        BS_RIGHT = 0x00000200,
        //
        // Summary:
        //     Places the circle or check box on the right side of the text. Same as the
        //     BS_LEFTTEXT style.
        BS_RIGHTBUTTON = 0x00000020,
        //
        // Summary:
        //     Specifies that the button displays text.
        BS_TEXT = 0x00000000,
        //
        // Summary:
        //     Specifies that the button displays an icon.
        BS_ICON = 0x00000040,
        //
        // Summary:
        //     Specifies that the button displays a bitmap.
        BS_BITMAP = 0x00000080,
        //
        // Summary:
        //     Places text on left.
        BS_LEFT = 0x00000100,
        //
        // Summary:
        //     Centers text horizontally.
        BS_CENTER = 0x00000300,
        //
        // Summary:
        //     Places text at top.
        BS_TOP = 0x00000400,
        //
        // Summary:
        //     Places text at bottom.
        BS_BOTTOM = 0x00000800,
        //
        // Summary:
        //     Centers text vertically (single line only).
        BS_VCENTER = 0x00000C00,
        //
        // Summary:
        //     Creates a button that looks like a push button, but acts like a check box.
        BS_PUSHLIKE = 0x00001000,
        //
        // Summary:
        //     Wraps the button text.
        BS_MULTILINE = 0x00002000,
        //
        // Summary:
        //     Sends notifications to the owner window.
        BS_NOTIFY = 0x00004000,
        //
        // Summary:
        //     Flat borderstyle
        BS_FLAT = 0x00008000
    }
}
