/*
 * A dialog that shows a message, an optional system icon and a Communities button that opens the
 * search window on the owning BeCommunitiesSearch. Call SetParent before the button can be
 * clicked, because the click handler calls through m_Parent. Initialize fills in the title,
 * message, hidden search string and modality flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bentley.Structural.BeCommunitiesSearch1
{
    public partial class SharedMessageBox : Form
    {
        BeCommunitiesSearch m_Parent;

        public SharedMessageBox()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSearchCommunities_Click(object sender, EventArgs e)
        {
            // Reuses the form's own title as the search window's title and takes the search string
            // that Initialize put in the hidden text box.
            m_Parent.ShowBeSearchGUI(Text, textBoxSearchString.Text, m_ShowSearchGuiModal);
        }

        internal bool m_ShowSearchGuiModal { get; set; }

        internal void SetParent(BeCommunitiesSearch bECommunitiesSearch)
        {
            m_Parent = bECommunitiesSearch;
        }

        internal void Initialize(string Title, string MsgToUser, MessageBoxIconType IconType, string SearchString, bool Modal)
        {
            Text = Title;
            textBoxMsgToUser.Text = MsgToUser;
            textBoxSearchString.Text = SearchString;
            m_ShowSearchGuiModal = Modal;

            Icon iconIn = GetIcon(IconType);
            // GetIcon returns null for None or any unlisted value, so in those cases the picture
            // box's Image is left unchanged.
            if (null != iconIn)
            {
                pictureMsgLevelIcon.Image = iconIn.ToBitmap();
            }
        }

        internal Icon GetIcon(MessageBoxIconType iconType)
        {
            switch (iconType)
            {
                case MessageBoxIconType.Error:
                    return SystemIcons.Error;

                case MessageBoxIconType.Informational:
                    return SystemIcons.Information;

                case MessageBoxIconType.Warning:
                    return SystemIcons.Warning;

                default:
                    break;
            }
            return null;
        }
    }
}
