/*
 * Dialog that collects a change description and a major-change flag; set MajorEnabled before
 * showing it to disable the checkbox, then read both values after OK.
 */
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI
{
    internal partial class DesignHistoryForm : Form
    {
        public string ChangeDescription
        {
            get { return txtCommitMessage.Text; }
        }

        public bool Major
        {
            get { return chkMajorChange.Checked; }
        }

        public bool MajorEnabled
        {
            set { chkMajorChange.Enabled = value; }
        }

        public DesignHistoryForm()
        {
            InitializeComponent();
        }
    }
}
