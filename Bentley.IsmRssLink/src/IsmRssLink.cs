namespace Bentley.IsmRssLink {
    using Bentley.IsmRssLink.UI;
    using Bentley.IsmRssLink.UI.FileDlgExtenders;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Bentley.Structural.Ism.Api_3_0;

    /// <summary>
    /// Class representing the Rss Ism Link.
    /// </summary>
    public sealed class IsmRssLink : IIsmRssLink {

        /// <summary>
        /// Registry key base.
        /// </summary>
        private const string _REGISTRY_KEY_BASE = @"Software\Bentley\IsmRssLink\V8i\";

        /// <summary>
        /// Registered window messages are unique per session, so the host and the log window must
        /// register the same strings to receive these IDs.
        /// </summary>
        private readonly int _WM_ISMRSSLINK = (int)NativeMethods.RegisterWindowMessage("IsmRssLink");
        private readonly int _WM_ISMRSSLINK_LOGWINDOW = (int)NativeMethods.RegisterWindowMessage("IsmRssLinkLogWindow");

        /// <summary>
        /// Gets the Registry key path with which the values and keys will be searched.
        /// </summary>
        public static string IsmRssLinkRegistryKey {
            get { return _REGISTRY_KEY_BASE; }
        }
        
        /// <summary>
        /// Unique application name that identifies the calling application. Used to find the correct paths in the
        /// registry.
        /// </summary>
        private const string ApplicationName = "RAM SS";

        /// <summary>
        /// Message that identifies the Application.
        /// </summary>
        public static readonly string ApplicationInfo = "ISM RSS Link";

        /// <summary>
        /// <para>The iniziallization FILE PROPERTY DEFINITION ATTRIBUTE key</para>
        /// <param>The File Property Definition Attribute key.</param>
        /// </summary>
        private const string DataAccessIsmFileNamePropertyDefinitionKey = "LastUsedIsmRepository";

        /// <summary>
        /// The Main Window Handle.
        /// </summary>
        private int m_windowHandle;

        /// <summary>
        /// The IsmLogForm Window handle.
        /// </summary>
        private IntPtr m_logWindowHandle;

        /// <summary>
        /// Logger window.
        /// </summary>
        private LogForm m_LogForm = new LogForm();

        /// <summary>
        /// Instance that allows Rss Data managing.
        /// </summary>
        private DataAccess m_DA;        

        /// <summary>
        /// Rss DLL Unit Value (Default Value).
        /// </summary>
        private RAMDATAACCESSLib.EUnits m_defaultUnits;

        /// <summary>
        /// If true save changes to MRU list.
        /// </summary>
        private bool m_saveInMru;

        /// <summary>
        /// Rss Data File Path.
        /// </summary>
        private string m_rssPath;

        /// <summary> 
        /// Ifc File Path. 
        /// </summary> 
        private string m_ifcPath; 
 
        /// <summary> 
        /// Represent the ISM repository path.
        /// </summary>
        private string m_repositoryPath;

        /// <summary>
        /// Holds status about the use of Ism Gui.
        /// </summary>
        private bool m_withGui;

        /// <summary>
        /// Holds current change description.
        /// </summary>
        private string m_changeDescription;
        
        /// <summary>
        /// Sends a message to the application window at the specified handle.
        /// </summary>
        /// <param name="hwnd">The target window handle.</param>
        /// <param name="status">The associated task status.</param>
        private void SendMessage(int hwnd, TaskReporter.Status status) {
            // The status value travels in lParam and wParam is always zero, so the receiving
            // window has to read lParam to get the status.
            SendMessage(new IntPtr(hwnd), _WM_ISMRSSLINK, (int)status);
        }

        /// <summary>
        /// Sends a message to the application window at the specified handle.
        /// </summary>
        /// <param name="hwnd">The target window handle.</param>
        /// <param name="msg">The message identifier.</param>
        /// <param name="m">The int32 value to pass in the wParam member.</param>
        private static void SendMessage(IntPtr hwnd, int msg, int m) {
            NativeMethods.SendMessage(hwnd, msg, (IntPtr)0, (IntPtr)m);
        }

        /// <summary>
        /// Enables or disables the close button in associated log window.
        /// </summary>
        /// <param name="enabled">If true enables the log window close button, disables it otherwise.</param>
        private void EnableLogWindowCloseButton(bool enabled) {
            // Checks if the logWindowHandle is still valid (could have been closed by the user).
            if (NativeMethods.IsWindow(m_logWindowHandle)) {
                // The log window reads lParam as 1 to enable its close button and 0 to disable it.
                SendMessage(m_logWindowHandle, _WM_ISMRSSLINK_LOGWINDOW, enabled ? 1 : 0);
            }
        }

        /// <summary>
        /// Disable log window close button.
        /// </summary>
        private void DisableLogWindowCloseButton() {
            EnableLogWindowCloseButton(false);
        }

        /// <summary>
        /// Enable log window close button.
        /// </summary>
        private void EnableLogWindowCloseButton() {
            EnableLogWindowCloseButton(true);
        }

        /// <summary>
        /// Generates a new status message within the application.
        /// </summary>
        /// <param name="status">Status message type.</param>
        private void ReportStatus(TaskReporter.Status status) {
            // Only Completed, Cancelled and Exception are passed through as they are; any other
            // status reaches the host as Unknown.
            switch(status) {
                case TaskReporter.Status.Completed:
                    SendMessage(m_windowHandle, TaskReporter.Status.Completed);
                    break;

                case TaskReporter.Status.Cancelled:
                    SendMessage(m_windowHandle, TaskReporter.Status.Cancelled);
                    break;
                
                case TaskReporter.Status.Exception:
                    SendMessage(m_windowHandle, TaskReporter.Status.Exception);
                    break;

                default:
                    SendMessage(m_windowHandle, TaskReporter.Status.Unknown);
                    break;
            }
        }

        /// <summary>
        /// General options dialog.
        /// </summary>
        /// <param name="windowHandle">Handle to parent window.</param>
        /// <param name="units">Project Unit System.</param>
        public void UserOptionsForm(int windowHandle, int units) {
            // Any units value other than English, including MetricCMkN, opens the dialog in
            // Metric.
            var userOptionsForm = new UserOptionsForm(units == (int)RAMDATAACCESSLib.EUnits.eUnits_English ? RAMDATAACCESSLib.EUnits.eUnits_English : RAMDATAACCESSLib.EUnits.eUnits_Metric);
            var handle = new IntPtr(windowHandle);
            // If the host handle is not a live window, the dialog opens unowned instead of
            // failing.
            if (NativeMethods.IsWindow(handle)) {
                userOptionsForm.ShowDialog(new UI.FileDlgExtenders.Win32Window(handle));
            } else {
                userOptionsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Creates a new coordinate system for handling project translation.
        /// </summary>
        /// <param name="ismData">Ism Data.</param>
        /// <param name="inPosition">Point to include on the new coordinate system.</param>
        /// <returns>The new coordinate system.</returns>
        private IIsmCoordinateSystem3D GetNewCoordinateSystem(IsmData ismData, System.Collections.Generic.IDictionary<string, double> inPosition) {
            // The dictionary must hold the keys "x", "y" and "z", or a KeyNotFoundException is
            // thrown.
            var point = ismData.Api.NewPoint3D(inPosition["x"], inPosition["y"], inPosition["z"]);
            var pointI = ismData.Api.NewPoint3D(1, 0, 0);
            var pointJ = ismData.Api.NewPoint3D(0, 1, 0);
            // The axes stay parallel to the global axes, so the new system differs only by its
            // origin and amounts to a pure translation.
            var axesOrientation = ismData.Api.NewAxesOrientation3D(pointI, pointJ);
            return ismData.Api.NewCoordinateSystem3D(point, axesOrientation);
        }

        /// <summary>
        /// Recalculate all entities' coordinates based on a new coordinate system.
        /// </summary>
        /// <param name="direction">Translation direction.</param>
        /// <param name="ismData">Ism data.</param>
        /// <param name="inPosition">New origin.</param>
        /// <param name="model">The current model container.</param>
        private void SetNewCoordinateSystem(bool direction, IsmData ismData, System.Collections.Generic.IDictionary<string, double> inPosition, IIsmModel model) {
            // True moves the model into the local system, so a point at (10,0,5) with offset
            // (2,0,1) becomes (8,0,4). False moves it back to global coordinates.
            if(direction) {
                model.ToLocalCoordinates(this.GetNewCoordinateSystem(ismData, inPosition));
            } else {
                model.ToGlobalCoordinates(this.GetNewCoordinateSystem(ismData, inPosition));
            }
            // Story elevations are shifted separately by the z offset, negated when going to
            // local. An offset z of 1 lowers each story by 1 on the way to local and raises it by
            // 1 on the way back.
            ElevateStories(ismData, direction ? -inPosition["z"] : inPosition["z"]);
        }

        /// <summary>
        /// Elevates the Stories on the model by a specified elevation.
        /// </summary>
        /// <param name="ismData">Ism Data</param>
        /// <param name="elevation">The amount to add or subtract from the stories.</param>
        private void ElevateStories(IsmData ismData, double elevation) {
            var stories = ismData.Model.GetStories();
            foreach(IIsmStory story in stories) {
                // This runs once per call, so two calls in the same direction shift the stories by
                // twice the offset.
                story.ReferenceElevation = story.ReferenceElevation + elevation;
            }
        }

        /// <summary>
        /// Creates additional Ism model required nodes from information in the given manual mapping dialog.
        /// This method is meant to be called after an Ism model has been initially loaded.
        /// </summary>
        /// <param name="ismModel">Ism model.</param>
        /// <param name="mapDialog">Holds additional information to be considered in model preparation for edition.</param>
        /// <param name="isCopyShadowId">Defines if the shadow id should be copied to the node. Used for update/update from.</param>
        private void GenerateNodes(IIsmModel ismModel, ManualMappingDialog mapDialog, bool isCopyShadowId = false) {
            // Nodes
            if(!mapDialog.IsNodesAdded) {
                // Don't add missing nodes.
                return;
            }

            // With node removal on, FixNodes rebuilds the nodes and also applies the member
            // separation factor; otherwise the existing nodes are kept and only missing ones are
            // added.
            var ismNodes = mapDialog.IsNodesRemoved ? ismModel.FixNodes(mapDialog.ConnectionProximity, mapDialog.NodeMergingTolerance, mapDialog.NodeMemberSeparationFactor) : ismModel.AddMissingNodes(mapDialog.ConnectionProximity, mapDialog.NodeMergingTolerance);

            // Moving nodes into planes runs before alignment, so alignment works on the positions
            // that have already been snapped.
            if(mapDialog.IsMoveNodesIntoPlanes) {
                // Move nodes into planes.
                ismModel.MoveNodesIntoSimplifiedPlanes(ismModel.GetNodes(), mapDialog.PlaneTolerance, mapDialog.NodeMergingToleranceAlignment);
            }

            // Both moving and aligning act on every node in the model, not only on the nodes just
            // created.
            if(mapDialog.IsAlignCurveMembers || mapDialog.IsAlignSurfaceMembers) {
                // Align nodes
                ismModel.AlignNodes(ismModel.GetNodes(), mapDialog.IsAlignCurveMembers, mapDialog.IsAlignSurfaceMembers);
            }

            // Only the nodes returned by FixNodes or AddMissingNodes get the shadow id copied, and
            // 0.0001 is the tolerance passed to CopyShadowId.
            if(isCopyShadowId) {
                // Update shadow id in Ism model. 
                foreach(var node in ismNodes) {
                    node.CopyShadowId(0.0001);
                }
            }
        }

        /// <summary>
        /// Generic file dialog handling method. Manages model general file retrieving receiving an input dialog type and a 
        /// RSS model path, fills in the dialog box and sets initial values before show the dialog and returns the Save/Read path.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="dialogType">File dialog type.</param>
        /// <param name="caption">Parent window caption.</param>
        /// <param name="rssFilePath">RSS Model file path.</param>
        /// <param name="path">Resulting path of model save/read operation.</param>
        private static void _IsmFileDlg(int windowHandle, UI.FileDlgExtenders.FileDialogType dialogType, string caption, string rssFilePath, out string path) {
            // On cancel the caller gets an empty path, never null.
            path = string.Empty;
            var dial = new UI.FileDlgExtenders.ExchangeOpenFileDlgCtrl { FileDlgCaption = caption };
            var ismFileName = MruList.GetIsmRepositoryPath(rssFilePath);
            // If there is no remembered repository for this model, the suggestion is the model
            // name with the extension swapped. For example C:\p\a.rss becomes C:\p\a.ism.dgn.
            if(string.IsNullOrEmpty(System.IO.Path.GetFileName(ismFileName))) {
                // GetFullPath throws on an empty or invalid rssFilePath, and nothing catches it
                // here.
                var fullPath = System.IO.Path.GetFullPath(rssFilePath);
                var fileName = System.IO.Path.GetFileName(fullPath);
                var directoryName = System.IO.Path.GetDirectoryName(fullPath);
                var fileWithoutExtension = string.Concat(System.IO.Path.GetFileNameWithoutExtension(fileName), ".ism.dgn");
                ismFileName = System.IO.Path.Combine(directoryName, fileWithoutExtension);
            }
            dial.FileDlgFilter = "ISM Files (*.ism.dgn)|*.ism.dgn|All Files (*.*)|*.*";
            dial.FileDlgFilterIndex = 0;
            dial.FileDlgAddExtension = true;
            dial.FileDlgDefaultExt = "ism.dgn";
            dial.FileDlgShowHelp = false;
            dial.FileDlgEnableOkBtn = true;
            dial.FileDlgType = dialogType;
            dial.FileDlgCheckFileExists = dialogType == UI.FileDlgExtenders.FileDialogType.OpenFileDlg;
            if(!string.IsNullOrEmpty(ismFileName)) {
                var initialDirectory = string.Empty;
                var fileName = string.Empty;
                if(ismFileName != string.Empty) {
                    initialDirectory = System.IO.Path.GetDirectoryName(ismFileName);
                    fileName = System.IO.Path.GetFileName(ismFileName);
                }
                // The double extension is removed because the dialog appends "ism.dgn" itself. For
                // example "a.ism.dgn" becomes "a". A bare ".ism.dgn" of length 8 is left as it is.
                if(fileName.EndsWith(".ism.dgn") && fileName.Length > (".ism".Length + ".dgn".Length)) {
                    fileName = fileName.Substring(0, fileName.Length - (".ism".Length + ".dgn".Length));
                }
                dial.FileDlgInitialDirectory = initialDirectory;
                dial.FileDlgFileName = fileName;
            }
            var handle = new IntPtr(windowHandle);
            if(NativeMethods.IsWindow(handle)) {
                // A DialogResult other than OK leaves the path empty.
                if(dial.ShowDialog(new Bentley.IsmRssLink.UI.FileDlgExtenders.Win32Window(handle)) != DialogResult.OK) {
                    return;
                }
            } else {
                if(dial.ShowDialog() != DialogResult.OK) {
                    return;
                }
            }
            path = dial.MSDialog.FileName;
        }

        /// <summary>
        /// Shows the log form.
        /// </summary>
        /// <param name="wnd">The main window handle</param>
        private void ShowLogForm(int wnd) {
            var handle = new IntPtr(wnd);
            if(NativeMethods.IsWindow(handle)) {
                // The window handle is stored only when it is valid, so status messages go to the
                // last valid host window.
                m_windowHandle = wnd; m_LogForm.Show(new UI.FileDlgExtenders.Win32Window(handle));
            } else {
                m_LogForm.Show();
            }
        }

        /// <summary>
        /// Iterates the Ism model elements and removes unused information.
        /// </summary>
        /// <param name="ismModel">Ism model reference.</param>
        private void RemoveUnusedElements(IIsmModel ismModel) {
            // Sections and materials are removed before nodes and rebar materials.
            ismModel.RemoveUnusedSections();
            ismModel.RemoveUnusedMaterials();
            ismModel.RemoveUnusedNodes();
            ismModel.RemoveUnusedRebarMaterials();
            ismModel.RemoveUnusedTableSteelJoists();
            ismModel.RemoveUnusedTableSteelDecks();
        }

        /// <summary>
        /// Sets the Ism unit system from the given rss data unit.
        /// </summary>
        /// <param name="ismData">Ism data.</param> 
        /// <param name="rssData">Ram SS data.</param>
        private void SynchronizeUnitSystem(IsmData ismData, RssData rssData) {
            // Any other unit value leaves the ISM API with user units set to None.
            switch(rssData.Units) {
                case RAMDATAACCESSLib.EUnits.eUnits_English:
                    ismData.Api.SetUserUnits(IsmUserUnits.Us);
                    break;
                case RAMDATAACCESSLib.EUnits.eUnits_Metric:
                    ismData.Api.SetUserUnits(IsmUserUnits.Si);
                    break;
                case RAMDATAACCESSLib.EUnits.eUnits_MetricCMkN:
                    ismData.Api.SetUserUnits(IsmUserUnits.MetricCMkN);
                    break;
                default:
                    ismData.Api.SetUserUnits(IsmUserUnits.None);
                    break;
            }
        }

        /// <summary>
        /// Handles the Create Repository main method.
        /// </summary>
        private void _CreateRepository() {
            var rssData = new RssData();
            var ismData = new IsmData();
            // Initializes Standards Map from RSS model
            Bentley.IsmRssLink.Mappings.SteelMappings.InitializeStandardsMap(rssData);
            try {
                rssData.Open(m_rssPath);
                ismData.CreateModel();
            } catch(Exception ex) {
                this.m_LogForm.TaskException(ex);
                this.ReportStatus(TaskReporter.Status.Exception);
                return;
            }
            SynchronizeUnitSystem(ismData, rssData);
            var handlers = ObjectHandlerUtils.GetRssObjectHandlers(rssData, ismData);
            var totalCount = ObjectHandlerUtils.GetTotalCount(handlers);

            var taskProgressCounter = new TaskProgressCounter(totalCount);
            var taskReporter = new TaskReporter(taskProgressCounter);
            taskReporter.ProgressChanged += this.m_LogForm.UpdateProgressBar;
            taskReporter.TaskCompleted += this.m_LogForm.TaskCompleted;
            taskReporter.TaskCancelled += this.m_LogForm.TaskCancelled;
            taskReporter.TaskException += this.m_LogForm.TaskException;
            // The log form gets the thread and the reporter so that its cancel action can reach
            // the running task.
            this.m_LogForm.CurrentTaskThread = TaskContext.CurrentTaskThread;
            this.m_LogForm.CurrentTask = taskReporter;
            EnableLogWindowCloseButton();
            TaskContext.CurrentTask = taskReporter;

            // Manual Mapping
            var mapDialog = new Bentley.IsmRssLink.UI.ManualMappingDialog();
            // The dialog blocks the worker until the user closes it, and the splice offset it
            // returns is read before any handler runs.
            mapDialog.Init(ismData, rssData, false, false, false, CommandType.CreateRepository);
            mapDialog.ShowDialog();
            rssData.ColumnSpliceOffset = mapDialog.ColumnSpliceOffset;

            try {
                // Every handler runs even after cancellation; cancellation is checked only once
                // all of them have finished.
                handlers.ForEach(x => x.HandleObjects());
                taskReporter.ReportState(new ProgressBarMessage(string.Empty));
                if(TaskContext.CurrentTask.CancellationPending) {
                    taskReporter.ReportCancelled();
                } else {
                    taskReporter.ReportCompleted();
                }
            } catch(Exception ex) {
                taskReporter.ReportException(ex);
            }

            // Cleanup, node generation and translation run whatever the task status, but the
            // result is saved only when the status is Completed.
            RemoveUnusedElements(ismData.Model);
            // Generates the nodes from Manual Mapping params.
            GenerateNodes(ismData.Model, mapDialog);
            // Translate model to user coordinate system.
            SetNewCoordinateSystem(true, ismData, mapDialog.Offsets, ismData.Model);
            if(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed) {
                var modelSaved = true;
                this.DisableLogWindowCloseButton();
                try {
                    if(m_withGui) {
                        // With the GUI the user may decline, and modelSaved then reports
                        // Cancelled. Without it, a call that does not throw counts as saved.
                        modelSaved = ismData.Api.CreateRepositoryWithUi(m_repositoryPath, ismData.Model, ApplicationInfo);
                    } else {
                        ismData.Api.CreateRepositoryWithoutUi(m_repositoryPath, ismData.Model, m_changeDescription);
                    }
                } catch(Exception ex) {
                    this.m_LogForm.TaskException(ex);
                    this.ReportStatus(TaskReporter.Status.Exception);

                    // On a save failure this returns early, so the model is not closed, the close
                    // button stays disabled and CurrentTask is not cleared.
                    return;
                }
                // The MRU entry and the stored property are written only when m_saveInMru is set,
                // which CreateRepository always passes as true.
                if(modelSaved && this.m_saveInMru) {
                    this.FinalizeTask(rssData);
                }
                this.EnableLogWindowCloseButton();
                // The model is closed with true on both the success and the failure branch.
                rssData.Close(true);
                this.ReportStatus((modelSaved ? TaskReporter.Status.Completed : TaskReporter.Status.Cancelled));
            } else {
                rssData.Close(true);
                ReportStatus(TaskContext.CurrentTask.TaskStatus);
            }
            
            TaskContext.CurrentTask = null;
        }

        /// <summary>
        /// Handles the UpdateRepository2 operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="repositoryPathSrc">The source repository path.</param>
        /// <param name="repositoryPathDst">The destination repository path.</param>
        /// <param name="withGui">Determines if the update operation is to be performed with q gui.</param>
        /// <param name="message">Default message.</param>
        public void UpdateRepository2(int windowHandle, string repositoryPathSrc, string repositoryPathDst, bool withGui, ref string message) {
            string filterDllPath;
            string filterClassName;
            string filterInitializer;
            // The filter settings are read from the ISM configuration, then the call goes to the
            // overload that takes them.
            IsmData.GetIsmFilterData(out filterDllPath, out filterClassName, out filterInitializer);
            UpdateRepository2(windowHandle, filterDllPath, filterClassName, filterInitializer, repositoryPathSrc, repositoryPathDst, withGui, ref message);
        }

        /// <summary>
        /// Handles the UpdateRepository2 operation with updatteable application information.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="filterDllPath">Filter Dll path.</param>
        /// <param name="filterClassName">Filter class name.</param>
        /// <param name="filterInitializer">Filter initializer.</param>
        /// <param name="repositoryPathSrc">The source repository path.</param>
        /// <param name="repositoryPathDst">The destination repository path.</param>
        /// <param name="withGui">Determines if the update operation is to be performed with q gui.</param>
        /// <param name="message">Default message.</param>
        public void UpdateRepository2(int windowHandle, string filterDllPath, string filterClassName, string filterInitializer, string repositoryPathSrc, string repositoryPathDst, bool withGui, ref string message) {
            if(!System.IO.File.Exists(repositoryPathSrc)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, repositoryPathSrc);
                return;
            }
            try {
                // If the destination exists, the source model is merged into it through the update
                // UI. Otherwise the destination is created either through the GUI or by a plain
                // file copy.
                if(System.IO.File.Exists(repositoryPathDst)) {
                    var ismData = new IsmData();
                    ismData.ReadModel(repositoryPathSrc);
                    // This runs synchronously on the caller's thread, unlike the other operations,
                    // which use the task thread.
                    BackgroundIsmStartup.IsmApi.UpdateRepositoryWithUi(repositoryPathDst, ismData.Model, filterDllPath, filterClassName, filterInitializer, ApplicationInfo);
                    ReportStatus(TaskReporter.Status.Completed);
                } else {
                    if(withGui) {
                        var ismDataSrc = new IsmData();
                        ismDataSrc.ReadModel(repositoryPathSrc);
                        ismDataSrc.Api.CreateRepositoryWithUi(repositoryPathDst, ismDataSrc.Model, ApplicationInfo);
                        ReportStatus(TaskReporter.Status.Completed);
                    } else {
                        // File.Copy does not overwrite. If the destination appears after the check
                        // above, it throws and the error is returned in message.
                        System.IO.File.Copy(repositoryPathSrc, repositoryPathDst);
                        ReportStatus(TaskReporter.Status.Completed);
                    }
                }
            } catch(Exception ex) {
                // Errors come back in message, and the host also gets an Exception status.
                message = ex.Message;
                ReportStatus(TaskReporter.Status.Exception);
            }
        }

        /// <summary>
        /// Handles the CreateRepository operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="rssPath">The RSS model Path.</param>
        /// <param name="repositoryPath">The resulting repository path.</param>
        /// <param name="withGui">Holds status about the use of Ism Gui.</param>
        /// <param name="message">Message to be sent back to caller.</param>
        public void CreateRepository(int windowHandle, string rssPath, string repositoryPath, bool withGui, ref string message) {
            // The public overload always records the repository in the MRU list.
            CreateRepository2(windowHandle, rssPath, repositoryPath, true, withGui, ref message);
        }

        /// <summary>
        /// Handles the CreateRepository operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="rssPath">The RSS model Path.</param>
        /// <param name="repositoryPath">The resulting repository path.</param>
        /// <param name="saveInMru">If true save changes to MRU list.</param>
        /// <param name="withGui">Holds status about the use of Ism Gui.</param>
        /// <param name="message">Message to be sent back to caller.</param>
        public void CreateRepository2(int windowHandle, string rssPath, string repositoryPath, bool saveInMru, bool withGui, ref string message) {
            // Only one task may run at a time, because all operations share the instance fields
            // and TaskContext.
            if(TaskContext.CurrentTaskThread != null && TaskContext.CurrentTaskThread.IsBusy) {
                // Another task is running.
                message = StringTable.ids_PreviousTaskRunning;
                return;
            }
            if(!System.IO.File.Exists(rssPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, rssPath);
                return;
            }
            // Create refuses to overwrite an existing repository; use UpdateRepository for that.
            if(System.IO.File.Exists(repositoryPath)) {
                message = string.Format(StringTable.ids_FileAlreadyExists, repositoryPath);
                return;
            }

            this.m_saveInMru = saveInMru;
            this.m_rssPath = rssPath;
            this.m_repositoryPath = repositoryPath;
            this.m_withGui = withGui;
            this.m_changeDescription = ApplicationInfo;

            // Without the GUI no ISM dialog asks for a change description, so it is gathered here
            // before the worker starts.
            if(!m_withGui) {
                var designHistoryForm = new DesignHistoryForm {
                    MajorEnabled = false,
                    TopMost = true
                };
                designHistoryForm.ShowDialog();
                this.m_changeDescription = designHistoryForm.ChangeDescription;
            }

            // A new LogForm is made for each operation, and its handle is taken now so that the
            // worker thread can message it later.
            m_LogForm = new LogForm();
            m_logWindowHandle = m_LogForm.Handle;
            m_LogForm.SetRepositoryPath(repositoryPath);
            m_LogForm.SetFormCaption(StringTable.ids_CreateRepository);
            ShowLogForm(windowHandle);
            // The close button stays disabled until the worker has wired the log form to the task.
            DisableLogWindowCloseButton();
            // The worker reads the paths and options from fields set above, so they must not
            // change while it runs.
            TaskContext.CurrentTaskThread.Run(_CreateRepository);
        }

        /// <summary>
        /// Handles the Create From Repository main method.
        /// </summary>
        private void _CreateFromRepository() {
            var rssData = new RssData();
            var ismData = new IsmData();
            try {
                // CreateFile makes a new model file in the units chosen by the caller.
                rssData.CreateFile(m_rssPath, m_defaultUnits);
                ismData.ReadModel(m_repositoryPath);
            } catch(Exception ex) {
                // Close(false) is expected not to keep the partly created file; elsewhere true is
                // used once work succeeds.
                rssData.Close(false);
                this.m_LogForm.TaskException(ex);
                this.ReportStatus(TaskReporter.Status.Exception);
                return;
            }
            SynchronizeUnitSystem(ismData, rssData);
            // A null application info means the handlers read the whole repository model rather
            // than an update set.
            var handlers = ObjectHandlerUtils.GetIsmObjectHandlers(rssData, ismData, null);
            var totalCount = ObjectHandlerUtils.GetTotalCount(handlers.ConvertAll(x => x as ObjectHandler));

            var taskProgressCounter = new TaskProgressCounter(totalCount);
            var taskReporter = new TaskReporter(taskProgressCounter);
            taskReporter.ProgressChanged += this.m_LogForm.UpdateProgressBar;
            taskReporter.TaskCompleted += this.m_LogForm.TaskCompleted;
            taskReporter.TaskCancelled += this.m_LogForm.TaskCancelled;
            taskReporter.TaskException += this.m_LogForm.TaskException;
            this.m_LogForm.CurrentTaskThread = TaskContext.CurrentTaskThread;
            this.m_LogForm.CurrentTask = taskReporter;
            TaskContext.CurrentTask = taskReporter;

            // Manual Mapping
            var mapDialog = new Bentley.IsmRssLink.UI.ManualMappingDialog();
            // This direction runs node generation and translation before the handlers, because
            // here the ISM model is the source.
            mapDialog.Init(ismData, rssData, false, true, true, CommandType.CreateFromRepository);
            mapDialog.ShowDialog();
            // Generates the nodes from Manual Mapping params.
            GenerateNodes(ismData.Model, mapDialog);
            // Translate model to user coordinate system.
            SetNewCoordinateSystem(false, ismData, mapDialog.Offsets, ismData.Model);
            EnableLogWindowCloseButton();
            try {
                handlers.ForEach(x => x.HandleObjects());
                // Rigid links are set only after every handler has run, since they refer to
                // members that must already exist.
                var curveMemberHandler = handlers.Find(x => x is Bentley.IsmRssLink.IsmHandlers.CurveMemberHandler) as Bentley.IsmRssLink.IsmHandlers.CurveMemberHandler;
                if(curveMemberHandler != null) {
                    curveMemberHandler.SetRigidLinks();
                }
                taskReporter.ReportState(new ProgressBarMessage(string.Empty));
                if(TaskContext.CurrentTask.CancellationPending) {
                    taskReporter.ReportCancelled();
                } else {
                    taskReporter.ReportCompleted();
                }
            } catch(Exception ex) {
                taskReporter.ReportException(ex);
            }
            // The last-used repository is recorded only after a Completed task.
            if(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed) {
                this.FinalizeTask(rssData);
            }
            rssData.Close(true);
            ReportStatus(TaskContext.CurrentTask.TaskStatus);
        }

        /// <summary>
        /// Handles the CreateFromRepository operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="rssPath">The resulting Rss model path.</param>
        /// <param name="repositoryPath">The Ism repository Path.</param>
        /// <param name="message"> Message to be sent back to caller.</param>
        public void CreateFromRepository(int windowHandle, string rssPath, string repositoryPath, ref string message) {
            // With no units given, the new model is created in English units.
            this.CreateFromRepository(windowHandle, rssPath, repositoryPath, (int) RAMDATAACCESSLib.EUnits.eUnits_English, ref message);
        }

        /// <summary>
        /// Handles the CreateFromRepository operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="rssPath">The resulting Rss model path.</param>
        /// <param name="repositoryPath">The Ism repository Path.</param>
        /// <param name="units">Project units.</param>
        /// <param name="message"> Message to be sent back to caller.</param>
        public void CreateFromRepository(int windowHandle, string rssPath, string repositoryPath, int units, ref string message) {
            if(TaskContext.CurrentTaskThread != null && TaskContext.CurrentTaskThread.IsBusy) {
                // Another task is running.
                message = StringTable.ids_PreviousTaskRunning;
                return;
            }
            // Create From refuses to overwrite an existing model file.
            if(System.IO.File.Exists(rssPath)) {
                message = string.Format(StringTable.ids_FileAlreadyExists, rssPath);
                return;
            }
            if(!System.IO.File.Exists(repositoryPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, repositoryPath);
                return;
            }

            this.m_rssPath = rssPath;
            this.m_repositoryPath = repositoryPath;
            // Any value other than Metric or MetricCMkN falls back to English.
            switch((RAMDATAACCESSLib.EUnits)units) {
                case RAMDATAACCESSLib.EUnits.eUnits_Metric:
                    m_defaultUnits = RAMDATAACCESSLib.EUnits.eUnits_Metric;
                    break;
                case RAMDATAACCESSLib.EUnits.eUnits_MetricCMkN:
                    m_defaultUnits = RAMDATAACCESSLib.EUnits.eUnits_MetricCMkN;
                    break;
                default:
                    m_defaultUnits = RAMDATAACCESSLib.EUnits.eUnits_English;
                    break;
            }
            m_LogForm = new LogForm();
            m_logWindowHandle = m_LogForm.Handle;
            m_LogForm.SetRepositoryPath(repositoryPath);
            m_LogForm.SetFormCaption(StringTable.ids_CreateFromRepository);
            ShowLogForm(windowHandle);
            DisableLogWindowCloseButton();
            TaskContext.CurrentTaskThread.Run(_CreateFromRepository);
        }

        /// <summary>
        /// Handles the Update main method.
        /// </summary>
        private void _UpdateRepository() {
            var rssData = new RssData();
            var ismData = new IsmData();
            // Initializes Standards Map from RSS model
            Bentley.IsmRssLink.Mappings.SteelMappings.InitializeStandardsMap(rssData);
            try {
                rssData.Open(m_rssPath);
                ismData.CreateModel();
                // The repository is read as the shadow model, so the update can compare against
                // what is already stored.
                ismData.ReadShadowModel(m_repositoryPath);
            } catch(Exception ex) {
                rssData.Close();
                this.m_LogForm.TaskException(ex);
                this.ReportStatus(TaskReporter.Status.Exception);
                return;
            }
            SynchronizeUnitSystem(ismData, rssData);
            var handlers = ObjectHandlerUtils.GetRssObjectHandlers(rssData, ismData);
            var totalCount = ObjectHandlerUtils.GetTotalCount(handlers);

            var taskProgressCounter = new TaskProgressCounter(totalCount);
            var taskReporter = new TaskReporter(taskProgressCounter);
            // Unlike Create, CurrentTask is set before the handlers are subscribed, and it is
            // never cleared at the end.
            TaskContext.CurrentTask = taskReporter;
            taskReporter.ProgressChanged += this.m_LogForm.UpdateProgressBar;
            taskReporter.TaskCompleted += this.m_LogForm.TaskCompleted;
            taskReporter.TaskCancelled += this.m_LogForm.TaskCancelled;
            taskReporter.TaskException += this.m_LogForm.TaskException;
            this.m_LogForm.CurrentTaskThread = TaskContext.CurrentTaskThread;
            this.m_LogForm.CurrentTask = taskReporter;
            EnableLogWindowCloseButton();

            // Manual Mapping
            var mapDialog = new Bentley.IsmRssLink.UI.ManualMappingDialog();
            mapDialog.Init(ismData, rssData, true, false, false, CommandType.UpdateRepository);
            mapDialog.ShowDialog();
            rssData.ColumnSpliceOffset = mapDialog.ColumnSpliceOffset;
            try {
                handlers.ForEach(x => x.HandleObjects());
                taskReporter.ReportState(new ProgressBarMessage(string.Empty));
                if(TaskContext.CurrentTask.CancellationPending) {
                    taskReporter.ReportCancelled();
                } else {
                    taskReporter.ReportCompleted();
                }
            } catch(Exception ex) {
                taskReporter.ReportException(ex);
            }
            RemoveUnusedElements(ismData.Model);
            // Generates the nodes from Manual Mapping params.
            GenerateNodes(ismData.Model, mapDialog, true);
            // Translate model to user coordinate system.
            SetNewCoordinateSystem(true, ismData, mapDialog.Offsets, ismData.Model);

            if(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed) {
                DisableLogWindowCloseButton();
                bool ismModelSaved;

                try {
                    // A false result means the user cancelled the save, and the host is then told
                    // Cancelled.
                    ismModelSaved = ismData.UpdateModel(m_repositoryPath, m_withGui);
                } catch(Exception ex) {
                    // On a save error the model is closed with the parameterless Close.
                    rssData.Close();
                    this.m_LogForm.TaskException(ex);
                    this.ReportStatus(TaskReporter.Status.Exception);
                    return;
                }
                EnableLogWindowCloseButton();

                if(ismModelSaved) {
                    this.FinalizeTask(rssData);
                }

                rssData.Close(true);
                ReportStatus((ismModelSaved ? TaskReporter.Status.Completed : TaskReporter.Status.Cancelled));
            } else {
                rssData.Close(true);
                ReportStatus(TaskContext.CurrentTask.TaskStatus);
            }
        }

        /// <summary>
        /// Handles the UpdateRepository operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="rssPath">The resulting RSS model path.</param>
        /// <param name="repositoryPath">The repository path.</param>
        /// <param name="withGui">Holds status about the use of Ism Gui.</param>
        /// <param name="message">Message to be sent back to caller.</param>
        public void UpdateRepository(int windowHandle, string rssPath, string repositoryPath, bool withGui, ref string message) {
            if(TaskContext.CurrentTaskThread != null && TaskContext.CurrentTaskThread.IsBusy) {
                // Another task is running.
                message = StringTable.ids_PreviousTaskRunning;
                return;
            }
            if(!System.IO.File.Exists(rssPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, rssPath);
                return;
            }
            if(!System.IO.File.Exists(repositoryPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, repositoryPath);
                return;
            }

            this.m_rssPath = rssPath;
            this.m_repositoryPath = repositoryPath;
            this.m_withGui = withGui;
            // The description is left empty because UpdateModel takes only the GUI flag.
            this.m_changeDescription = string.Empty;

            m_LogForm = new LogForm();
            m_logWindowHandle = m_LogForm.Handle;
            m_LogForm.SetRepositoryPath(repositoryPath);
            m_LogForm.SetFormCaption(StringTable.ids_UpdateRepository);
            ShowLogForm(windowHandle);
            DisableLogWindowCloseButton();
            TaskContext.CurrentTaskThread.Run(_UpdateRepository);
        }

        /// <summary>
        /// Handles the UpdateFromRepository main method.
        /// </summary>
        private void _UpdateFromRepository() {
            var rssData = new RssData();
            var ismData = new IsmData();
            try {
                rssData.Open(m_rssPath);
                ismData.CreateModel();
                ismData.ReadShadowModel(m_repositoryPath);
            } catch(Exception ex) {
                rssData.Close();
                this.m_LogForm.TaskException(ex);
                this.ReportStatus(TaskReporter.Status.Exception);
                return;
            }
            SynchronizeUnitSystem(ismData, rssData);
            var handlers = ObjectHandlerUtils.GetRssObjectHandlers(rssData, ismData);
            var totalCount = ObjectHandlerUtils.GetTotalCount(handlers);

            var taskProgressCounter = new TaskProgressCounter(totalCount);
            var taskReporter = new TaskReporter(taskProgressCounter);
            TaskContext.CurrentTask = taskReporter;
            taskReporter.ProgressChanged += this.m_LogForm.UpdateProgressBar;
            taskReporter.TaskCompleted += this.m_LogForm.TaskCompleted;
            taskReporter.TaskCancelled += this.m_LogForm.TaskCancelled;
            taskReporter.TaskException += this.m_LogForm.TaskException;
            this.m_LogForm.CurrentTaskThread = TaskContext.CurrentTaskThread;
            this.m_LogForm.CurrentTask = taskReporter;

            // Manual Mapping
            var mapDialog = new Bentley.IsmRssLink.UI.ManualMappingDialog();
            mapDialog.Init(ismData, rssData, true, true, true, CommandType.UpdateFromRepository);
            mapDialog.ShowDialog();
            rssData.ColumnSpliceOffset = mapDialog.ColumnSpliceOffset;
            EnableLogWindowCloseButton();
            try {
                handlers.ForEach(x => x.HandleObjects());
                taskReporter.ReportState(new ProgressBarMessage(string.Empty));
                if(TaskContext.CurrentTask.CancellationPending) {
                    taskReporter.ReportCancelled();
                } else {
                    taskReporter.ReportCompleted();
                }
            } catch(Exception ex) {
                taskReporter.ReportException(ex);
            }
            RemoveUnusedElements(ismData.Model);
            // Generates the nodes from Manual Mapping params.
            GenerateNodes(ismData.Model.ShadowModel, mapDialog);
            GenerateNodes(ismData.Model, mapDialog, true);
            // Translate model to user coordinate system.
            SetNewCoordinateSystem(true, ismData, mapDialog.Offsets, ismData.Model);
            
            if(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed) {
                DisableLogWindowCloseButton();
                // A null result means the user cancelled the update dialog, and the task then ends
                // as Cancelled.
                var newProjectAppInfo = ismData.GetUpdateApplicationInfo(m_repositoryPath);
                EnableLogWindowCloseButton();
                if(newProjectAppInfo != null) {
                    // Translate model back from user coordinate system.
                    var cs = this.GetNewCoordinateSystem(ismData, mapDialog.Offsets);
                    newProjectAppInfo.UpdatedModel.ToGlobalCoordinates(cs);
                    ismData.Model.ShadowModel.ToGlobalCoordinates(cs);
                    // This undoes the story shift of the earlier translation to local coordinates.
                    ElevateStories(ismData, mapDialog.Offsets["z"]);

                    // A second pass with its own reporter applies only the updated ISM content to
                    // the model, and the log form switches to it.
                    var handlersIsm = ObjectHandlerUtils.GetIsmObjectHandlers(rssData, ismData, newProjectAppInfo);
                    totalCount = ObjectHandlerUtils.GetTotalCount(handlersIsm.ConvertAll(x => x as ObjectHandler));

                    taskProgressCounter = new TaskProgressCounter(totalCount);
                    taskReporter = new TaskReporter(taskProgressCounter);
                    TaskContext.CurrentTask = taskReporter;
                    taskReporter.ProgressChanged += this.m_LogForm.UpdateProgressBar;
                    taskReporter.TaskCompleted += this.m_LogForm.TaskCompleted;
                    taskReporter.TaskCancelled += this.m_LogForm.TaskCancelled;
                    taskReporter.TaskException += this.m_LogForm.TaskException;
                    this.m_LogForm.CurrentTaskThread = TaskContext.CurrentTaskThread;
                    this.m_LogForm.CurrentTask = taskReporter;
                    
                    try {
                        handlersIsm.ForEach(x => x.HandleObjects());
                        var curveMemberHandler = handlersIsm.Find(x => x is Bentley.IsmRssLink.IsmHandlers.CurveMemberHandler) as Bentley.IsmRssLink.IsmHandlers.CurveMemberHandler;
                        if(curveMemberHandler != null) {
                            curveMemberHandler.SetRigidLinks();
                        }
                        taskReporter.ReportState(new ProgressBarMessage(string.Empty));
                        if(TaskContext.CurrentTask.CancellationPending) {
                            taskReporter.ReportCancelled();
                        } else {
                            taskReporter.ReportCompleted();
                        }
                    } catch(Exception ex) {
                        taskReporter.ReportException(ex);
                    }
                } else {
                    TaskContext.CurrentTask.ReportCancelled();
                }
                if(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed) {
                    this.FinalizeTask(rssData);
                }
            }

            // The model changes are kept only on Completed; any other status closes with false.
            rssData.Close(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed);
            ReportStatus(TaskContext.CurrentTask.TaskStatus);
        }

        /// <summary>
        /// Hanldes the UpdateFromRepository operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle</param>
        /// <param name="rssPath">The resulting RSS model path.</param>
        /// <param name="repositoryPath">The repository path.</param>
        /// <param name="message">Message to be sent back to caller.</param>
        public void UpdateFromRepository(int windowHandle, string rssPath, string repositoryPath, ref string message) {
            if(TaskContext.CurrentTaskThread != null && TaskContext.CurrentTaskThread.IsBusy) {
                // Another task is running.
                message = StringTable.ids_PreviousTaskRunning;
                return;
            }
            if(!System.IO.File.Exists(rssPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, rssPath);
                return;
            }
            if(!System.IO.File.Exists(repositoryPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, repositoryPath);
                return;
            }

            this.m_rssPath = rssPath;
            this.m_repositoryPath = repositoryPath;
            // This path always uses the ISM GUI.
            this.m_withGui = true;
            this.m_changeDescription = string.Empty;

            m_LogForm = new LogForm();
            m_logWindowHandle = m_LogForm.Handle;
            m_LogForm.SetRepositoryPath(repositoryPath);
            m_LogForm.SetFormCaption(StringTable.ids_UpdateFromRepository);
            ShowLogForm(windowHandle);
            DisableLogWindowCloseButton();
            TaskContext.CurrentTaskThread.Run(_UpdateFromRepository);
        }

        /// <summary>
        /// Handles the opening of a file/folder/browser type dialog.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="caption">Parent window caption.</param>
        /// <param name="rssPath">RSS Model file path.</param>
        /// <param name="ismPath">Ism repository Path.</param>
        public void OpenFileDialog(int windowHandle, string caption, string rssPath, out string ismPath) {
            _IsmFileDlg(windowHandle, FileDialogType.OpenFileDlg, caption, rssPath, out ismPath);
        }

        /// <summary>
        /// Handles the saving of a file/folder/browser type dialog.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="caption">Parent window caption.</param>
        /// <param name="rssPath">RSS Model file path.</param>
        /// <param name="ismPath">Ism repository Path.</param>
        public void SaveFileDialog(int windowHandle, string caption, string rssPath, out string ismPath) {
            _IsmFileDlg(windowHandle, FileDialogType.SaveFileDlg, caption, rssPath, out ismPath);
        }

        /// <summary>
        /// Gets the IsmRssLink version.
        /// </summary>
        /// <returns>IsmRssLink Version</returns>
        public string GetVersion() {
            // This is a fixed string, not read from the assembly.
            return "01.00.00.00";
        }

        /// <summary>
        /// Checks is ism is installed.
        /// </summary>
        /// <returns>True if ISM is Installed, False otherwise.</returns>
        public bool IsIsmInstalled() {
            return IsmEntryPoint.IsIsmInstalled();
        }

        /// <summary>
        /// Checks if the is a current Ism Ifc Exporter extension registered.
        /// </summary>
        /// <returns>True if the Ifc Exporter command is registered in the current Ism installation. False otherwise.</returns>
        public bool IsIfcExportAvailable() {
            // IFC export depends on the installed ISM supporting this command name.
            return BackgroundIsmStartup.IsmApi.IsApiCommandSupported("Api2.WriteIfc");
        }

        /// <summary>
        /// Handles the ExportToIfc main method.
        /// </summary>
        private void _ExportToIfc() {
            var rssData = new RssData();
            // Unlike the other workers, open and create errors are not caught here and escape on
            // the task thread.
            rssData.Open(m_rssPath);
            var ismData = new IsmData();
            ismData.CreateModel();
            var handlers = ObjectHandlerUtils.GetRssObjectHandlers(rssData, ismData);
            var totalCount = ObjectHandlerUtils.GetTotalCount(handlers);

            var taskProgressCounter = new TaskProgressCounter(totalCount);
            var taskReporter = new TaskReporter(taskProgressCounter);
            taskReporter.ProgressChanged += this.m_LogForm.UpdateProgressBar;
            taskReporter.TaskCompleted += this.m_LogForm.TaskCompleted;
            taskReporter.TaskCancelled += this.m_LogForm.TaskCancelled;
            taskReporter.TaskException += this.m_LogForm.TaskException;
            this.m_LogForm.CurrentTaskThread = TaskContext.CurrentTaskThread;
            this.m_LogForm.CurrentTask = taskReporter;
            EnableLogWindowCloseButton();
            TaskContext.CurrentTask = taskReporter;

            // Manual Mapping
            var mapDialog = new Bentley.IsmRssLink.UI.ManualMappingDialog();
            // The mapping dialog is run with the CreateRepository command type, but its offsets
            // and splice offset are not used in this flow.
            mapDialog.Init(ismData, rssData, false, false, false, CommandType.CreateRepository);
            mapDialog.ShowDialog();

            try {
                handlers.ForEach(x => x.HandleObjects());
                taskReporter.ReportState(new ProgressBarMessage(string.Empty));
                if(TaskContext.CurrentTask.CancellationPending) {
                    taskReporter.ReportCancelled();
                } else {
                    taskReporter.ReportCompleted();
                }
            } catch(Exception ex) {
                taskReporter.ReportException(ex);
            }
            RemoveUnusedElements(ismData.Model);
            // The model is only read here, so it is closed without saving.
            rssData.Close(false);

            if(TaskContext.CurrentTask.TaskStatus == TaskReporter.Status.Completed) {
                // modelSaved is never changed, so a Completed task reports Completed to the host
                // unless the write throws, which reports Exception.
                var modelSaved = true;
                this.DisableLogWindowCloseButton();
                try {
                    object[] args = { ismData.Model, this.m_ifcPath };
                    // The WriteIfc command takes the model and the target path as its two
                    // arguments.
                    ismData.Api.Command("Api2.WriteIfc", args);
                } catch(Exception ex) {
                    taskReporter.ReportException(ex);
                    this.EnableLogWindowCloseButton();
                    this.ReportStatus(TaskReporter.Status.Exception);
                    TaskContext.CurrentTask = null;
                    return;
                }
                this.EnableLogWindowCloseButton();
                this.ReportStatus((modelSaved ? TaskReporter.Status.Completed : TaskReporter.Status.Cancelled));
            } else {
                ReportStatus(TaskContext.CurrentTask.TaskStatus);
            }

            TaskContext.CurrentTask = null;
        }

        /// <summary>
        /// Handles the ExportToIfc operation.
        /// </summary>
        /// <param name="windowHandle">Parent window handle.</param>
        /// <param name="rssPath">The RSS model path.</param>
        /// <param name="ifcPath">The Ifc Target model path.</param>
        /// <param name="message">Message to be sent back to caller.</param>
        public void ExportToIfc(int windowHandle, string rssPath, string ifcPath, ref string message) {
            // Availability is checked first, so the busy and file checks are skipped when export
            // is unsupported.
            bool ifcAvailable = this.IsIfcExportAvailable();

            if(!ifcAvailable) {
                // Ism Ifc Exporter not available.
                message = StringTable.ids_ExportToIFCNotAvailable;
                return;
            }

            if(TaskContext.CurrentTaskThread != null && TaskContext.CurrentTaskThread.IsBusy) {
                // Another task is running.
                message = StringTable.ids_PreviousTaskRunning;
                return;
            }
            if(!System.IO.File.Exists(rssPath)) {
                message = string.Format(StringTable.ids_FileDoesNotExist, rssPath);
                return;
            }
            if(System.IO.File.Exists(ifcPath)) {
                message = string.Format(StringTable.ids_FileAlreadyExists, ifcPath);
                return;
            }

            this.m_rssPath = rssPath;
            this.m_ifcPath = ifcPath;
            m_LogForm = new LogForm();
            m_logWindowHandle = m_LogForm.Handle;
            m_LogForm.SetRepositoryPath(this.m_ifcPath);
            m_LogForm.SetFormCaption(StringTable.ids_ExportToIfc);
            // The log form's path label is changed to name the IFC file, not a repository.
            m_LogForm.SetRepositoryPathCaption(StringTable.ids_IFCFile);
            ShowLogForm(windowHandle);
            DisableLogWindowCloseButton();
            TaskContext.CurrentTaskThread.Run(this._ExportToIfc);
        }

        /// <summary>
        /// Initializes the IsmRssLink module.
        /// </summary>
        public void Init() {
            // Current IsmRssLink module version does not support .Net Framework 4.
            // We need to give that indication to ISM before loading it.
            System.Environment.SetEnvironmentVariable("ISM3_DONT_REQUIRE_DOTNET4", "TRUE");

            // The environment variable must be set before the ISM startup below, which reads it
            // while loading.
            m_DA = new DataAccess();
            BackgroundIsmStartup.Startup(ApplicationName);
        }

        /// <summary>
        /// Cancel the current running task.
        /// </summary>
        public void CancelTask() {
            // A null CurrentTask means nothing is running, or a Create or Export has finished and
            // cleared it.
            if(TaskContext.CurrentTask == null) {
                // No Task is currently running.
                return;
            }

            // Cancellation is cooperative. Workers check CancellationPending only after all
            // handlers have run.
            TaskContext.CurrentTask.CancelAsync();
        }

        /// <summary>
        /// Handles final task operations - MRU list addition and RSS File Description update.
        /// </summary>
        /// <param name="rssData">RssData.</param>
        private void FinalizeTask(RssData rssData) {
            // The MRU entry is what _IsmFileDlg uses to suggest the last repository for this
            // model.
            MruList.SetIsmRepositoryPath(this.m_rssPath, this.m_repositoryPath);
            
            // The path is stored as a string property on the model's stories so that it stays with
            // the model file.
            var propertyDefinitions = rssData.Model.GetStories().GetPropertyDefinitions(null);
            var alreadyExist = false;

            for(int index = 0; index < propertyDefinitions.GetCount(); index++) {
                if(propertyDefinitions.GetAt(index).strPropName == DataAccessIsmFileNamePropertyDefinitionKey) {
                    alreadyExist = true;
                    break;
                }
            }

            // The property is deleted and added again so that only one entry with the latest path
            // ever exists.
            if(alreadyExist) {
                propertyDefinitions.Delete(DataAccessIsmFileNamePropertyDefinitionKey);
            }

            propertyDefinitions.AddPropString(DataAccessIsmFileNamePropertyDefinitionKey, "Full path name to last used Ism repository", this.m_repositoryPath);
        }
    }
}
