/*
 * Shows the progress and log of a background task, and lets the user cancel it, close the window
 * or save the log. Worker callbacks (UpdateProgressBar, TaskCompleted, TaskException,
 * TaskCancelled) move themselves onto the UI thread with BeginInvoke, then update the progress bar
 * and pass LogMessage objects into a tree. That tree is grouped either by message text or by
 * element ID. Each non-progress message is also kept in m_Messages, so changing the grouping
 * clears the tree and the distinct-text sets and replays the list. A details toggle grows the form
 * to show the log tabs and swaps its size limits. The Cancel button turns into Close once the task
 * ends, fails or is cancelled, and a registered window message can enable or disable it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI
{
    internal class LogForm : Form
    {
        /// <summary>
        /// Upper bounds for the form size: the width limit applies in both states, and the height
        /// limit only applies while expanding the details.
        /// </summary>
        private const int m_MaxWidth = 7000;
        private const int m_MaxHeight = 7000;
        /// <summary>
        /// Keys of the three top-level severity nodes, which ContainsKey uses to find or create
        /// them.
        /// </summary>
        private const string ErrorNodeId = "Error";
        private const string WarningNodeId = "Warning";
        private const string InformationNodeId = "Information";

        /// <summary>
        /// Replaced in the constructor by the collapsed height worked out from the top panel.
        /// </summary>
        private readonly int m_MinimumHeight = 360;

        /// <summary>
        /// Replaced in the constructor by the form width right after designer setup.
        /// </summary>
        private readonly int m_MinimumWidth = 478;
        /// <summary>
        /// Win32 RegisterWindowMessage returns the same id for the same name in every process, so
        /// other windows can post this message to enable or disable Cancel (see WndProc).
        /// </summary>
        private readonly int _WM_ISMRSSLINK_LOGWINDOW = (int)FileDlgExtenders.NativeMethods.RegisterWindowMessage("IsmRssLinkLogWindow");

        /// <summary>
        /// Height to restore when details are shown again. SwitchDetails saves it on each collapse.
        /// </summary>
        private int m_LastHeight;
        /// <summary>
        /// Grouping that the tree currently reflects: 0 groups by message and 1 by element ID,
        /// which matches the order of the cmbGroupBy items.
        /// </summary>
        private int m_LastGroup;
        /// <summary>
        /// Every logged message in arrival order, kept so the tree can be rebuilt when the grouping
        /// changes.
        /// </summary>
        private List<LogMessage> m_Messages = new List<LogMessage>();
        /// <summary>
        /// Distinct warning and error texts. The status bar counts these, so a text repeated for
        /// several elements counts once.
        /// </summary>
        private HashSet<string> m_UniqueWarnings = new HashSet<string>();
        private HashSet<string> m_UniqueErrors = new HashSet<string>();
        /// <summary>
        /// Set by the caller. Together with CurrentTask it decides whether Cancel asks to cancel or
        /// just closes, and whether closing is allowed.
        /// </summary>
        private TaskThread m_CurrentTaskThread = null;
        private TaskReporter m_CurrentTask = null;

        internal TaskThread CurrentTaskThread { get { return m_CurrentTaskThread; } set { m_CurrentTaskThread = value; } }
        internal TaskReporter CurrentTask { get { return m_CurrentTask; } set { m_CurrentTask = value; } }

        public LogForm()
        {
            InitializeComponent();

            multiProgressBar.Maximum = 100;
            multiProgressBar.Value = 0;
            multiProgressBar.LeftText = "";
            multiProgressBar.RightText = "";
            multiProgressBar.MiddleText = "0%";

            // Details start hidden. The page list is cleared and only the Log page is added back,
            // so the Exception Log page appears only after TaskException adds it.
            tabLog.Visible = false;
            tabLog.TabPages.Clear();
            tabLog.TabPages.Add(tabPageLog);
            horizontalLine.Visible = false;

            // Collapsed height is the top panel's height and offset plus the caption and 3D border
            // heights. Equal minimum and maximum heights lock the collapsed form to that height
            // while the width stays resizable.
            m_MinimumHeight = panelTop.Height + SystemInformation.CaptionHeight + SystemInformation.Border3DSize.Height + panelTop.Location.Y;
            MaximumSize = new Size(m_MaxWidth, m_MinimumHeight);
            MinimumSize = new Size(Width, m_MinimumHeight);

            // This is the height used the first time details are shown. It is the current form
            // height, and SwitchDetails raises it to the expanded minimum when it is smaller.
            m_LastHeight = Height;
            
            // Minimum width is the width the form has after designer setup.
            m_MinimumWidth = Width;

            btnCancel.Text = StringTable.ids_Cancel;
            btnDetails.Text = StringTable.ids_ShowDetails;
            // This fires SelectedIndexChanged, but m_LastGroup is still 0 then, so the handler
            // returns without rebuilding.
            cmbGroupBy.SelectedIndex = 0;
            m_LastGroup = 0;
        }

        public void SetFormCaption(string caption)
        {
            Text = caption;
        }

        public void SetRepositoryPath(string path)
        {
            txtRepositoryPath.Text = path;
        }

        public void SetRepositoryPathCaption(string caption)
        {
            lblIsmRepository.Text = caption;
        }

        /// <summary>
        /// Builds severity, then message text, then element ID nodes. Node keys are the message
        /// text, so repeated texts merge under one node. Each Tag holds the text or id that
        /// btnCopy_Click puts on the clipboard.
        /// </summary>
        private void AddLogMessageGroupByMessage(string nodeId, string nodeCaption, LogMessage msg)
        {
            if (!logTreeView.Nodes.ContainsKey(nodeId))
            {
                logTreeView.Nodes.Add(nodeId, nodeCaption);
            }

            TreeNode subTreeNode = logTreeView.Nodes[nodeId];
            subTreeNode.Expand();

            // Search for the msg
            if (!subTreeNode.Nodes.ContainsKey(msg.MessageText))
            {
                var infoNode =subTreeNode.Nodes.Add(msg.MessageText, msg.MessageText);
                infoNode.Tag = msg.MessageText;
            }

            // Only do this process when the log is prameterless (have element ID)
            if (subTreeNode.Nodes.ContainsKey(msg.MessageText) && msg.IsPrameterless)
            {
                // Key and caption such as "<ids_ElementId>: 42" for id 42. Duplicate ids under the
                // same message are skipped.
                string subNodeId = StringTable.ids_ElementId + ": " + msg.Id;

                // Skip showing element ID node (under an info, warning or error node) when it is (<Unknown>)
                if (msg.IsUnknownId) return;               

                // Add under the message node - with the element ID node
                if (!subTreeNode.Nodes[msg.MessageText].Nodes.ContainsKey(subNodeId))
                {
                    var idNode = subTreeNode.Nodes[msg.MessageText].Nodes.Add(subNodeId, subNodeId);
                    idNode.Tag = msg.Id;
                }
            }
        }

        /// <summary>
        /// Builds the inverse of AddLogMessageGroupByMessage: severity, then element ID, then
        /// message text. Every message gets an ID node, including unknown ids.
        /// </summary>
        private void AddLogMessageGroupById(string nodeId, string nodeCaption, LogMessage msg)
        {
            if (!logTreeView.Nodes.ContainsKey(nodeId))
            {
                logTreeView.Nodes.Add(nodeId, nodeCaption);
            }

            string subNodeId = StringTable.ids_ElementId + ": " + msg.Id;
            // Unknown ids are shown bracketed, so id X becomes the node "<X>" rather than an
            // element ID caption.
            if (msg.IsUnknownId)
            {
                subNodeId = String.Format("<{0}>", msg.Id);
            }

            TreeNode subTreeNode = logTreeView.Nodes[nodeId];
            subTreeNode.Expand();

            // Search for the element Id
            if (!subTreeNode.Nodes.ContainsKey(subNodeId))
            {
                var elemIdNode = subTreeNode.Nodes.Add(subNodeId, subNodeId);
                elemIdNode.Tag = msg.Id;
            }

            // Add under the element ID - with the message
            if (subTreeNode.Nodes.ContainsKey(subNodeId) && !subTreeNode.Nodes[subNodeId].Nodes.ContainsKey(msg.MessageText))
            {
                var errorMsgNode = subTreeNode.Nodes[subNodeId].Nodes.Add(msg.MessageText, msg.MessageText);
                errorMsgNode.Tag = msg.MessageText;
            }
        }

        /// <summary>
        /// Stores the message, routes it to its severity node through the chosen grouping method,
        /// and refreshes the status bar. A message that is none of the three types is stored but
        /// gets no node.
        /// </summary>
        private void AddMessageToTheLogTree(LogMessage msg, AddLogMessageHandler addMethod)
        {
            m_Messages.Add(msg);
            if (msg is LogMessageInformation)
            {
                addMethod(InformationNodeId, StringTable.ids_InfoMessages, msg);
            }
            else if (msg is LogMessageWarning)
            {
                if (!m_UniqueWarnings.Contains(msg.MessageText))
                {
                    m_UniqueWarnings.Add(msg.MessageText);
                }
                addMethod(WarningNodeId, StringTable.ids_WarningMessages, msg);
            }
            else if (msg is LogMessageError)
            {
                if (!m_UniqueErrors.Contains(msg.MessageText))
                {
                    m_UniqueErrors.Add(msg.MessageText);
                }
                addMethod(ErrorNodeId, StringTable.ids_ErrorMessages, msg);
            }

            // Example: 2 distinct error texts and 3 distinct warning texts give "Errors: 2,
            // Warnings: 3". Only warnings give "Warnings: 3", and neither gives an empty label.
            string statusBarText = string.Empty;
            if (m_UniqueErrors.Count > 0)
            {
                statusBarText = String.Format("Errors: {0}", m_UniqueErrors.Count);
            }
            if (m_UniqueWarnings.Count > 0)
            {
                if (!string.IsNullOrEmpty(statusBarText))
                {
                    statusBarText += ", ";
                }
                statusBarText += String.Format("Warnings: {0}", m_UniqueWarnings.Count);
            }
            lblStatus.Text = statusBarText;
        }

        /// <summary>
        /// Chooses the tree layout from m_LastGroup, so messages that arrive later follow the
        /// grouping currently selected.
        /// </summary>
        private void AddMessage(LogMessage msg)
        {
            if (m_LastGroup == 0)
            {
                AddMessageToTheLogTree(msg, AddLogMessageGroupByMessage);
            }
            else
            {
                AddMessageToTheLogTree(msg, AddLogMessageGroupById);
            }
        }

        /// <summary>
        /// Matches the ProgressChanged signature. When called off the UI thread it posts itself
        /// back with BeginInvoke, so the caller is not blocked. The percentage is applied before
        /// the UserState check, so bare progress reports still move the bar.
        /// </summary>
        public void UpdateProgressBar(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new _UpdateProgressBar(UpdateProgressBar), new object[] { sender, e });
                return;
            }

            multiProgressBar.Value = e.ProgressPercentage;
            multiProgressBar.MiddleText = e.ProgressPercentage.ToString() + "%";

            // Only the percentage is updated if e.UserState is not a LogMessage
            if(!(e.UserState is LogMessage)) return;

            LogMessage msg = e.UserState as LogMessage;
            // A ProgressBarMessage only changes the text on the bar's left and is not logged.
            // Other LogMessages go into the tree.
            var isProgressBar = msg is ProgressBarMessage;

            if (!isProgressBar)
            {
                AddMessage(msg);
            }

            if (isProgressBar)
            {
                multiProgressBar.LeftText = msg.MessageText;
            }
        }

        /// <summary>
        /// Fills the bar and relabels Cancel as Close. The worker is then expected to be idle, so
        /// btnCancel_Click closes the form.
        /// </summary>
        public void TaskCompleted()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new _TaskCompleted(TaskCompleted), new object[]{ });
                return;
            }

            multiProgressBar.Value = multiProgressBar.Maximum;
            multiProgressBar.MiddleText = multiProgressBar.PercentsAsString;
            btnCancel.Enabled = true;
            btnCancel.Text = StringTable.ids_Close;
        }

        /// <summary>
        /// Shows the exception on its own tab. That tab is index 1 because the constructor left
        /// only the Log page. Details are opened if hidden so the error is visible.
        /// </summary>
        public void TaskException(Exception e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new _TaskException(TaskException), new object[] { e });
                return;
            }

            tabLog.TabPages.Add(tabPageException);
            txtException.Text = e.Message + " " + e.StackTrace;
            tabLog.SelectedIndex = 1;
            if (!tabLog.Visible)
            {
                SwitchDetails();
            }
            btnCancel.Enabled = true;
            btnCancel.Text = StringTable.ids_Close;
        }

        /// <summary>
        /// Resets the bar and drops both task references. With CurrentTaskThread null, the next
        /// button click closes the form and FormClosing no longer blocks.
        /// </summary>
        public void TaskCancelled()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new _TaskCancelled(TaskCancelled), new object[] { });
                return;
            }

            multiProgressBar.MiddleText = "0%";
            multiProgressBar.LeftText = "";
            multiProgressBar.RightText = "";
            multiProgressBar.Value = 0;

            CurrentTaskThread = null;
            CurrentTask = null;
            btnCancel.Enabled = true;
            btnCancel.Text = StringTable.ids_Close;
        }


        /// <summary>
        /// The last four delegates match the public callbacks so each can re-invoke itself through
        /// BeginInvoke.
        /// </summary>
        private delegate void AddLogMessageHandler(string nodeId, string nodeCaption, LogMessage msg);
        private delegate void _UpdateProgressBar(object sender, System.ComponentModel.ProgressChangedEventArgs e);
        private delegate void _TaskCompleted();
        private delegate void _TaskException(Exception e);
        private delegate void _TaskCancelled();

        /// <summary>
        /// Closes when an exception was shown, no thread is set, or the thread is idle. Otherwise
        /// it asks for confirmation. On Yes it requests cancellation and resets the UI at once,
        /// without waiting for the worker. If the thread is busy but CurrentTask is null, nothing
        /// happens.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close when there was an error or no task is running
            if (!string.IsNullOrEmpty(txtException.Text) || CurrentTaskThread == null || !CurrentTaskThread.IsBusy)
            {
                Close();
                return;
            }

            if (CurrentTask == null)
            {
                return;
            }

            DialogResult dr = MessageBox.Show(StringTable.ids_AskCancelOperation, StringTable.ids_IsmLink, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
             
            if (dr == DialogResult.Yes)
            {
                CurrentTask.CancelAsync();
                TaskCancelled();
            }
        }

        /// <summary>
        /// Any close request is refused while the thread reports busy, including Close from
        /// btnCancel_Click after an exception.
        /// </summary>
        private void LogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CurrentTaskThread != null && CurrentTaskThread.IsBusy == true)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Collapsing saves the current height and restores the locked collapsed size. Expanding
        /// first raises the maximum so Height can grow and sets a 488 minimum, which clamps a
        /// smaller saved height up to 488. A maximum of (0,0) then removes the height limit.
        /// </summary>
        private void SwitchDetails()
        {
            if(tabLog.Visible)
            {
                m_LastHeight = Height;
                MaximumSize = new Size(m_MaxWidth, m_MinimumHeight);
                MinimumSize = new Size(m_MinimumWidth, m_MinimumHeight);
                btnDetails.Text = StringTable.ids_ShowDetails;
            }
            else
            {
                MaximumSize = new Size(m_MaxWidth, m_MaxHeight);
                MinimumSize = new Size(m_MinimumWidth, 488);
                Height = m_LastHeight;
                MaximumSize = new Size(0, 0);
                btnDetails.Text = StringTable.ids_HideDetails;
            }
            // Visibility flips after the size limits are set, and the separator line follows the
            // tabs.
            tabLog.Visible = !tabLog.Visible;
            horizontalLine.Visible = !horizontalLine.Visible;
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            SwitchDetails();
        }

        private void LogForm_Shown(object sender, EventArgs e)
        {
            // Puts focus on the details toggle when the form first appears.
            btnDetails.Focus();
        }

        private void cmbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the grouping already shown does nothing.
            if (cmbGroupBy.SelectedIndex == m_LastGroup)
            {
                return;
            }

            m_LastGroup = cmbGroupBy.SelectedIndex;
            logTreeView.Nodes.Clear();

            m_UniqueErrors.Clear();
            m_UniqueWarnings.Clear();

            // The old list is swapped out before replay because AddMessageToTheLogTree appends to
            // m_Messages. Enumerating that same list while it grows would throw. The sets are
            // cleared so the replay recounts the status bar.
            List<LogMessage> messages = m_Messages;
            m_Messages = new List<LogMessage>();
            foreach (LogMessage msg in messages)
            {
                AddMessage(msg);
            }

        }

        /// <summary>
        /// Depth-first text dump with three spaces of indent per level and CRLF line ends. A
        /// severity node is written at column 0, its message at 3 and its element ID at 6.
        /// </summary>
        private void SaveLog(TreeNode node, ref string logData, string indent)
        {
            logData += indent + node.Text + "\r\n";
            foreach (TreeNode subNode in node.Nodes)
            {
                SaveLog(subNode, ref logData, indent + "   ");
            }
        }
        /// <summary>
        /// Builds the whole text in memory: a header with the executing assembly's FileVersion,
        /// every tree root, then the exception text if there is any. It writes only if the user
        /// confirms the dialog. A write failure is reported in a message box rather than thrown.
        /// </summary>
        private void btnSaveLog_Click(object sender, EventArgs e)
        {
            string asmPath = Assembly.GetExecutingAssembly().Location;

            var fvi = FileVersionInfo.GetVersionInfo(asmPath);

            string strLogData = string.Empty;

            strLogData += "==============================================================================================\r\n";
            strLogData += "ISM Plugin for RSS log file\r\n";
            strLogData += string.Format("Product Version: {0}\r\n", fvi.FileVersion);
            strLogData += "==============================================================================================\r\n";

            foreach (TreeNode treeNode in logTreeView.Nodes)
            {
                SaveLog(treeNode, ref strLogData, "");
            }

            // Add the exception log
            if (txtException.Text.Length > 0)
            {
                strLogData += "==============================================================================================\r\n";
                strLogData += "Exception Information:\r\n";
                strLogData += "==============================================================================================\r\n";
                strLogData += txtException.Text;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "logfile.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw;
                try
                {
                    sw = new StreamWriter(saveFileDialog.FileName);
                    sw.Write(strLogData);
                    sw.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Cannot create the " + saveFileDialog.FileName + " file.\r\n\r\nMake sure that the path and filename are correct.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }

        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the tree is empty or untouched.
            if (logTreeView.SelectedNode == null) return;

            var tr = logTreeView.SelectedNode;
            // Severity nodes carry no Tag and are not copied. Only a Tag that is a string reaches
            // the clipboard, where it stays after the application exits.
            var data = tr.Tag as string;

            // Copy to clipboard
            if (data != null)
                Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Setting the combo index fires cmbGroupBy_SelectedIndexChanged, which does the
        /// regrouping. The Messages item below works the same way.
        /// </summary>
        private void elementIDsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmbGroupBy.SelectedIndex = 1;
        }

        private void messagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmbGroupBy.SelectedIndex = 0;
        }

        /// <summary>
        /// For the registered message, an lParam of 0 disables Cancel and 1 enables it, and other
        /// values are ignored. The message is still passed to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == _WM_ISMRSSLINK_LOGWINDOW)
            {
                IntPtr lParam = m.LParam;
                switch (lParam.ToInt32())
                {
                    case 0:
                        btnCancel.Enabled = false;
                        break;
                    case 1:
                        btnCancel.Enabled = true;
                        break;
                }
            }
            base.WndProc(ref m);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private MultiProgressBar multiProgressBar;
        private HorizontalLine horizontalLine;
        private System.Windows.Forms.Label lblOverallProcess;
        private System.Windows.Forms.TabControl tabLog;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.TabPage tabPageException;
        private System.Windows.Forms.TextBox txtException;
        private System.Windows.Forms.TextBox txtRepositoryPath;
        private System.Windows.Forms.Label lblIsmRepository;
        private System.Windows.Forms.TreeView logTreeView;
        private System.Windows.Forms.ComboBox cmbGroupBy;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.TableLayoutPanel layoutTop1;
        private System.Windows.Forms.TableLayoutPanel panelTop;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.TableLayoutPanel panelBottom;
        private System.Windows.Forms.TableLayoutPanel layoutLogTreeAndButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBottomLog1;
        private System.Windows.Forms.Button btnSaveLog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBottomException1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBottomException;
        private System.Windows.Forms.Button btnSaveLogException;
        private System.Windows.Forms.Panel panelSaveCopy;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem elementIDsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items list "Messages" then "Element IDs", matching m_LastGroup values 0 and 1.
        /// Copy to Clipboard, Save As and the exception tab's save button reuse the button
        /// handlers. The form MinimumSize set here is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogForm));
            this.lblOverallProcess = new System.Windows.Forms.Label();
            this.tabLog = new System.Windows.Forms.TabControl();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.layoutLogTreeAndButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutBottomLog1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelSaveCopy = new System.Windows.Forms.Panel();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnCopy = new System.Windows.Forms.Button();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cmbGroupBy = new System.Windows.Forms.ComboBox();
            this.logTreeView = new System.Windows.Forms.TreeView();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elementIDsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageException = new System.Windows.Forms.TabPage();
            this.tableLayoutBottomException1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtException = new System.Windows.Forms.TextBox();
            this.tableLayoutBottomException = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveLogException = new System.Windows.Forms.Button();
            this.txtRepositoryPath = new System.Windows.Forms.TextBox();
            this.lblIsmRepository = new System.Windows.Forms.Label();
            this.layoutTop1 = new System.Windows.Forms.TableLayoutPanel();
            this.multiProgressBar = new Bentley.IsmRssLink.UI.MultiProgressBar();
            this.panelTop = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.horizontalLine = new Bentley.IsmRssLink.UI.HorizontalLine();
            this.tabLog.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.layoutLogTreeAndButtons.SuspendLayout();
            this.tableLayoutBottomLog1.SuspendLayout();
            this.panelSaveCopy.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.tabPageException.SuspendLayout();
            this.tableLayoutBottomException1.SuspendLayout();
            this.tableLayoutBottomException.SuspendLayout();
            this.layoutTop1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOverallProcess
            // 
            this.lblOverallProcess.AutoSize = true;
            this.lblOverallProcess.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOverallProcess.Location = new System.Drawing.Point(3, 53);
            this.lblOverallProcess.Name = "lblOverallProcess";
            this.lblOverallProcess.Size = new System.Drawing.Size(451, 13);
            this.lblOverallProcess.TabIndex = 2;
            this.lblOverallProcess.Text = "Overall Progress:";
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.tabPageLog);
            this.tabLog.Controls.Add(this.tabPageException);
            this.tabLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLog.Location = new System.Drawing.Point(3, 13);
            this.tabLog.Name = "tabLog";
            this.tabLog.SelectedIndex = 0;
            this.tabLog.Size = new System.Drawing.Size(457, 301);
            this.tabLog.TabIndex = 0;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.layoutLogTreeAndButtons);
            this.tabPageLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLog.Margin = new System.Windows.Forms.Padding(1);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Size = new System.Drawing.Size(449, 275);
            this.tabPageLog.TabIndex = 0;
            this.tabPageLog.Text = "Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // layoutLogTreeAndButtons
            // 
            this.layoutLogTreeAndButtons.ColumnCount = 1;
            this.layoutLogTreeAndButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutLogTreeAndButtons.Controls.Add(this.tableLayoutBottomLog1, 0, 1);
            this.layoutLogTreeAndButtons.Controls.Add(this.logTreeView, 0, 0);
            this.layoutLogTreeAndButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutLogTreeAndButtons.Location = new System.Drawing.Point(3, 3);
            this.layoutLogTreeAndButtons.Name = "layoutLogTreeAndButtons";
            this.layoutLogTreeAndButtons.RowCount = 2;
            this.layoutLogTreeAndButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutLogTreeAndButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.layoutLogTreeAndButtons.Size = new System.Drawing.Size(443, 269);
            this.layoutLogTreeAndButtons.TabIndex = 5;
            // 
            // tableLayoutBottomLog1
            // 
            this.tableLayoutBottomLog1.ColumnCount = 3;
            this.tableLayoutBottomLog1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutBottomLog1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutBottomLog1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 318F));
            this.tableLayoutBottomLog1.Controls.Add(this.panelSaveCopy, 0, 0);
            this.tableLayoutBottomLog1.Controls.Add(this.lblGroup, 1, 0);
            this.tableLayoutBottomLog1.Controls.Add(this.cmbGroupBy, 2, 0);
            this.tableLayoutBottomLog1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBottomLog1.Location = new System.Drawing.Point(0, 239);
            this.tableLayoutBottomLog1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutBottomLog1.Name = "tableLayoutBottomLog1";
            this.tableLayoutBottomLog1.RowCount = 1;
            this.tableLayoutBottomLog1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutBottomLog1.Size = new System.Drawing.Size(443, 30);
            this.tableLayoutBottomLog1.TabIndex = 6;
            // 
            // panelSaveCopy
            // 
            this.panelSaveCopy.Controls.Add(this.btnSaveLog);
            this.panelSaveCopy.Controls.Add(this.btnCopy);
            this.panelSaveCopy.Location = new System.Drawing.Point(0, 1);
            this.panelSaveCopy.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panelSaveCopy.MinimumSize = new System.Drawing.Size(68, 33);
            this.panelSaveCopy.Name = "panelSaveCopy";
            this.panelSaveCopy.Size = new System.Drawing.Size(68, 33);
            this.panelSaveCopy.TabIndex = 13;
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveLog.ImageKey = "saveHS.png";
            this.btnSaveLog.ImageList = this.imageList;
            this.btnSaveLog.Location = new System.Drawing.Point(3, 2);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(28, 27);
            this.btnSaveLog.TabIndex = 0;
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // imageList
            // 
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.Add("copyid.png", new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add("saveHS.png", new System.Drawing.Bitmap(16, 16));
            // 
            // btnCopy
            // 
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.ImageIndex = 0;
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Location = new System.Drawing.Point(37, 2);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(28, 27);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // lblGroup
            // 
            this.lblGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(71, 10);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(54, 13);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "Group By:";
            this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbGroupBy
            // 
            this.cmbGroupBy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbGroupBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupBy.FormattingEnabled = true;
            this.cmbGroupBy.Items.AddRange(new object[] {
            "Messages",
            "Element IDs"});
            this.cmbGroupBy.Location = new System.Drawing.Point(131, 6);
            this.cmbGroupBy.Name = "cmbGroupBy";
            this.cmbGroupBy.Size = new System.Drawing.Size(111, 21);
            this.cmbGroupBy.TabIndex = 1;
            this.cmbGroupBy.SelectedIndexChanged += new System.EventHandler(this.cmbGroupBy_SelectedIndexChanged);
            // 
            // logTreeView
            // 
            this.logTreeView.ContextMenuStrip = this.contextMenu;
            this.logTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTreeView.Location = new System.Drawing.Point(3, 3);
            this.logTreeView.Name = "logTreeView";
            this.logTreeView.Size = new System.Drawing.Size(437, 233);
            this.logTreeView.TabIndex = 0;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem,
            this.sortByToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(172, 76);
            this.contextMenu.Text = "Copy to Clipboard";
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy to Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // sortByToolStripMenuItem
            // 
            this.sortByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.elementIDsToolStripMenuItem,
            this.messagesToolStripMenuItem});
            this.sortByToolStripMenuItem.Name = "sortByToolStripMenuItem";
            this.sortByToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.sortByToolStripMenuItem.Text = "Group By";
            // 
            // elementIDsToolStripMenuItem
            // 
            this.elementIDsToolStripMenuItem.Name = "elementIDsToolStripMenuItem";
            this.elementIDsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.elementIDsToolStripMenuItem.Text = "Element IDs";
            this.elementIDsToolStripMenuItem.Click += new System.EventHandler(this.elementIDsToolStripMenuItem_Click);
            // 
            // messagesToolStripMenuItem
            // 
            this.messagesToolStripMenuItem.Name = "messagesToolStripMenuItem";
            this.messagesToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.messagesToolStripMenuItem.Text = "Messages";
            this.messagesToolStripMenuItem.Click += new System.EventHandler(this.messagesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(168, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.saveToolStripMenuItem.Text = "Save As...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // tabPageException
            // 
            this.tabPageException.Controls.Add(this.tableLayoutBottomException1);
            this.tabPageException.Location = new System.Drawing.Point(4, 22);
            this.tabPageException.Name = "tabPageException";
            this.tabPageException.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageException.Size = new System.Drawing.Size(449, 275);
            this.tabPageException.TabIndex = 1;
            this.tabPageException.Text = "Exception Log";
            this.tabPageException.UseVisualStyleBackColor = true;
            // 
            // tableLayoutBottomException1
            // 
            this.tableLayoutBottomException1.ColumnCount = 1;
            this.tableLayoutBottomException1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutBottomException1.Controls.Add(this.txtException, 0, 0);
            this.tableLayoutBottomException1.Controls.Add(this.tableLayoutBottomException, 0, 1);
            this.tableLayoutBottomException1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBottomException1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutBottomException1.Name = "tableLayoutBottomException1";
            this.tableLayoutBottomException1.RowCount = 2;
            this.tableLayoutBottomException1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutBottomException1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutBottomException1.Size = new System.Drawing.Size(443, 269);
            this.tableLayoutBottomException1.TabIndex = 8;
            // 
            // txtException
            // 
            this.txtException.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtException.Location = new System.Drawing.Point(3, 3);
            this.txtException.Multiline = true;
            this.txtException.Name = "txtException";
            this.txtException.ReadOnly = true;
            this.txtException.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtException.Size = new System.Drawing.Size(437, 233);
            this.txtException.TabIndex = 0;
            // 
            // tableLayoutBottomException
            // 
            this.tableLayoutBottomException.ColumnCount = 1;
            this.tableLayoutBottomException.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 443F));
            this.tableLayoutBottomException.Controls.Add(this.btnSaveLogException, 0, 0);
            this.tableLayoutBottomException.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBottomException.Location = new System.Drawing.Point(0, 239);
            this.tableLayoutBottomException.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutBottomException.Name = "tableLayoutBottomException";
            this.tableLayoutBottomException.RowCount = 1;
            this.tableLayoutBottomException.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutBottomException.Size = new System.Drawing.Size(443, 30);
            this.tableLayoutBottomException.TabIndex = 7;
            // 
            // btnSaveLogException
            // 
            this.btnSaveLogException.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveLogException.ImageKey = "saveHS.png";
            this.btnSaveLogException.ImageList = this.imageList;
            this.btnSaveLogException.Location = new System.Drawing.Point(3, 3);
            this.btnSaveLogException.Name = "btnSaveLogException";
            this.btnSaveLogException.Size = new System.Drawing.Size(28, 27);
            this.btnSaveLogException.TabIndex = 7;
            this.btnSaveLogException.UseVisualStyleBackColor = true;
            this.btnSaveLogException.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // txtRepositoryPath
            // 
            this.txtRepositoryPath.BackColor = System.Drawing.SystemColors.Control;
            this.txtRepositoryPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRepositoryPath.Location = new System.Drawing.Point(3, 25);
            this.txtRepositoryPath.Name = "txtRepositoryPath";
            this.txtRepositoryPath.ReadOnly = true;
            this.txtRepositoryPath.Size = new System.Drawing.Size(451, 20);
            this.txtRepositoryPath.TabIndex = 1;
            // 
            // lblIsmRepository
            // 
            this.lblIsmRepository.AutoSize = true;
            this.lblIsmRepository.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblIsmRepository.Location = new System.Drawing.Point(3, 9);
            this.lblIsmRepository.Name = "lblIsmRepository";
            this.lblIsmRepository.Size = new System.Drawing.Size(451, 13);
            this.lblIsmRepository.TabIndex = 0;
            this.lblIsmRepository.Text = "ISM Repository:";
            // 
            // layoutTop1
            // 
            this.layoutTop1.ColumnCount = 1;
            this.layoutTop1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTop1.Controls.Add(this.lblIsmRepository, 0, 0);
            this.layoutTop1.Controls.Add(this.txtRepositoryPath, 0, 1);
            this.layoutTop1.Controls.Add(this.lblOverallProcess, 0, 2);
            this.layoutTop1.Controls.Add(this.multiProgressBar, 0, 3);
            this.layoutTop1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutTop1.Location = new System.Drawing.Point(3, 3);
            this.layoutTop1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.layoutTop1.Name = "layoutTop1";
            this.layoutTop1.RowCount = 4;
            this.layoutTop1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutTop1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutTop1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutTop1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.layoutTop1.Size = new System.Drawing.Size(457, 94);
            this.layoutTop1.TabIndex = 0;
            // 
            // multiProgressBar
            // 
            this.multiProgressBar.BackgroundColor = System.Drawing.SystemColors.Window;
            this.multiProgressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.multiProgressBar.LeftText = "Left";
            this.multiProgressBar.Location = new System.Drawing.Point(3, 69);
            this.multiProgressBar.Maximum = 100;
            this.multiProgressBar.MiddleText = "Middle";
            this.multiProgressBar.Name = "multiProgressBar";
            this.multiProgressBar.ProgressBarColor = System.Drawing.SystemColors.Highlight;
            this.multiProgressBar.RightText = "Right";
            this.multiProgressBar.Size = new System.Drawing.Size(451, 20);
            this.multiProgressBar.TabIndex = 3;
            this.multiProgressBar.Value = 0;
            // 
            // panelTop
            // 
            this.panelTop.ColumnCount = 1;
            this.panelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelTop.Controls.Add(this.panel1, 0, 1);
            this.panelTop.Controls.Add(this.layoutTop1, 0, 0);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelTop.MinimumSize = new System.Drawing.Size(463, 137);
            this.panelTop.Name = "panelTop";
            this.panelTop.RowCount = 2;
            this.panelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.panelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.panelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelTop.Size = new System.Drawing.Size(463, 137);
            this.panelTop.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnDetails);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Location = new System.Drawing.Point(0, 97);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(463, 27);
            this.panel1.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(372, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetails.Location = new System.Drawing.Point(275, 1);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(93, 23);
            this.btnDetails.TabIndex = 0;
            this.btnDetails.Text = "Show Details";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 5);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 12;
            // 
            // panelBottom
            // 
            this.panelBottom.ColumnCount = 1;
            this.panelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBottom.Controls.Add(this.horizontalLine, 0, 0);
            this.panelBottom.Controls.Add(this.tabLog, 0, 1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 137);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RowCount = 2;
            this.panelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.panelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelBottom.Size = new System.Drawing.Size(463, 314);
            this.panelBottom.TabIndex = 11;
            // 
            // horizontalLine
            // 
            this.horizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.horizontalLine.Location = new System.Drawing.Point(3, 3);
            this.horizontalLine.Name = "horizontalLine";
            this.horizontalLine.Size = new System.Drawing.Size(457, 4);
            this.horizontalLine.TabIndex = 6;
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(463, 451);
            this.ControlBox = false;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(438, 360);
            this.Name = "LogForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogForm_FormClosing);
            this.Shown += new System.EventHandler(this.LogForm_Shown);
            this.tabLog.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            this.layoutLogTreeAndButtons.ResumeLayout(false);
            this.tableLayoutBottomLog1.ResumeLayout(false);
            this.tableLayoutBottomLog1.PerformLayout();
            this.panelSaveCopy.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.tabPageException.ResumeLayout(false);
            this.tableLayoutBottomException1.ResumeLayout(false);
            this.tableLayoutBottomException1.PerformLayout();
            this.tableLayoutBottomException.ResumeLayout(false);
            this.layoutTop1.ResumeLayout(false);
            this.layoutTop1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
