/*
 * Runs the main window of the evaluation tool. It picks the interface board, builds a device chain
 * over that board's SPI link, then connects and enumerates the chain, and sends motion and
 * register commands to one selected device at a time. MainFormLoad creates _chain and _SysPolling,
 * and the later handlers use both, so it has to run before them. Board and chain events switch the
 * controls on and off, while each device's RegisterUpdated event feeds the position, speed and
 * status widgets through the UI thread. Every command handler targets _chain[SelectedDevice] and
 * returns early while the chain is not initialised. Child tool windows are kept as single
 * instances, and the modeless ones are closed with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using UserControlLibrary;
using System.Threading;
using xSpinFamily;
using LordaTia;
using LordaTia.SPI;
using UIControls;
using System.Diagnostics;

namespace GUI
{
    public partial class MainForm : Form
    {
        const int TH_COOL = 0;
        const int TH_WARM = 1;
        const int TH_HOT = 2;
        /// <summary>
        /// Index into MotStatusImgList, whose images the designer keys in this same order, from 0
        /// for stop to 6 for backward deceleration. UpdateStatus writes one of these values to
        /// MotStatusIco.Value.
        /// </summary>
        const int MOT_STOP = 0;
        const int MOT_FW_RUN = 1;
        const int MOT_FW_ACC = 2;
        const int MOT_FW_DEC = 3;
        const int MOT_BW_RUN = 4;
        const int MOT_BW_ACC = 5;
        const int MOT_BW_DEC = 6;

        /// <summary>
        /// Fixed device type handed to EnumChain and RegMapForm; ManualChainSetup builds objects of
        /// the matching device class.
        /// </summary>
        const DeviceType _SelectedDeviceType = DeviceType.L6472;

        RegMapForm RM;
        DevCfgForm CFG;
        optionsForm OPT;
        BEMFcompensateForm BEMFCOMP;
        IPYScriptForm DBG;
        SaveLoadAllDialog SaveLoadDiag;
        /// <summary>
        /// Set the first time the legacy-board notice is shown in ConnectBoard, so later
        /// reconnections in the same run skip it.
        /// </summary>
        bool LegacyBWarningMsgDisplayed = false;
        xSpinFamilyChain _chain;
        DevicePolling _SysPolling;
        /// <summary>
        /// Backing field for SelectedDevice, a zero-based chain index, while the device buttons are
        /// labelled from 1.
        /// </summary>
        int _FormSelectedDev;
        /// <summary>
        /// Overwritten from the settings in MainFormLoad before any chain is built.
        /// </summary>
        BoardType _SelectedBoardType = BoardType.LEGACY_BOARD;

        /// <summary>
        /// Right after InitializeComponent the stall indicators, their labels and both BEMF
        /// compensation entries are hidden; UpdateStatus never sets the stall LEDs.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.Text = "dSPIN Evaluation Software - L6472 version";
            StallALed.Visible = false;
            StallBLed.Visible = false;
            labelStallA.Visible = false;
            labelStallB.Visible = false;

            BEMFcompensation.Visible = false;
            BEMFCompToolStripButton.Visible = false;
        }

        /// <summary>
        /// The default overload also reloads the board type; CallOptionForm passes false because
        /// the chain has already been built for the current board.
        /// </summary>
        void LoadSettings() { LoadSettings(true); }

        /// <summary>
        /// Pushes the saved polling flags and period into _SysPolling and the autorefresh check
        /// boxes. Setting a box's Checked raises its CheckedChanged handler when the value changes,
        /// and that handler writes the setting back and starts or stops polling, so _SysPolling
        /// must already exist when this runs.
        /// </summary>
        void LoadSettings(bool updateboardtype)
        {
            if (updateboardtype)
                _SelectedBoardType = (BoardType)Properties.Settings.Default.BoardType;

            _SysPolling.STATUSpolling = Properties.Settings.Default.PollingSTATUS;
            statusAutoRefreshChk.Checked = Properties.Settings.Default.PollingSTATUS;
            _SysPolling.ABS_POSpolling = Properties.Settings.Default.PollingABS_POS;
            absposAutoRefreshChk.Checked = Properties.Settings.Default.PollingABS_POS;
            _SysPolling.SPEEDpolling = Properties.Settings.Default.PollingSPEED;
            speedAutoRefreshChk.Checked = Properties.Settings.Default.PollingSPEED;
            // FLAG and BUSY polling have no check box on this form and come only from the
            // settings.
            _SysPolling.FLAGpolling = Properties.Settings.Default.PollingFLAG;
            _SysPolling.BUSYpolling = Properties.Settings.Default.PollingBUSY;
            _SysPolling.AutoRefreshTime = Properties.Settings.Default.PollingTime;
        }

        /// <summary>
        /// Copies the live polling state back into the settings and persists it. This Save is the
        /// only one in the form, so it also stores any BoardType or ShowBoardSelDiag change made in
        /// MainFormLoad.
        /// </summary>
        void SaveSettings()
        {
            Properties.Settings.Default.PollingSTATUS = _SysPolling.STATUSpolling;
            Properties.Settings.Default.PollingABS_POS = _SysPolling.ABS_POSpolling;
            Properties.Settings.Default.PollingSPEED = _SysPolling.SPEEDpolling;
            Properties.Settings.Default.PollingFLAG = _SysPolling.FLAGpolling;
            Properties.Settings.Default.PollingBUSY = _SysPolling.BUSYpolling;
            Properties.Settings.Default.PollingTime = _SysPolling.AutoRefreshTime;
            Properties.Settings.Default.Save();
        }

        void MainFormLoad(object sender, EventArgs e)
        {
            _SelectedBoardType = (BoardType)Properties.Settings.Default.BoardType;
            // When the selection dialog is enabled, OK replaces the stored board type. Any other
            // result keeps the stored type, reports an error and forces the dialog to show again
            // at the next start.
            if (Properties.Settings.Default.ShowBoardSelDiag)
            {
                BoardSelectionDialog diag = new BoardSelectionDialog(false, true);
                DialogResult res = diag.ShowDialog();
                if (res == DialogResult.OK)
                {
                    _SelectedBoardType = diag.SelectedBoard;
                    Properties.Settings.Default.BoardType = (int)_SelectedBoardType;
                    Properties.Settings.Default.ShowBoardSelDiag = diag.ShowNextTime;
                }
                else
                {
                    MessageBox.Show("Interface board selection error.\nPlease, close and restart the application.", 
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Properties.Settings.Default.ShowBoardSelDiag = true;
                }
            }

            // The stored integer is cast straight to the SPI baud-rate prescaler used for both
            // board types; CallOptionForm later compares the same setting against
            // _chain.ClockSpeed.
            BRPrescaler brp = (BRPrescaler)Properties.Settings.Default.SPIBaudRate;
            // Only these two board types create a chain.
            switch (_SelectedBoardType)
            {
                case BoardType.IBUUI_BOARD:
                    _chain = new xSpinFamilyChain(new BELVITORBoardSPI(true, true, brp, 0));
                    break;
                case BoardType.LEGACY_BOARD:
                    _chain = new xSpinFamilyChain(new LEGACYBoardSPI(true, true, brp, 0));
                    break;
            }

            // The device index starts at -1 because no device exists yet; the SelectedDevice
            // setter later points polling at a real index.
            _SysPolling = new DevicePolling(
                _chain,
                -1,
                Properties.Settings.Default.PollingTime,
                Properties.Settings.Default.PollingSTATUS,
                Properties.Settings.Default.PollingSPEED,
                Properties.Settings.Default.PollingABS_POS,
                Properties.Settings.Default.PollingFLAG,
                Properties.Settings.Default.PollingBUSY);

            // Runs after _SysPolling is built, because the check-box handlers it triggers use
            // _SysPolling.
            LoadSettings();

            LinkChainEvents();

            // Everything stays disabled until the communication thread starts and
            // Chain_CommunicationThreadStarted enables the controls.
            EnableControls(false);
        }

        /// <summary>
        /// Closes the modeless tool windows first. It then stops device polling before SaveSettings
        /// reads the polling flags, and finally stops chain polling and detaches the chain handlers
        /// so no chain event reaches the closing form.
        /// </summary>
        void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            if (RM != null)
                RM.Close();
            if (CFG != null)
                CFG.Close();
            if (BEMFCOMP != null)
                BEMFCOMP.Close();
            if (SaveLoadDiag != null)
            {
                SaveLoadDiag.Close();
                SaveLoadDiag.Dispose();
            }

            if (_SysPolling != null)
                _SysPolling.StopPolling();

            SaveSettings();

            _chain.StopPolling();
            UnLinkChainEvents();
        }

        /// <summary>
        /// Send and receive failures share one error handler, and a board reset is handled the same
        /// as a disconnection. UnLinkChainEvents must mirror this list exactly.
        /// </summary>
        void LinkChainEvents()
        {
            _chain.ChainClearing += Chain_ChainClearing;
            _chain.CommunicationThreadStarted += Chain_CommunicationThreadStarted;
            _chain.CommunicationThreadStopped += Chain_CommunicationThreadStopped;
            _chain.SlaveAdded += Chain_SlaveAdded;
            _chain.ReceiveFail += Chain_CommunicationError;
            _chain.SendFail += Chain_CommunicationError;
            _chain.Board.BoardInitOK += Board_BoardConnection;
            _chain.Board.BoardDisconnection += Board_BoardDisconnection;
            _chain.Board.BoardReset += Board_BoardDisconnection;

            _chain.ReadBUSY += Chain_ReadBUSY;
            _chain.ReadFLAG += Chain_ReadFLAG;
        }

        void UnLinkChainEvents()
        {
            _chain.ChainClearing -= Chain_ChainClearing;
            _chain.CommunicationThreadStarted -= Chain_CommunicationThreadStarted;
            _chain.CommunicationThreadStopped -= Chain_CommunicationThreadStopped;
            _chain.SlaveAdded -= Chain_SlaveAdded;
            _chain.ReceiveFail -= Chain_CommunicationError;
            _chain.SendFail -= Chain_CommunicationError;
            _chain.Board.BoardInitOK -= Board_BoardConnection;
            _chain.Board.BoardDisconnection -= Board_BoardDisconnection;
            _chain.Board.BoardReset -= Board_BoardDisconnection;

            _chain.ReadBUSY -= Chain_ReadBUSY;
            _chain.ReadFLAG -= Chain_ReadFLAG;
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the chain's current clock setting while connected, and keeps the toolbar and menu
        /// connect items checked in step with the state.
        /// </summary>
        void SetConnectionState(bool conn)
        {
            connectionToolStripStatusLabel.Text = conn ? string.Format("Board connected ({0})", _chain.ClockSpeed) : "No board connected";
            connectToolStripButton.Checked = conn;
            connectBoardToolStripMenuItem.Checked = conn;
        }

        /// <summary>
        /// Enables or disables all command widgets together. Only the direct children of each tab
        /// page are set; controls inside panels and group boxes follow their container's Enabled
        /// state.
        /// </summary>
        void EnableControls(bool en)
        {
            Device_selection_ctrl_setup(en);

            saveToolStripButton.Enabled = en;
            saveToolStripMenuItem.Enabled = en;
            openToolStripButton.Enabled = en;
            openToolStripMenuItem.Enabled = en;

            resetChkBox.Enabled = en;

            foreach (TabPage tab in commandsTab.TabPages)
            {
                foreach (Control ctrl in tab.Controls)
                    ctrl.Enabled = en;
            }
            HHBtn.Enabled = en;
            HSBtn.Enabled = en;
            SSBtn.Enabled = en;
            SHBtn.Enabled = en;

            StatusGroup.Enabled = en;
        }

        void Device_selection_ctrl_setup(bool enabled)
        {
            // All eight buttons are disabled first, then the nested checks enable the first
            // DevCount of them and check the one matching SelectedDevice. For DevCount 3 and
            // SelectedDevice 1, Dev0 to Dev2 become enabled and Dev1 is checked. A count above
            // eight still enables only eight.
            Dev0.Enabled = Dev1.Enabled = Dev2.Enabled = Dev3.Enabled = Dev4.Enabled = Dev5.Enabled = Dev6.Enabled = Dev7.Enabled = false;
            if (enabled)
            {
                if (_chain.DevCount > 0)
                {
                    Dev0.Enabled = true;
                    if (SelectedDevice == 0) Dev0.Checked = true;
                    if (_chain.DevCount > 1)
                    {
                        Dev1.Enabled = true;
                        if (SelectedDevice == 1) Dev1.Checked = true;
                        if (_chain.DevCount > 2)
                        {
                            Dev2.Enabled = true;
                            if (SelectedDevice == 2) Dev2.Checked = true;

                            if (_chain.DevCount > 3)
                            {
                                Dev3.Enabled = true;
                                if (SelectedDevice == 3) Dev3.Checked = true;

                                if (_chain.DevCount > 4)
                                {
                                    Dev4.Enabled = true;
                                    if (SelectedDevice == 4) Dev4.Checked = true;

                                    if (_chain.DevCount > 5)
                                    {
                                        Dev5.Enabled = true;
                                        if (SelectedDevice == 5) Dev5.Checked = true;

                                        if (_chain.DevCount > 6)
                                        {
                                            Dev6.Enabled = true;
                                            if (SelectedDevice == 6) Dev6.Checked = true;

                                            if (_chain.DevCount > 7)
                                            {
                                                Dev7.Enabled = true;
                                                if (SelectedDevice == 7) Dev7.Checked = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Acts as a toggle: an initialised board is closed, otherwise a full connection attempt
        /// starts.
        /// </summary>
        void ConnectionRequestEvent(object sender, EventArgs e)
        {
            if (_chain.Board.Initialized)
                _chain.CloseConnection();
            else
                ConnectBoard();
        }

        /// <summary>
        /// Loops until the chain is connected or the user gives up. A negative result from
        /// OpenConnection or EnumChain closes the link and offers Retry or Cancel. A positive
        /// enumeration result leaves the loop with manualSetup still false, so the enumerated
        /// devices are kept. Finding zero devices offers Abort, Retry or Ignore, and Ignore goes on
        /// to a manual chain setup.
        /// </summary>
        void ConnectBoard()
        {
            int enumResult;
            int ConnectedDevices = 1;
            bool manualSetup = false;
            while (true)
            {
                //Connection and Chain Enumeration
                enumResult = -1;
                // enumResult stays -1 when the connection itself fails, so that case joins the
                // enumeration failure branch.
                if (_chain.OpenConnection() >= 0)
                    enumResult = _chain.EnumChain(_SelectedBoardType, _SelectedDeviceType);

                if (enumResult < 0)
                {
                    _chain.CloseConnection();
                    string boardstr;
                    switch (_SelectedBoardType)
                    {
                        case BoardType.IBUUI_BOARD: boardstr = "STEVAL-PCC009V2"; break;
                        case BoardType.LEGACY_BOARD: boardstr = "STEVAL-PCC009V1"; break;
                        default: boardstr = "UNKNOWN"; break;
                    }
                    string msg = string.Format("Communication board initialization failed.\n" +
                        "Make sure the communication board ({0}) is connected to the PC.\n" +
                        "If you are using a different communication board model \n" +
                        "please change selected interface board type in option menu and restart the application.", boardstr);
                    // Any answer except Cancel restarts the loop with a fresh OpenConnection.
                    if (MessageBox.Show(msg, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) != DialogResult.Cancel) continue;
                    return;
                }
                else if (enumResult > 0)
                    break;
                else
                {
                    string msg = "The communication board is correctly connected to the PC, \n" +
                        "but no working devices has been found.\n" +
                        "Please, check if the demonstration boards are supplied and connected to the communication board.";
                    DialogResult res = MessageBox.Show(msg, "No device found", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
                    switch (res)
                    {
                        case DialogResult.Abort:
                            _chain.CloseConnection();
                            return;
                        case DialogResult.Retry:
                            _chain.CloseConnection();
                            continue;
                        case DialogResult.Ignore:
                            // This break leaves only the switch, so Ignore goes on to the manual
                            // setup below.
                            break;
                    }
                }

                ConnectedDevices = 1;
                // For this board type the user states how many devices are chained; cancelling
                // closes the connection and the loop tries again from the start. The other board
                // type goes straight to a one-device setup.
                if (_SelectedBoardType == BoardType.IBUUI_BOARD)
                {
                    //Show device number selection dialog
                    ChainDefinitionDialog ChainDevDiag = new ChainDefinitionDialog();
                    if (ChainDevDiag.ShowDialog() == DialogResult.OK)
                    {
                        ConnectedDevices = ChainDevDiag.devCount;
                        ChainDevDiag.Dispose();
                        manualSetup = true;
                        break;
                    }
                    else
                    {
                        _chain.CloseConnection();
                        ChainDevDiag.Dispose();
                    }
                }
                else
                {
                    manualSetup = true;
                    break;
                }
            }

            // Only the manual path builds the device list, selects device 0 and starts _SysPolling
            // here.
            if (manualSetup)
            {
                ManualChainSetup(ConnectedDevices);

                SelectedDevice = 0;
                _SysPolling.StartPolling();
            }

            // Warning on PCC009V1 and daisy-chain attempt
            if (_SelectedBoardType == BoardType.LEGACY_BOARD && !LegacyBWarningMsgDisplayed)
            {
                LegacyBWarningMsgDisplayed = true;
                string msg = "The STEVAL-PCC009V1 board does not support the daisy-chain feature.\n" +
                    "There may be unexpected behavior if more \n" +
                    "than one evaluation board are connected to the communication board.";
                string title = "STEVAL-PCC009V1 Board connected";
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Resends each device object's current STEP_MODE value to its device once the chain is
            // up. This runs on both the enumerated and the manual path, but not after a Cancel or
            // Abort return.
            for (int i = 0; i < _chain.DevCount; i++)
            {
                xSpinFamilyDevice dev = _chain[i];
                xSpinRegister reg = dev["STEP_MODE"];
                dev.SetParam(reg.Address, reg.Value);
            }
        }

        /// <summary>
        /// Builds ConnectedDevices device objects with chain indexes 0 to ConnectedDevices-1 and
        /// names that end in the same index, adds them in one call, then initialises the board.
        /// With ConnectedDevices 2 the names end in -0 and -1.
        /// </summary>
        void ManualChainSetup(int ConnectedDevices)
        {
            xSpinFamilyDevice[] devlist = new xSpinFamilyDevice[ConnectedDevices];
            for (int i = 0; i < ConnectedDevices; i++)
                devlist[i] = new L6472(i, string.Format("L6472-{0}", i));

            _chain.Add(devlist);

            _chain.InitBoard();
        }

        /// <summary>
        /// Marshals to the UI thread and returns if the chain is already down. The board's SPI
        /// status byte is read before CloseConnection so the message can show it in hexadecimal.
        /// </summary>
        void Chain_CommunicationError(object sender, EventArgs e)
        {
            this.UIThread(delegate
            {
                if (!_chain.Initializated) return;
                ISPIInterface board = _chain.Board as ISPIInterface;
                byte st;
                board.ReadSPIStatus(out st);
                _chain.CloseConnection();
                MessageBox.Show(string.Format("Failure on communication board (SPIStatus = 0x{0:X}).\n" +
                   "Please check the USB connection.", st),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        /// <summary>
        /// Hooks RegisterUpdated on each device as the chain adds it.
        /// </summary>
        void Chain_SlaveAdded(object sender, SlaveAddedEventArgs de)
        {
            LinkDeviceEvents(de.Slave as xSpinFamilyDevice);
        }

        /// <summary>
        /// Attach and detach Device_RegisterUpdated on every current device. UnLinkDeviceEvents
        /// runs on disconnection and before the chain is cleared, so old device objects stop
        /// reaching the form.
        /// </summary>
        void LinkDeviceEvents()
        {
            for (int i = 0; i < _chain.DevCount; i++)
                LinkDeviceEvents(_chain[i]);
        }

        void LinkDeviceEvents(xSpinFamilyDevice d)
        {
            d.RegisterUpdated += Device_RegisterUpdated;
        }

        void UnLinkDeviceEvents()
        {
            for (int i = 0; i < _chain.DevCount; i++)
                UnLinkDeviceEvents(_chain[i]);
        }

        void UnLinkDeviceEvents(xSpinFamilyDevice d)
        {
            d.RegisterUpdated -= Device_RegisterUpdated;
        }

        /// <summary>
        /// Selecting device 0 refreshes the panel from that device's cached registers and points
        /// _SysPolling at it before chain polling starts.
        /// </summary>
        void Board_BoardConnection(object sender, EventArgs e)
        {
            SelectedDevice = 0;
            _chain.StartPolling();
            SetConnectionState(true);
        }

        /// <summary>
        /// Also runs on a board reset. Controls are disabled and both polling loops are stopped
        /// before the device handlers are removed.
        /// </summary>
        void Board_BoardDisconnection(object sender, EventArgs e)
        {
            SetConnectionState(false);
            EnableControls(false);

            _SysPolling.StopPolling();
            _chain.StopPolling();

            UnLinkDeviceEvents();
        }

        /// <summary>
        /// Both thread events re-read CommunicationThreadEnabled instead of assuming a value.
        /// </summary>
        void Chain_CommunicationThreadStarted(object sender, EventArgs e)
        {
            EnableControls(_chain.CommunicationThreadEnabled);
        }

        void Chain_CommunicationThreadStopped(object sender, EventArgs e)
        {
            EnableControls(_chain.CommunicationThreadEnabled);
        }

        void Chain_ChainClearing(object sender, EventArgs e)
        {
            UnLinkDeviceEvents();
        }

        /// <summary>
        /// A low line (value 0) turns the status-strip FLAG label red; any other value restores the
        /// normal text colour.
        /// </summary>
        void Chain_ReadFLAG(object sender, GPIOEventArgs se)
        {
            this.UIThread(delegate
            {
                FLAGlineStatus.ForeColor = se.Value == 0 ? Color.Red : SystemColors.ControlText;
            });
        }

        /// <summary>
        /// Same rule for the BUSY label: 0 shows red, anything else the normal text colour.
        /// </summary>
        void Chain_ReadBUSY(object sender, GPIOEventArgs se)
        {
            this.UIThread(delegate
            {
                BUSYlineStatus.ForeColor = se.Value == 0 ? Color.Red : SystemColors.ControlText;
            });
        }

        void registerMap_Click(object sender, EventArgs e)
        {
            CallRegMapForm();
        }

        /// <summary>
        /// Keeps a single register-map window, created with the device selected at that moment and
        /// the fixed device type. RegMapClose disposes the window and nulls the field, so the next
        /// call creates a fresh one.
        /// </summary>
        public void CallRegMapForm()
        {
            if (RM == null)
            {
                RM = new RegMapForm(_chain, SelectedDevice,_SelectedDeviceType);
                RM.FormClosed += RegMapClose;
                RM.Show();
            }
            else
                RM.BringToFront();
        }

        void RegMapClose(object sender, FormClosedEventArgs e)
        {
            RM.Dispose();
            RM = null;
        }

        void deviceConfiguration_Click(object sender, EventArgs e)
        {
            CallDevCfgForm();
        }

        /// <summary>
        /// Same single-instance pattern as CallRegMapForm. It returns when no chain exists, and the
        /// window's BEMF button opens the same compensation form as the menu entry.
        /// </summary>
        public void CallDevCfgForm()
        {
            if (CFG == null)
            {
                if (_chain == null) return;
                CFG = new DevCfgForm(_chain,SelectedDevice);
                CFG.BEMFButtonClick += BEMFcompensation_Click;
                CFG.FormClosed += DevCfgClose;
                CFG.Show();
            }
            else
                CFG.BringToFront();
        }

        void DevCfgClose(object sender, FormClosedEventArgs e)
        {
            CFG.Dispose();
            CFG = null;
        }

        void script_Click(object sender, EventArgs e)
        {
            CallDbgForm();
        }

        /// <summary>
        /// Single-instance script window bound to the whole chain rather than to one device.
        /// </summary>
        public void CallDbgForm()
        {
            if (DBG == null)
            {
                DBG = new IPYScriptForm(_chain);
                DBG.FormClosed += DbgClose;
                DBG.Show();
            }
            else
                DBG.BringToFront();
        }

        void DbgClose(object sender, FormClosedEventArgs e)
        {
            DBG.Dispose();
            DBG = null;
        }

        void BEMFcompensation_Click(object sender, EventArgs e)
        {
            CallBEMFcompensateForm();
        }

        /// <summary>
        /// Single-instance window for the selected device. It can still be opened from the device
        /// configuration window even though its menu and toolbar entries are hidden.
        /// </summary>
        public void CallBEMFcompensateForm()
        {
            if (BEMFCOMP == null)
            {
                BEMFCOMP = new BEMFcompensateForm(_chain, SelectedDevice);
                BEMFCOMP.FormClosed += BEMFcompensateFormClose;
                BEMFCOMP.Show();
            }
            else
                BEMFCOMP.BringToFront();
        }

        void BEMFcompensateFormClose(object sender, FormClosedEventArgs e)
        {
            BEMFCOMP.Dispose();
            BEMFCOMP = null;
        }

        void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CallOptionForm();
        }

        /// <summary>
        /// Shows the options dialog modally, then stops polling and reloads every setting except
        /// the board type. If the stored SPI prescaler now differs from the chain's clock, the
        /// connection is closed, the new clock is set and ConnectBoard runs again. Polling restarts
        /// afterwards in every case.
        /// </summary>
        public void CallOptionForm()
        {
            if (OPT == null)
            {
                OPT = new optionsForm();
                OPT.ShowDialog();
                OPT.Dispose();
                OPT = null;
                _SysPolling.StopPolling();
                LoadSettings(false);

                BRPrescaler prescaler = (BRPrescaler)Properties.Settings.Default.SPIBaudRate;

                if (prescaler != _chain.ClockSpeed)
                {
                    _chain.CloseConnection();
                    _chain.ClockSpeed = prescaler;
                    ConnectBoard();
                }

                _SysPolling.StartPolling();
            }
        }

        void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
            about.Dispose();
        }

        /// <summary>
        /// Each device button stores its zero-based index. The handlers do not read Checked, so
        /// they run whenever the button's checked state changes in either direction.
        /// </summary>
        void Dev0_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 0;
        }

        void Dev1_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 1;
        }

        void Dev2_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 2;
        }

        void Dev3_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 3;
        }

        void Dev4_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 4;
        }

        void Dev5_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 5;
        }

        void Dev6_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 6;
        }

        void Dev7_CheckedChanged(object sender, EventArgs e)
        {
            SelectedDevice = 7;
        }

        /// <summary>
        /// Setting the index retargets _SysPolling and refreshes ABS_POS, MARK, SPEED and the
        /// status indicators from the values already held by that device object. The index must
        /// exist in the chain, and _SysPolling must already have been created.
        /// </summary>
        int SelectedDevice
        {
            get
            {
                return _FormSelectedDev;
            }
            set
            {
                _FormSelectedDev = value;
                _SysPolling.DeviceIndex = _FormSelectedDev;
                // NumericUpDown throws if a value is outside its range; the designer sets both
                // position boxes to -2097152..2097151. Only the first field of each register is
                // shown.
                absposNum.Value = (decimal)_chain[_FormSelectedDev]["ABS_POS"][0].ToDouble();
                markNum.Value = (decimal)_chain[_FormSelectedDev]["MARK"][0].ToDouble();
                speedTxt.Text = _chain[_FormSelectedDev]["SPEED"][0].ToString("U");

                UpdateStatus(_chain[_FormSelectedDev]["STATUS"]);
            }
        }

        void moveBtn_Click(object sender, EventArgs e)
        {
            MoveCommand();
        }

        void moveNum_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the move only when Validate succeeds on the box.
            if ((e.KeyCode == Keys.Return) && (moveNum.Validate()))
                MoveCommand();
        }

        /// <summary>
        /// A checked FW button gives true for the direction. The step count comes from moveNum,
        /// which the designer limits to 0..4194303.
        /// </summary>
        void MoveCommand()
        {
            bool dir = movefwRBtn.Checked;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.Move((int)moveNum.Value, dir);
        }

        void gotoBtn_Click(object sender, EventArgs e)
        {
            GoToCommand();
        }

        void positionNum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (positionNum.Validate()))
                GoToCommand();
        }

        /// <summary>
        /// With AUTO selected the one-argument GoTo overload is called; otherwise the FW button
        /// decides the forced direction. The target range is -2097152..2097151.
        /// </summary>
        void GoToCommand()
        {
            int pos = (int)positionNum.Value;
            bool dir = gotofwRBtn.Checked;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
            {
                if (gotoautoRBtn.Checked)
                    d.GoTo(pos); //Auto (minimum path)
                else
                    d.GoTo(pos, dir);
            }
        }

        void runBtn_Click(object sender, EventArgs e)
        {
            RunCommand();
        }

        void speedNum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (speedNum.Validate()))
                RunCommand();
        }

        /// <summary>
        /// The speed box value is converted by Victorinox.SpeedToRegister with 28 as its second
        /// argument, and the result is sent with the run direction.
        /// </summary>
        void RunCommand()
        {
            bool dir = runfwRBtn.Checked;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
            {
                int steps = Victorinox.SpeedToRegister((double)speedNum.Value, 28);
                d.Run(steps, dir);
            }
        }

        /// <summary>
        /// Nothing here updates absposNum; that box is written only from Device_RegisterUpdated and
        /// the SelectedDevice setter.
        /// </summary>
        void absposRDBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.GetParam("ABS_POS");
        }

        void absposNum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (absposNum.Validate()))
                WriteABS_POS();
        }

        void absposWRBtn_Click(object sender, EventArgs e)
        {
            WriteABS_POS();
        }

        /// <summary>
        /// Negative positions are stored as 22-bit two's complement by adding 0x400000. For
        /// example, -1 becomes 0x3FFFFF (4194303) and -2097152 becomes 0x200000, while positive
        /// values pass unchanged. The conversion happens before the initialisation check.
        /// </summary>
        void WriteABS_POS()
        {
            int val = (int)absposNum.Value;
            if (val < 0)
                val += 0x400000;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.SetParam("ABS_POS", val);
        }

        void absposRSTBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.ResetPos();
        }

        void speedRDBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.GetParam("SPEED");
        }

        /// <summary>
        /// Stop takes the hard-stop choice first and the high-impedance choice second. The four
        /// stop buttons cover all four combinations, following their button texts.
        /// </summary>
        void HardStopBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.Stop(true, false);
        }

        void SoftStopBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.Stop(false, false);
        }

        void HardHiZBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.Stop(true, true);
        }

        void SoftHiZBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.Stop(false, true);
        }

        /// <summary>
        /// Polling is paused so the explicit status and GPIO reads do not interleave with it. It is
        /// resumed only if some polling flag still needs it.
        /// </summary>
        void statusrefreshBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
            {
                _SysPolling.StopPolling();
                d.GetStatus();
                GetGPIOstatus();

                if (_SysPolling.isPollingNeeded)
                    _SysPolling.StartPolling();
            }
        }

        /// <summary>
        /// Checking asks for confirmation only when RESET is not already asserted, so GetGPIOstatus
        /// can mirror the line into the box without a prompt. Answering No unchecks the box, which
        /// re-enters this handler through the else branch, drives RESET false and restores the
        /// normal colours.
        /// </summary>
        void RESET_CheckedChanged(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            if (resetChkBox.Checked)
            {
                if (!_chain.RESET)
                {
                    string msg = "All the devices will be reset loosing the current setup.\nAre you sure you want to perform the reset?";
                    string title = "Reset";
                    if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        _chain.RESET = true;
                        resetChkBox.BackColor = Color.DarkRed;
                        resetChkBox.ForeColor = Color.White;
                    }
                    else
                        resetChkBox.Checked = false;
                }
            }
            else
            {
                _chain.RESET = false;
                resetChkBox.BackColor = Color.FromKnownColor(KnownColor.Control);
                resetChkBox.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                resetChkBox.UseVisualStyleBackColor = true;
            }
        }

        void markRDBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.GetParam("MARK");
        }

        void markWRBtn_Click(object sender, EventArgs e)
        {
            WriteMARK();
        }

        void markNum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (markNum.Validate()))
                WriteMARK();
        }

        /// <summary>
        /// Same 22-bit two's-complement conversion as WriteABS_POS; for example, -5 becomes
        /// 4194299.
        /// </summary>
        void WriteMARK()
        {
            int val = (int)markNum.Value;
            if (val < 0)
                val += 0x400000;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.SetParam("MARK", val);
        }

        void goMarkBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.GoMark();
        }

        void goHomeBtn_Click(object sender, EventArgs e)
        {
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.GoHome();
        }

        /// <summary>
        /// act is true only when MARK is selected. The speed goes through the same conversion as
        /// RunCommand, and both are read before the initialisation check.
        /// </summary>
        void goUntilBtn_Click(object sender, EventArgs e)
        {
            bool dir = guFWRBtn.Checked;
            bool act = setMarkRBtn.Checked;
            int speed = Victorinox.SpeedToRegister((double)goUntilSpdNum.Value, 28);
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.GoUntil(speed, act, dir);
        }

        /// <summary>
        /// Uses the same direction and HOME/MARK buttons as GoUntil but sends no speed.
        /// </summary>
        void releaseSWBtn_Click(object sender, EventArgs e)
        {
            bool dir = guFWRBtn.Checked;
            bool act = setMarkRBtn.Checked;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.ReleaseSW(act, dir);
        }

        /// <summary>
        /// A checked FW button passes true as the step-clock direction.
        /// </summary>
        void stepClockBtn_Click(object sender, EventArgs e)
        {
            bool dir = stckfwRBtn.Checked;
            if (!_chain.Initializated) return;
            xSpinFamilyDevice d = _chain[SelectedDevice];
            if (d != null)
                d.StepClock(dir);
        }

        /// <summary>
        /// Waits 30 ms, then reads BUSY and FLAG only for the side effects of the reads, discarding
        /// the values, and copies the chain's RESET state into the RESET button.
        /// </summary>
        void GetGPIOstatus()
        {
            Thread.Sleep(30);
            _ = _chain.BUSY;
            _ = _chain.FLAG;
            resetChkBox.Checked = _chain.RESET;
        }

        /// <summary>
        /// Each autorefresh box updates the in-memory setting, which SaveSettings persists on
        /// close, and the matching polling flag. Polling then runs only while some flag still
        /// requires it.
        /// </summary>
        void statusAutoRefreshChk_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.PollingSTATUS = statusAutoRefreshChk.Checked;
            _SysPolling.STATUSpolling = statusAutoRefreshChk.Checked;
            if (_SysPolling.isPollingNeeded)
                _SysPolling.StartPolling();
            else
                _SysPolling.StopPolling();
        }

        void absposAutoRefreshChk_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.PollingABS_POS = absposAutoRefreshChk.Checked;
            _SysPolling.ABS_POSpolling = absposAutoRefreshChk.Checked;
            if (_SysPolling.isPollingNeeded)
                _SysPolling.StartPolling();
            else
                _SysPolling.StopPolling();
        }

        void speedAutoRefreshChk_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.PollingSPEED = speedAutoRefreshChk.Checked;
            _SysPolling.SPEEDpolling = speedAutoRefreshChk.Checked;
            if (_SysPolling.isPollingNeeded)
                _SysPolling.StartPolling();
            else
                _SysPolling.StopPolling();
        }

        /// <summary>
        /// Marshals to the UI thread through UIThread before touching controls. Updates for other
        /// devices are dropped, and registers other than ABS_POS, MARK, SPEED and STATUS are
        /// ignored.
        /// </summary>
        void Device_RegisterUpdated(object sender, DevRegsEventArgs re)
        {
            this.UIThread(delegate
            {
                //Ignore event from non selected devices
                if (re.Device.ChainIndex != SelectedDevice) return;

                xSpinRegister reg = re.Register as xSpinRegister;
                switch (reg.Name)
                {
                    case "ABS_POS":
                        absposNum.Value = (decimal)reg[0].ToDouble();
                        break;
                    case "MARK":
                        markNum.Value = (decimal)reg[0].ToDouble();
                        break;
                    case "SPEED":
                        speedTxt.Text = reg[0].ToString("U");
                        break;
                    case "STATUS":
                        UpdateStatus(reg);
                        break;
                }
            });
        }

        /// <summary>
        /// Maps STATUS fields to the indicators. HiZ, SW_F, SW_EVN, STCK_MOD and the two
        /// command-error bits light the LED when they are 1; BUSY, UVLO and OCD light it when they
        /// are 0.
        /// </summary>
        void UpdateStatus(xSpinRegister reg)
        {
            HiZLed.Value = reg["HiZ"].ToDouble() == 1.0;
            BusyLed.Value = reg["BUSY"].ToDouble() == 0.0;
            SWStatusLed.Value = reg["SW_F"].ToDouble() == 1.0;
            SWEventLed.Value = reg["SW_EVN"].ToDouble() == 1.0;

            bool dir = reg["DIR"].ToDouble() == 1.0; //FW = true; BW = false;
            // MOT_STATUS 3 selects the run icon, 1 acceleration, 2 deceleration and anything else
            // stop, with DIR 1 choosing forward. For example, MOT_STATUS 2 with DIR 0 gives
            // MOT_BW_DEC, which is 6.
            switch ((int)reg["MOT_STATUS"].ToDouble())
            {
                case 3:
                    MotStatusIco.Value = dir ? MOT_FW_RUN : MOT_BW_RUN;
                    break;
                case 1:
                    MotStatusIco.Value = dir ? MOT_FW_ACC : MOT_BW_ACC;
                    break;
                case 2:
                    MotStatusIco.Value = dir ? MOT_FW_DEC : MOT_BW_DEC;
                    break;
                default:
                    MotStatusIco.Value = MOT_STOP;
                    break;
            }

            CmdErrorLed.Value = (reg["NOTPERF_CMD"].ToDouble() == 1.0) || (reg["WRONG_CMD"].ToDouble() == 1.0); 
            
            // TH_SD at 0 takes precedence and shows red; otherwise TH_WRN at 0 shows gold. With
            // neither, the LED is off and its colour returns to gold.
            if (reg["TH_SD"].ToDouble() == 0.0)
            {
                ThermalStatusLed.Value = true;
                ThermalStatusLed.LEDColor = Color.Red;
            }
            else if (reg["TH_WRN"].ToDouble() == 0.0)
            {
                ThermalStatusLed.Value = true;
                ThermalStatusLed.LEDColor = Color.Gold;
            }
            else
            {
                ThermalStatusLed.Value = false;
                ThermalStatusLed.LEDColor = Color.Gold;
            }

            UVLOLed.Value = reg["UVLO"].ToDouble() == 0.0;
            OCDLed.Value = reg["OCD"].ToDouble() == 0.0;
            StepModeLed.Value = reg["STCK_MOD"].ToDouble() == 1.0;
        }

        void CallSaveFormEvent(object sender, EventArgs e)
        {
            SaveAllSetup();
        }

        void CallLoadFormEvent(object sender, EventArgs e)
        {
            OpenAllSetup();
        }

        /// <summary>
        /// The dialog is created once and switched between save and load modes. After OK, chain
        /// polling is paused. For each selected device every non-reserved, writable register is
        /// requested and the queue is flushed with Send and Receive, so the device object holds
        /// fresh values before it is written to its path.
        /// </summary>
        void SaveAllSetup()
        {
            if (SaveLoadDiag == null)
                SaveLoadDiag = new SaveLoadAllDialog(SaveLoadAllDialog.SaveLoadFormType.SAVE, _chain);
            else
                SaveLoadDiag.SetDiagType(SaveLoadAllDialog.SaveLoadFormType.SAVE);
            if (SaveLoadDiag.ShowDialog() == DialogResult.OK)
            {
                _chain.StopPolling();
                for (int i = 0; i < SaveLoadDiag.devselected.Length; i++)
                {
                    if (SaveLoadDiag.devselected[i])
                    {
                        xSpinFamilyDevice d = _chain[i];
                        foreach (xSpinRegister reg in d.RegisterMap)
                        {
                            if ((!reg.Reserved) && (!reg.ReadOnly))
                                d.GetParam(reg.Address);
                        }
                        _chain.Send();
                        _chain.Receive();
                        try
                        {
                            d.SaveDeviceSetup(SaveLoadDiag.pathlist[i]);
                        }
                        catch (Exception ex)
                        {
                            DialogResult res = MessageBox.Show(ex.Message, string.Format("Device {0}: Error", i + 1),
                                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                            switch (res)
                            {
                                // OK moves on to the next device; Cancel restarts the polling and
                                // leaves at once, skipping the remaining devices.
                                case DialogResult.OK:
                                    break;
                                case DialogResult.Cancel:
                                    _chain.StartPolling();
                                    return;
                            }
                        }
                    }
                }
                _chain.StartPolling();
            }
        }

        /// <summary>
        /// Loads each selected device's file into its device object, then writes every
        /// non-reserved, writable register to the hardware and flushes with Send and Receive.
        /// Indexes in devselected and pathlist match chain indexes, and chain polling is paused
        /// throughout.
        /// </summary>
        void OpenAllSetup()
        {
            if (SaveLoadDiag == null)
                SaveLoadDiag = new SaveLoadAllDialog(SaveLoadAllDialog.SaveLoadFormType.LOAD, _chain);
            else
                SaveLoadDiag.SetDiagType(SaveLoadAllDialog.SaveLoadFormType.LOAD);
            if (SaveLoadDiag.ShowDialog() == DialogResult.OK)
            {
                _chain.StopPolling();

                for (int i = 0; i < SaveLoadDiag.devselected.Length; i++)
                {
                    if (SaveLoadDiag.devselected[i])
                    {
                        xSpinFamilyDevice d = _chain[i];
                        try
                        {
                            d.LoadDeviceSetup(SaveLoadDiag.pathlist[i]);
                        }
                        catch (Exception ex)
                        {
                            DialogResult res = MessageBox.Show(ex.Message, string.Format("Device {0}: Error", i + 1),
                                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                            switch (res)
                            {
                                case DialogResult.OK:
                                    // OK skips the register write for this device and moves on to
                                    // the next one.
                                    continue;
                                case DialogResult.Cancel:
                                    _chain.StartPolling();
                                    return;
                            }
                        }

                        foreach (xSpinRegister reg in d.RegisterMap)
                        {
                            if ((!reg.Reserved) && (!reg.ReadOnly))
                                d.SetParam(reg.Address, reg.Value);
                        }
                        _chain.Send();
                        _chain.Receive();
                    }
                }
                _chain.StartPolling();
            }
        }

        /// <summary>
        /// Saves only the selected device's setup to a file the user picks. It does nothing while
        /// the chain is not initialised, and the stream is closed even if saving throws.
        /// </summary>
        void SaveMainFormSetup()
        {
            Stream st;
            xSpinFamilyDevice dev;
            if (_chain.Initializated)
                dev = _chain[SelectedDevice];
            else return;

            if (MFsaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if ((st = MFsaveFileDialog.OpenFile()) != null)
                {
                    try
                    {
                        dev.SaveDeviceSetup(st);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Save configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        st.Close();
                        st.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Loads a file into the selected device object and writes its non-reserved, writable
        /// registers to the device only while the communication thread runs; otherwise only the
        /// object changes. Errors from opening or loading are shown, and the stream is closed in
        /// finally.
        /// </summary>
        void LoadMainFormSetup()
        {
            xSpinFamilyDevice dev;
            if (_chain.Initializated)
                dev = _chain[SelectedDevice];
            else return;

            if (MFopenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream st = null;
                try
                {
                    if ((st = MFopenFileDialog.OpenFile()) != null)
                    {
                        dev.LoadDeviceSetup(st);

                        if (_chain.CommunicationThreadEnabled)
                        {
                            foreach (xSpinRegister reg in dev.RegisterMap)
                            {
                                dev = _chain[SelectedDevice];
                                if ((!reg.Reserved) && (!reg.ReadOnly))
                                    dev.SetParam(reg.Address, reg.Value);
                            }
                        }

                        MessageBox.Show("Configuration loaded", string.Format("Device #{0} configuration updated.", SelectedDevice),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Open configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (st != null)
                    {
                        st.Close();
                        st.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the product web page through the shell and reports any failure in a message box.
        /// </summary>
        void webToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/dspin");
            }
            catch (Exception exApp)
            {
                MessageBox.Show(exApp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The help file is named relative to the current working directory; a missing file or
        /// missing handler shows up as the exception message.
        /// </summary>
        void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("dSPINEvalTool.chm");
            }
            catch (Exception exApp)
            {
                MessageBox.Show(exApp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
