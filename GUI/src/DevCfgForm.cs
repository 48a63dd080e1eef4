using System;
using System.IO;
using System.Windows.Forms;
using xSpinFamily;
using System.Globalization;
using LordaTia;
using LordaTia.SPI;
using GUI;

namespace GUI
{
    /// <summary>
    /// Device configuration form.
    /// </summary>
    public partial class DevCfgForm : Form
    {//DevCfgForm
        private class freq
        {//freq
            /// <summary>
            /// Divider table indexed by the PWM_INT field value, 0 to 7.
            /// </summary>
            private static readonly double[] PWM_INT_TABLE = { 512, 1024, 1536, 2048, 2560, 3072, 3584, 3584 };
            /// <summary>
            /// Multiplier table indexed by the PWM_DEC field value, 0 to 7.
            /// </summary>
            private static readonly double[] PWM_DEC_TABLE = { 0.625, 0.75, 0.875, 1, 1.25, 1.5, 1.75, 2 };
            public decimal oscfreq;
            public int pwm_int;
            public int pwm_dec;
            /// <summary>
            /// PWM frequency in Hz derived from the clock and the two field values.
            /// </summary>
            public decimal value;

            /// <summary>
            /// One selectable PWM frequency for a given clock and pair of field indices. Both
            /// indices must be 0 to 7 or the table lookups throw.
            /// </summary>
            public freq(decimal osc, int pwmi, int pwmd)
            {
                oscfreq = osc;
                pwm_int = pwmi;
                pwm_dec = pwmd;
                // value = osc * PWM_DEC_TABLE[pwmd] / PWM_INT_TABLE[pwmi]. For example, 16000000 *
                // 1 / 512 (pwmi 0, pwmd 3) gives 31250 Hz.
                value = (decimal)(double)((double)oscfreq * PWM_DEC_TABLE[pwm_dec] / PWM_INT_TABLE[pwm_int]);
            }

            public override string ToString()
            {//ToString
                // Invariant culture keeps the decimal point fixed whatever the user's regional
                // settings are.
                return ToString(CultureInfo.InvariantCulture);
            }//ToString

            public string ToString(IFormatProvider provider)
            {//ToString
                // Shown in kHz with up to three decimals. For example, 31250 Hz with PWM_INT 0 and
                // PWM_DEC 3 prints "31.25 kHz (PWM_INT = 0, PWM_DEC = 3)".
                string buf = (value / 1000).ToString(@"#0.###", provider) + " kHz (PWM_INT = " + pwm_int.ToString(provider) + ", PWM_DEC = " + pwm_dec.ToString(provider) + ")";
                return buf;
            }//ToString
        }//freq

        private xSpinFamilyChain _chain;
        private int _FormSelectedDev;
        private xSpinFamilyDevice _Device;
        /// <summary>
        /// One 64-entry table per selectable clock: 8 divider indices times 8 multiplier indices,
        /// sorted by frequency once built.
        /// </summary>
        private freq[] Freq8MHz = new freq[64];
        private freq[] Freq16MHz = new freq[64];
        private freq[] Freq24MHz = new freq[64];
        private freq[] Freq32MHz = new freq[64];
        /// <summary>
        /// While true, register change notifications and control change handlers do not push values
        /// back. This breaks the loop between a control update and the register write it would
        /// otherwise trigger. The flag starts true until the first refresh clears it.
        /// </summary>
        private bool _Freeze = true;


        /// <summary>
        /// New instance of the form
        /// </summary>
        /// <param name="c">Device chain object</param>
        /// <param name="selecteddev">Selected device ID</param>
        public DevCfgForm(xSpinFamilyChain c, int selecteddev)
        {//DevCfgForm
            InitializeComponent();

            // Entry a * 8 + b holds divider index a and multiplier index b. After the sort this
            // position no longer matches the pair, so lookups must compare the pwm_int and pwm_dec
            // fields.
            for (int a = 0; a < 8; a++)
            {
                for (int b = 0; b < 8; b++)
                {
                    Freq8MHz[a * 8 + b] = new freq(8000000, a, b);
                }
            }
            // Ascending order makes the frequency drop-down list read from lowest to highest.
            Array.Sort<freq>(Freq8MHz, (f1, f2) => f1.value.CompareTo(f2.value));

            for (int a = 0; a < 8; a++)
            {
                for (int b = 0; b < 8; b++)
                {
                    Freq16MHz[a * 8 + b] = new freq(16000000, a, b);
                }
            }
            Array.Sort<freq>(Freq16MHz, (f1, f2) => f1.value.CompareTo(f2.value));

            for (int a = 0; a < 8; a++)
            {
                for (int b = 0; b < 8; b++)
                {
                    Freq24MHz[a * 8 + b] = new freq(24000000, a, b);
                }
            }
            Array.Sort<freq>(Freq24MHz, (f1, f2) => f1.value.CompareTo(f2.value));

            for (int a = 0; a < 8; a++)
            {
                for (int b = 0; b < 8; b++)
                {
                    Freq32MHz[a * 8 + b] = new freq(32000000, a, b);
                }
            }
            Array.Sort<freq>(Freq32MHz, (f1, f2) => f1.value.CompareTo(f2.value));


            // The selected index is 0-based and is later used as a combo index and as a chain
            // index, so it must be below the chain's device count.
            _chain = c;
            _FormSelectedDev = selecteddev;

            // Item order must match the bit order of the ALARM_EN parameters. RefreshValues and
            // alarmChkListBox_ItemCheck map list index i to parameter i.
            alarmChkListBox.Items.Clear();
            alarmChkListBox.Items.AddRange(new object[] 
            {
                "Over-current detection",
                "Thermal shutdown",
                "Thermal warning",
                "Under voltage lock out",
                "Switch turn-on event (SW falling edge)",
                "Wrong or not performable command"
            });

            // These tabs and the stall threshold control are taken out of the form, so their
            // controls are never bound to registers in LinkParamControls.
            devCfgTabControl.TabPages.Remove(vmCurrControlTabPage);
            stallthNum.Visible = false;
            label25.Visible = false;
            devCfgTabControl.TabPages.Remove(gateDrivingTabPage);
        }//DevCfgForm

        /// <summary>
        /// The main event.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void DevCfgForm_Load(object sender, EventArgs e)
        {//DevCfgForm_Load
            // With no chain the form stays as the designer left it: no device is bound and the
            // buttons stay disabled.
            if (_chain != null)
            {
                // Chain and board events are hooked before anything else, so a later connect or
                // disconnect still updates this form.
                LinkChainEvents();
                if (_chain.Board.Initialized == true)
                {
                    // Editing buttons are enabled only while the communication thread runs. A
                    // thread start or stop later toggles them through the chain handlers.
                    if (_chain.CommunicationThreadEnabled) EnableButtons(true);
                    PopulateDeviceSelComboBox();
                    // Selecting the combo index in PopulateDeviceSelComboBox sets Device through
                    // its change handler, so a device is bound here before the registers are read.
                    GetValues();
                }
                else
                {
                    // With no initialized board, a local L6472 placeholder lets the controls bind
                    // and show its register values offline.
                    Device = new L6472(0, "Dummy");
                    foreach (TabPage currtab in devCfgTabControl.TabPages)
                    {//currtab
                        foreach (Control c in currtab.Controls)
                        {//c
                            ParameterNumericUpDown t = c as ParameterNumericUpDown;
                            if (t != null)
                            {
                                // Redraws every numeric control from its newly bound parameter on
                                // the visible tabs.
                                t.UpdateText();
                            }
                        }//c
                    }//currtab
                    EnableButtons(false);
                }
            }
        }//DevCfgForm_Load

        #region Figure properties
        /// <summary>
        /// Assigning a different device moves the register event subscriptions and the control
        /// bindings to it. Assigning the same instance does nothing, which avoids adding a second
        /// subscription.
        /// </summary>
        private xSpinFamilyDevice Device
        {//Device_Get
            get { return _Device; }
            set
            {//Device_Set
                if (value != _Device)
                {//if
                    // Detach from the old device before replacing it, or its register events would
                    // keep refreshing this form. A null old device is ignored.
                    UnLinkDeviceEvents(_Device);
                    _Device = value;
                    ChangedDevice();
                }//if
            }//Device_Set
        }//Device_Get
        #endregion

        /// <summary>
        /// Populates the device selection combo box with
        /// all the available devices.
        /// </summary>
        private void PopulateDeviceSelComboBox()
        {//PopulateDeviceSelComboBox
            devToolStripComboBox.Items.Clear();
            for (int c = 0; c < _chain.DevCount; c++)
            {
                // Labels are 1-based (1..DevCount) while the combo index stays 0-based, matching
                // the chain index.
                devToolStripComboBox.Items.Add(c + 1);
            }
            if (devToolStripComboBox.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which assigns Device. An index of
                // DevCount or more would throw here.
                devToolStripComboBox.SelectedIndex = _FormSelectedDev;
            }
        }//PopulateDeviceSelComboBox

        /// <summary>
        /// Routines executed when the object device changed
        /// </summary>
        private void ChangedDevice()
        {//ChangedDevice
            // Order matters: subscribe first, then bind the controls, then push every register
            // into the non-bound controls.
            LinkDeviceEvents(_Device);
            LinkParamControls(_Device);
            RefreshValues(_Device);
        }//ChangedDevice

        /// <summary>
        /// Bond the numeric controls of the GUI to the device parameters
        /// registers.
        /// </summary>
        /// <param name="d">The device to which link the controls</param>
        private void LinkParamControls(xSpinFamilyDevice d)
        {//LinkParamControls
            accNum.Parameter = d["ACC"]["ACC"];
            decNum.Parameter = d["DEC"]["DEC"];
            minspdNum.Parameter = d["MIN_SPEED"]["MIN_SPEED"];
            maxspdNum.Parameter = d["MAX_SPEED"]["MAX_SPEED"];
            fsspdNum.Parameter = d["FS_SPD"]["FS_SPD"];
            tvalAccNum.Parameter = d["TVAL_ACC"]["TVAL_ACC"];
            tvalDecNum.Parameter = d["TVAL_DEC"]["TVAL_DEC"];
            tvalRunNum.Parameter = d["TVAL_RUN"]["TVAL_RUN"];
            tvalHoldNum.Parameter = d["TVAL_HOLD"]["TVAL_HOLD"];
            tonminNum.Parameter = d["TON_MIN"]["TON_MIN"];
            toffminNum.Parameter = d["TOFF_MIN"]["TOFF_MIN"];
            tofffastNum.Parameter = d["T_FAST"]["TOFF_FAST"];
            faststepNum.Parameter = d["T_FAST"]["FAST_STEP"];
            exttqCheckBox.Parameter = d["CONFIG"]["EN_TQREG"];
            predenCheckBox.Parameter = d["CONFIG"]["PRED_EN"];
            tswNum.Parameter = d["CONFIG"]["TSW"];
            stepmodeComboBox.Parameter = d["STEP_MODE"]["STEP_MODE"];
            // A STEP_MODE value above 4 is clamped to 4 right after the combo box is bound.
            if (d["STEP_MODE"]["STEP_MODE"].Value > 4)
            {
                d["STEP_MODE"]["STEP_MODE"].Value = 4;
            }
            ocdthNum.Parameter = d["OCD_TH"]["OCD_TH"];
            ocdsdCheckBox.Parameter = d["CONFIG"]["OC_SD"];
            powsrComboBox.Parameter = d["CONFIG"]["POW_SR"];
            switchCheckBox.Parameter = d["CONFIG"]["SW_MODE"];
        }//LinkParamControls


        #region Link and Unlink device events

        /// <summary>
        /// Bond the function that links change events for all the devices
        /// of the chain.
        /// </summary>
        private void LinkDeviceEvents()
        {//LinkDeviceEvents
            for (int c = 0; c < _chain.DevCount; c++)
            {
                xSpinFamilyDevice d = _chain[c];
                LinkDeviceEvents(d);
            }
        }//LinkDeviceEvents

        /// <summary>
        /// Bond the function that link change events for the specified device
        /// </summary>
        /// <param name="d">Target device</param>
        private void LinkDeviceEvents(xSpinFamilyDevice d)
        {//LinkDeviceEvents
            // A null device is skipped, so callers need not check.
            if (d == null) return;
            d.RegisterUpdated +=
                new DeviceRegisterEventHandler(Device_RegisterUpdated);
            d.RegisterValueChange +=
                new DeviceRegisterEventHandler(Device_RegisterValueChange);
        }//LinkDeviceEvents


        /// <summary>
        /// Unlinks the change events for all the devices
        /// </summary>
        private void UnLinkDeviceEvents()
        {//UnLinkDeviceEvents
            for (int c = 0; c < _chain.DevCount; c++)
            {
                xSpinFamilyDevice d = _chain[c];

                UnLinkDeviceEvents(d);
            }
        }//UnLinkDeviceEvents

        /// <summary>
        /// Unlinks the change events for the specified device 
        /// </summary>
        /// <param name="d">Target device</param>
        private void UnLinkDeviceEvents(xSpinFamilyDevice d)
        {//UnLinkDeviceEvents
            // A null device is skipped. Removing a handler that was never added is a no-op for
            // .NET events.
            if (d == null) return;
            d.RegisterUpdated -=
                new DeviceRegisterEventHandler(Device_RegisterUpdated);
            d.RegisterValueChange -=
                new DeviceRegisterEventHandler(Device_RegisterValueChange);
        }//UnLinkDeviceEvents

        /// <summary>
        /// Bond the change events for the chain
        /// </summary>
        private void LinkChainEvents()
        {//LinkChainEvents
            _chain.Board.BoardInitOK +=
                new EventHandler(Board_Connection);
            _chain.Board.BoardDisconnection +=
                new EventHandler(Board_Disconnection);
            // A board reset is handled the same way as a disconnection.
            _chain.Board.BoardReset +=
                new EventHandler(Board_Disconnection);
            _chain.ChainClearing +=
                new EventHandler(Chain_ChainClearing);
            _chain.CommunicationThreadStarted +=
                new EventHandler(Chain_CommunicationThreadStarted);
            _chain.CommunicationThreadStopped +=
                new EventHandler(Chain_CommunicationThreadStopped);
        }//LinkChainEvents

        /// <summary>
        /// Unlink the change events for the chain.
        /// </summary>
        private void UnLinkChainEvents()
        {//UnLinkChainEvents
            // Must remove exactly the handlers added in LinkChainEvents. Otherwise the chain keeps
            // this closed form alive and keeps calling into it.
            _chain.Board.BoardInitOK -=
                new EventHandler(Board_Connection);
            _chain.Board.BoardDisconnection -=
                new EventHandler(Board_Disconnection);
            _chain.Board.BoardReset -=
                new EventHandler(Board_Disconnection);
            _chain.ChainClearing -=
                new EventHandler(Chain_ChainClearing);
            _chain.CommunicationThreadStarted -=
                new EventHandler(Chain_CommunicationThreadStarted);
            _chain.CommunicationThreadStopped -=
                new EventHandler(Chain_CommunicationThreadStopped);
        }//UnLinkChainEvents
        #endregion

        /// <summary>
        /// Enable or disable the read and write buttons
        /// </summary>
        /// <param name="en">Enabled status</param>
        private void EnableButtons(bool en)
        {//EnableButtons
            // The device selector and OK are grouped with the link buttons, so no device switch or
            // write is possible while the link is down.
            devToolStripComboBox.Enabled = en;
            writeToolStripButton.Enabled = en;
            refreshToolStripButton.Enabled = en;
            defaultToolStripButton.Enabled = en;
            okBtn.Enabled = en;
        }//EnableButtons

        /// <summary>
        /// Enables or disable the controls of the form
        /// </summary>
        /// <param name="en">Enabled status</param>
        private void EnableControls(bool en)
        {//EnableControls
            // Only direct children of each tab page are touched. Controls inside group boxes or
            // panels follow their container's Enabled state.
            foreach (TabPage currtab in devCfgTabControl.TabPages)
            {
                foreach (Control c in currtab.Controls)
                {
                    c.Enabled = en;
                }
            }
        }//EnableControls


        /// <summary>
        /// Updates the frequency combobox according to the
        /// selected clock source frequency.
        /// </summary>
        private void RefreshFreqList()
        {//RefreshFreqList
            // With no clock frequency selected the list is left as it is.
            if (clockfreqComboBox.SelectedItem == null) return;
            // Suppresses the PWM handler while the list is rebuilt, because clearing and re-adding
            // items changes the selection. A freeze held by the caller is kept.
            bool freeze = _Freeze;
            _Freeze = true;
            string selfreqstr = clockfreqComboBox.SelectedItem.ToString();
            pwmfreqComboBox.Items.Clear();

            // Strings must match the clockfreqComboBox items exactly. Any other text leaves the
            // list empty.
            switch (selfreqstr)
            {
                case "8 MHz":
                    pwmfreqComboBox.Items.AddRange(Freq8MHz);
                    break;
                case "16 MHz":
                    pwmfreqComboBox.Items.AddRange(Freq16MHz);
                    break;
                case "24 MHz":
                    pwmfreqComboBox.Items.AddRange(Freq24MHz);
                    break;
                case "32 MHz":
                    pwmfreqComboBox.Items.AddRange(Freq32MHz);
                    break;
                default: break;
            }

            // Re-selects the entry that matches the current divider and multiplier, so the shown
            // frequency follows the new clock without changing the register fields.
            int pwm_int = pwmintComboBox.SelectedIndex;
            int pwm_dec = pwmmultComboBox.SelectedIndex;

            foreach (freq f in pwmfreqComboBox.Items)
            {
                if ((f.pwm_dec == pwm_dec) && (f.pwm_int == pwm_int))
                {
                    pwmfreqComboBox.SelectedItem = f;
                }
            }
            _Freeze = freeze;
        }//RefreshFreqList



        #region Button raised events

        /// <summary>
        /// Routine executed at the combobox change event.
        /// Change the selected device.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void devToolStripComboBox_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {//devToolStripComboBox_SelectedIndexChanged
            // The combo index equals the chain index. Labels are 1-based, indices are not.
            _FormSelectedDev = devToolStripComboBox.SelectedIndex;
            Device = _chain[_FormSelectedDev];
        }//devToolStripComboBox_SelectedIndexChanged

        /// <summary>
        /// The form closing event.
        /// Unlinks the events.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void DevCfgForm_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {//DevCfgForm_FormClosing
            // Unhooks from every device in the chain, not just the shown one, then from the chain
            // itself. With no chain nothing was hooked.
            if (_chain == null) return;
            UnLinkDeviceEvents();
            UnLinkChainEvents();
        }//DevCfgForm_FormClosing


        /// <summary>
        /// Executed when a numeric controll is clicked
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void NumControl_Click(object sender, EventArgs e)
        {//if
            if (sender != null)
            {
                ParameterNumericUpDown currnud = (ParameterNumericUpDown)sender;
                // Selects the whole text on click, so typing replaces the value.
                currnud.Select(0, currnud.Text.Length);
            }
        }//if



        /// <summary>
        /// The BEMFCompensation button click event.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void callBEMFConfBtn_Click(object sender, EventArgs e)
        {//callBEMFConfBtn_Click
            // Raised to the application. This form does nothing else on the click.
            if (BEMFButtonClick != null)
                BEMFButtonClick(this, EventArgs.Empty);
        }//callBEMFConfBtn_Click
        #endregion


        #region Events raised by the class objects

        #region SPIChain object events

        /// <summary>
        /// Routine executed at the communication thread stop.
        /// Enables the control buttons if the board is connected, 
        /// otherwise disables them.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void Chain_CommunicationThreadStopped(
            object sender, 
            EventArgs e)
        {//Chain_CommunicationThreadStopped
            // Reads the chain's actual state rather than assuming the thread is stopped.
            EnableButtons(_chain.CommunicationThreadEnabled);
        }//Chain_CommunicationThreadStopped

        /// <summary>
        /// Routine executed at the communication thread start.
        /// Enables the control buttons if the board is connected, 
        /// otherwise disables them.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void Chain_CommunicationThreadStarted(
            object sender, 
            EventArgs e)
        {//Chain_CommunicationThreadStarted
            EnableButtons(_chain.CommunicationThreadEnabled);
        }//Chain_CommunicationThreadStarted

        /// <summary>
        /// Routine executed at the device chain clearing.
        /// Removes the devices-dependent events.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void Chain_ChainClearing(
            object sender, 
            EventArgs e)
        {//Chain_ChainClearing
            // Only the current device is unhooked before the chain drops its devices. The selector
            // is emptied so it can no longer index a removed device.
            UnLinkDeviceEvents(_Device);
            devToolStripComboBox.Items.Clear();
        }//Chain_ChainClearing
        #endregion

        #region SPIBoard events

        /// <summary>
        /// Executed at the board connection.
        /// Enables the buttons and populates the devices combobox.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void Board_Connection(object sender, EventArgs e)
        {
            EnableButtons(true);
            PopulateDeviceSelComboBox();
            // Re-binds to the remembered index. It must still be valid for the newly reported
            // chain.
            Device = _chain[_FormSelectedDev];
        }

        /// <summary>
        /// Executed at the board disconnection.
        /// Disables the buttons and selects the 'dummy' device
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void Board_Disconnection(object sender, EventArgs e)
        {//Board_Disconnection
            EnableButtons(false);
            // Index reset to 0, so a later connection starts on the first device.
            _FormSelectedDev = 0;
            // A fresh placeholder each time. The setter sees a new instance, so it rebinds and
            // unhooks the real device.
            Device = new L6472(0, "Dummy");
        }//Board_Disconnection
        #endregion


        #endregion


        #region Error handling

        /// <summary>
        /// Diplays an error dialog
        /// </summary>
        /// <param name="err">Error code</param>
        private void CallErrorDialog(int err)
        {//CallErrorDialog
            // The board is disconnected before the message box is shown, which raises the
            // disconnection handlers and switches to the placeholder device.
            _chain.Board.DisconnectBoard();
            // Error code shown as eight hex digits. For example, 255 is shown as "0x000000FF"
            // followed by its message.
            string msg = "0x" + err.ToString("X8") + " " + BELVITORErrorCodes.ErrorMsg(err);
            MessageBox.Show(
                "Communication error." + System.Environment.NewLine + msg,
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }//CallErrorDialog
        #endregion


        #region Device and register events
        /// <summary>
        /// Executed at the device register change.
        /// Updates the displayed value of the concerning register.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="re">Event arguments</param>
        private void Device_RegisterUpdated(
            object sender, 
            DevRegsEventArgs re)
        {//Device_RegisterUpdated
            // Events from other devices in the chain are ignored. All devices are subscribed.
            if (re.Device == Device)
            {//
                // The control update runs inside the UIThread callback rather than directly in the
                // event handler.
                this.UIThread(() =>
                        {
                            RefreshValues((xSpinRegister)re.Register);
                        });
            }//
        }//Device_RegisterUpdated

        /// <summary>
        /// Executed at the local device register change.
        /// Handles the change on the own register.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="re">Event arguments</param>
        private void Device_RegisterValueChange(
            object sender,
            DevRegsEventArgs re)
        {//Device_RegisterValueChange
            if (re.Device == Device)
            {//
                this.UIThread(() =>
                        {//callback
                            // Skipped while _Freeze is set. The change came from this form's own
                            // handler, and refreshing would re-raise the control events
                            // mid-update.
                            if (_Freeze == false) RefreshValues((xSpinRegister)re.Register);
                        });//callback
            }//
        }//Device_RegisterValueChange
        #endregion

        #region Values getting and setting from and to the device registers

        /// <summary>
        /// Gets from the device the correct values of the parameters 
        /// that can be edited with this configuration form.
        /// </summary>
        /// <param name="toDefault">specifies if the values must be set 
        /// to the default ones or not.</param>
        private void GetValues(bool toDefault)
        {//GetValues
            // Defaults are applied only to the local register copies. Nothing reaches the device
            // until SetValues is called.
            if (toDefault)
            {
                foreach (xSpinRegister rcurr in _Device.RegisterMap)
                {//rcurr
                    if (rcurr.ConfigurationRegister)
                    {
                        rcurr.Value = rcurr.Default;
                    }
                }//rcurr
            }
            else
            {//default
                // Reading needs the communication thread. Without it the displayed values stay as
                // they are.
                if (_chain.CommunicationThreadEnabled)
                {//thread enabled
                    foreach (xSpinRegister rcurr in _Device.RegisterMap)
                    {//rcurr
                        if (rcurr.ConfigurationRegister)
                        {
                            // GetParam is only requested here. The controls update when the device
                            // raises RegisterUpdated.
                            ReadReg(rcurr);
                        }
                    }//rcurr
                }//thread enabled
            }//default
        }//GetValues

        /// <summary>
        /// Gets from the device the correct values of the parameters 
        /// that can be edited with this configuration form.
        /// It stores the values as the actual device parameter values.
        /// </summary>
        private void GetValues()
        {//GetValues
            GetValues(false);
        }//GetValues

        /// <summary>
        /// Writes to the device the correct values of the parameters 
        /// that can be edited with this configuration form.
        /// </summary>
        /// <param name="toDefault">specifies if the device parameters 
        /// must be set to the default values.</param>
        private void SetValues(bool toDefault)
        {//SetValues
            // Both branches need the communication thread. Without it nothing is written and no
            // error is shown.
            if (toDefault & _chain.CommunicationThreadEnabled)
            {//to default
                foreach (xSpinRegister r in _Device.RegisterMap)
                {//foreach
                    // Writes each register's reset value directly, leaving the local values
                    // untouched.
                    if (r.ConfigurationRegister) DefaultReg(r);
                }//foreach
            }//to default
            else if (_chain.CommunicationThreadEnabled)
            {//set value
                foreach (xSpinRegister r in _Device.RegisterMap)
                {//foreach
                    // Only configuration registers are written. Status and other registers are
                    // never sent by this form.
                    if (r.ConfigurationRegister) WriteReg(r);
                }//foreach
            }//set value
        }//SetValues

        /// <summary>
        /// Writes to the device the correct values of the parameters 
        /// that can be edited with this configuration form.
        /// It uses the actual values stored.
        /// </summary>
        private void SetValues()
        {//SetValues
            SetValues(false);
        }//SetValues

        /// <summary>
        /// Writes the value of the device parameter to device register
        /// </summary>
        /// <param name="reg">The register to be written</param>
        private void WriteReg(xSpinRegister reg)
        {//WriteReg
            // Read-only and reserved registers are skipped. Writing them is never attempted.
            if (_chain.Board.Initialized & !reg.ReadOnly & !reg.Reserved)
            {
                _Device.SetParam(reg.Address, reg.Value);
            }
        }//WriteReg

        /// <summary>
        /// Writes the reset value of the device parameter to device register
        /// </summary>
        /// <param name="reg">The register to be written</param>
        private void DefaultReg(xSpinRegister reg)
        {//DefaultReg
            // Same skip rule as WriteReg, applied to the default value.
            if (_chain.Board.Initialized && !reg.ReadOnly && !reg.Reserved)
            {//if
                _Device.SetParam(reg.Address, reg.Default);
            }//if
        }//DefaultReg

        /// <summary>
        /// Reads the value of the device register that stores the 
        /// specified device parameter
        /// </summary>
        /// <param name="reg">The register to be read</param>
        private void ReadReg(xSpinRegister reg)
        {//ReadReg
            // Read-only registers are still read. Only reserved ones are skipped.
            if (_chain.Board.Initialized & !reg.Reserved)
            {
                _Device.GetParam(reg.Address);
            }
        }//ReadReg

        /// <summary>
        /// Updates the controls values
        /// </summary>
        /// <param name="d">Target device</param>
        private void RefreshValues(xSpinFamilyDevice d)
        {//RefreshValues
            // Runs every register through the per-register refresh. Only STEP_MODE, ALARM_EN and
            // CONFIG drive controls here; the others are bound controls that track their
            // parameters.
            foreach (xSpinRegister reg in d.RegisterMap)
            {//foreach
                RefreshValues(reg);
            }//foreach
        }//RefreshValues

        /// <summary>
        /// Updates the controls values that represents the value stored in 
        /// the specified device register.
        /// </summary>
        /// <param name="reg">The register to be read</param>
        private void RefreshValues(xSpinRegister reg)
        {
            // Control changes made below must not be written back as user edits.
            _Freeze = true;
            switch (reg.Name)
            {//switch
                case "STEP_MODE":
                    // The combo index equals SYNC_MODE, 0 to 7. When sync is disabled, the
                    // trailing "Disabled" item is selected instead.
                    if (reg["SYNC_EN"].Value > 0)
                        syncmodeComboBox.SelectedIndex = reg["SYNC_MODE"].Value;
                    else syncmodeComboBox.SelectedItem = "Disabled";
                    break;
                case "ALARM_EN":
                    // Parameter i of ALARM_EN drives list item i. The register must not have more
                    // parameters than the six list items.
                    for (int a = reg.RegParamList.Length - 1; a >= 0; a--)
                        alarmChkListBox.SetItemChecked(a, (reg[a].Value > 0));
                    break;
                case "CONFIG":
                    // OSC_CLK_SEL codes: 0 to 3 mean internal 16 MHz with no clock output; 8 to 11
                    // mean internal with output at 2, 4, 8 and 16 MHz; 4 to 7 mean crystal at 8,
                    // 24... see cases; 12 to 15 mean direct clock. Code c + 8 for c in 4 to 7 is
                    // the direct-clock form of the same frequency. An unlisted code leaves the
                    // controls unchanged.
                    switch (reg["OSC_CLK_SEL"].Value)
                    {//osccfg
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            intoscRadioBtn.Checked = true;
                            extoscRadioBtn.Checked = false;
                            extsourcePnl.Enabled = false;
                            clockfreqComboBox.Enabled = false;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = true;
                            oscoutfreqComboBox.SelectedItem = "None";
                            break;
                        case 8:
                            intoscRadioBtn.Checked = true;
                            extoscRadioBtn.Checked = false;
                            extsourcePnl.Enabled = false;
                            clockfreqComboBox.Enabled = false;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = true;
                            oscoutfreqComboBox.SelectedItem = "2 MHz";
                            break;
                        case 9:
                            intoscRadioBtn.Checked = true;
                            extoscRadioBtn.Checked = false;
                            extsourcePnl.Enabled = false;
                            clockfreqComboBox.Enabled = false;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = true;
                            oscoutfreqComboBox.SelectedItem = "4 MHz";
                            break;
                        case 10:
                            intoscRadioBtn.Checked = true;
                            extoscRadioBtn.Checked = false;
                            extsourcePnl.Enabled = false;
                            clockfreqComboBox.Enabled = false;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = true;
                            oscoutfreqComboBox.SelectedItem = "8 MHz";
                            break;
                        case 11:
                            intoscRadioBtn.Checked = true;
                            extoscRadioBtn.Checked = false;
                            extsourcePnl.Enabled = false;
                            clockfreqComboBox.Enabled = false;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = true;
                            oscoutfreqComboBox.SelectedItem = "16 MHz";
                            break;
                        case 4:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = true;
                            directclksourceRadioBtn.Checked = false;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "8 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 5:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = true;
                            directclksourceRadioBtn.Checked = false;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 6:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = true;
                            directclksourceRadioBtn.Checked = false;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "24 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 7:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = true;
                            directclksourceRadioBtn.Checked = false;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "32 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 12:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = false;
                            directclksourceRadioBtn.Checked = true;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "8 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 13:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = false;
                            directclksourceRadioBtn.Checked = true;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "16 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 14:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = false;
                            directclksourceRadioBtn.Checked = true;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "24 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                        case 15:
                            intoscRadioBtn.Checked = false;
                            extoscRadioBtn.Checked = true;
                            extsourcePnl.Enabled = true;
                            xtalclksourceRadioBtn.Checked = false;
                            directclksourceRadioBtn.Checked = true;
                            clockfreqComboBox.Enabled = true;
                            clockfreqComboBox.SelectedItem = "32 MHz";
                            oscoutfreqComboBox.Enabled = false;
                            break;
                    }//osccfg
                    break;
            }//switch
            _Freeze = false;
        }
        #endregion

        #region events

        /// <summary>
        /// Executed when the user changes the minimum speed control
        /// with the 'dtcomp' checkbox in the VM control tab page
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void dtcompCheckBox_CheckedChanged(
            object sender,
            EventArgs e)
        {//dtcompCheckBox_CheckedChanged
            // Low speed optimization and minimum speed are edited exclusively: only one of the two
            // controls is enabled.
            bool dte = dtcompCheckBox.Checked;
            minspdNum.Enabled = !dte;
            dtspeedNum.Enabled = dte;
        }//dtcompCheckBox_CheckedChanged


        /// <summary>
        /// The synchronization out mode combobox
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Parameters</param>
        private void syncmodeComboBox_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {//syncmode_SelectedIndexChanged
            if (_Freeze == false)
            {//if
                // Any item other than "Disabled" enables sync with SYNC_MODE equal to its index,
                // so item order must follow the register encoding.
                if ((string)syncmodeComboBox.SelectedItem != "Disabled")
                {
                    _Freeze = true;
                    // SYNC_EN is set before SYNC_MODE.
                    Device["STEP_MODE"]["SYNC_EN"].Value = 1;
                    Device["STEP_MODE"]["SYNC_MODE"].Value = syncmodeComboBox.SelectedIndex;
                    _Freeze = false;
                } 
                else
                {
                    _Freeze = true;
                    // SYNC_MODE is kept as it is when sync is disabled. Only the enable bit is
                    // cleared.
                    Device["STEP_MODE"]["SYNC_EN"].Value = 0;
                    _Freeze = false;
                }
                
            }//if
        }//syncmode_SelectedIndexChanged

        /// <summary>
        /// Executed when an alarm is enabled or disabled
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void alarmChkListBox_ItemCheck(
            object sender,
            ItemCheckEventArgs e)
        {//alarmChkListBox_ItemCheck
            if (_Freeze == false)
            {
                _Freeze = true;
                // ItemCheck fires before the check state changes, so the new state is taken from
                // e.NewValue, not from the list.
                int reg_val =
                    e.NewValue == CheckState.Checked ? 1 : 0;
                // List index is the ALARM_EN parameter index.
                Device["ALARM_EN"][e.Index].Value = reg_val;
                _Freeze = false;
            }
        }//alarmChkListBox_ItemCheck

        /// <summary>
        /// Executed when the direct input button is checked or unchecked
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void directclksourceRadioBtn_CheckedChanged(
            object sender,
            EventArgs e)
        {//directclksourceRadioBtn_CheckedChanged
            if (_Freeze == false)
            {
                RefreshClockSettings();
            }
        }//directclksourceRadioBtn_CheckedChanged

        /// <summary>
        /// Executed when the output clock frequency is changed
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void oscoutfreqComboBox_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {//oscoutfreqComboBox_SelectedIndexChanged
            if (_Freeze == false)
            {
                RefreshClockSettings();
            }
        }//oscoutfreqComboBox_SelectedIndexChanged

        /// <summary>
        /// Executed when the external oscillator radio button is checked
        /// or unchecked.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void extoscRadioBtn_CheckedChanged(
            object sender,
            EventArgs e)
        {//extoscRadioBtn_CheckedChanged
            // The external panel and clock frequency are enabled even while frozen, so the control
            // state always follows the radio buttons.
            if (extoscRadioBtn.Checked)
            {
                extsourcePnl.Enabled = true;
                clockfreqComboBox.Enabled = true;
            }
            else
            {
                extsourcePnl.Enabled = false;
                clockfreqComboBox.Enabled = false;
            }
            if (_Freeze == false)
            {
                RefreshClockSettings();
            }
        }//extoscRadioBtn_CheckedChanged

        /// <summary>
        /// Executed when the internal oscillator radio button is checked
        /// or unchecked.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void intoscRadioBtn_CheckedChanged(
            object sender,
            EventArgs e)
        {//intoscRadioBtn_CheckedChanged
            if (intoscRadioBtn.Checked)
            {
                oscoutfreqComboBox.Enabled = true;
                // Index 2 is "16 MHz", the internal oscillator frequency. This also rebuilds the
                // PWM list for 16 MHz.
                clockfreqComboBox.SelectedIndex = 2;
            }
            else
            {
                oscoutfreqComboBox.Enabled = false;
            }
            if (_Freeze == false)
            {
                RefreshClockSettings();
            }
        }//intoscRadioBtn_CheckedChanged

        /// <summary>
        /// Executed when the external frequency value is changed
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void clockfreqComboBox_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {//clockfreqComboBox_SelectedIndexChanged
            // The PWM list is rebuilt for every clock change, including the ones made by
            // RefreshValues while frozen.
            RefreshFreqList();
            if (_Freeze == false)
            {
                RefreshClockSettings();
            }
        }//clockfreqComboBox_SelectedIndexChanged
        #endregion

        /// <summary>
        /// Writes the oscillator configuration selected in the clock
        /// settings to the device.
        /// </summary>
        private void RefreshClockSettings()
        {//RefreshClockSettings
            // Rebuilds OSC_CLK_SEL from the controls. This is the inverse of the CONFIG decoding
            // in RefreshValues.
            int osc_cfg = 0;

            if (intoscRadioBtn.Checked)
            {//int osc
                int selval = oscoutfreqComboBox.SelectedIndex;
                // Output item indices 0 to 3 (16, 8, 4 and 2 MHz) map to codes 11 down to 8.
                // "None" (index 4) or no selection maps to 0.
                switch (selval)
                {//switch
                    case 3:
                        osc_cfg = 8;
                        break;
                    case 2:
                        osc_cfg = 9;
                        break;
                    case 1:
                        osc_cfg = 10;
                        break;
                    case 0:
                        osc_cfg = 11;
                        break;
                    default:
                        osc_cfg = 0;
                        break;
                }//switch
            }//int osc
            else
            {//ext osc
                int selval = clockfreqComboBox.SelectedIndex;
                // Clock items 32, 24, 16 and 8 MHz (indices 0 to 3) map to codes 7 down to 4. No
                // selection also falls to 7, which is 32 MHz.
                switch (selval)
                {//switch
                    case 3:
                        osc_cfg = 4;
                        break;
                    case 2:
                        osc_cfg = 5;
                        break;
                    case 1:
                        osc_cfg = 6;
                        break;
                    default:
                        osc_cfg = 7;
                        break;
                }//switch
                if (directclksourceRadioBtn.Checked)
                {
                    // A direct clock uses the same frequency code plus 8. For example, 8 MHz
                    // crystal 4 becomes direct 12.
                    osc_cfg += 8;
                }
            }//ext osc
            // Frozen so the resulting CONFIG change notification does not redraw the clock
            // controls that are being edited.
            _Freeze = true;
            Device["CONFIG"]["OSC_CLK_SEL"].Value = osc_cfg;
            _Freeze = false;
        }//RefreshClockSettings

        #region Advanced buttons events
        /// <summary>
        /// Executed when the user select an item in the pwm frequency combobox.
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void pwmfreqComboBox_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {//pwmfreqComboBox_SelectedIndexChanged
            freq targetfreq = (freq)pwmfreqComboBox.SelectedItem;
            // Null while the list is cleared or empty. Nothing is written then.
            if (targetfreq == null) return;

            if (_Freeze == false)
            {
                _Freeze = true;
                // PWM_DEC is written before PWM_INT. Both come from the same table entry, so the
                // pair always forms a listed frequency.
                Device["CONFIG"]["F_PWM_DEC"].Value = targetfreq.pwm_dec;
                Device["CONFIG"]["F_PWM_INT"].Value = targetfreq.pwm_int;
                _Freeze = false;
            }
        }//pwmfreqComboBox_SelectedIndexChanged

        /// <summary>
        /// Executed when one of the PWM dividers is changed
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void pwmint_multComboBox_SelectedIndexChanged(
            object sender, 
            EventArgs e)
        {//pwmint_multComboBox_SelectedIndexChanged
            // The list is empty until a clock frequency has been selected. The divider combos are
            // not matched against it until then.
            if (pwmfreqComboBox.Items.Count == 0) return;
            int pwm_int = pwmintComboBox.SelectedIndex;
            int pwm_dec = pwmmultComboBox.SelectedIndex;

            // Frozen so selecting the matching entry does not write the same field values back.
            _Freeze = true;
            foreach (freq f in pwmfreqComboBox.Items)
            {
                // There is at most one match, since the 64 entries are unique pairs.
                if ((f.pwm_dec == pwm_dec) && (f.pwm_int == pwm_int))
                {
                    pwmfreqComboBox.SelectedItem = f;
                }
            }
            _Freeze = false;
        }//pwmint_multComboBox_SelectedIndexChanged
        #endregion

        #region UI control buttons

        /// <summary>
        /// The OK button click event.
        /// Writes all the changes and closes the form
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void okBtn_Click(object sender, EventArgs e)
        {//okBtn_Click
            // The write runs only while the communication thread is up. The form closes either
            // way.
            SetValues();
            Close();
        }//okBtn_Click

        /// <summary>
        /// The Cancel button click event.
        /// Closes the form
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void cancBtn_Click(object sender, EventArgs e)
        {//cancBtn_Click
            Close();
        }//cancBtn_Click

        #region ToolbarButton events

        /// <summary>
        /// The write toolbar button click event
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void writeToolStripButton_Click(
            object sender, 
            EventArgs e)
        {//writeToolStripButton_Click
            SetValues();
        }//writeToolStripButton_Click

        /// <summary>
        /// The read toolbar button click event
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void refreshToolStripButton_Click(
            object sender,
            EventArgs e)
        {//refreshToolStripButton_Click
            // Values arrive later through RegisterUpdated, not when this call returns.
            GetValues();
        }//refreshToolStripButton_Click

        /// <summary>
        /// The default button click event
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void defaultToolStripButton_Click(
            object sender,
            EventArgs e)
        {//defaultToolStripButton_Click
            // Only the local copies are reset to defaults. The device keeps its settings until
            // Write or OK.
            GetValues(true);
        }//defaultToolStripButton_Click

        /// <summary>
        /// The save toolbar button click event
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void saveToolStripButton_Click(
            object sender,
            EventArgs e)
        {//saveToolStripButton_Click
            SaveDevCfgFormSetup();
        }//saveToolStripButton_Click

        /// <summary>
        /// The open toolbar button click event
        /// </summary>
        /// <param name="sender">Object that throws the event</param>
        /// <param name="e">Arguments</param>
        private void openToolStripButton_Click(
            object sender,
            EventArgs e)
        {//openToolStripButton_Click
            LoadDevCfgFormSetup();
        }//openToolStripButton_Click

        #endregion
        #endregion

        #region Application events

        /// <summary>
        /// The BEMF compensation button click event.
        /// </summary>
        public event EventHandler BEMFButtonClick;

        #endregion

        #region Settings saving and loading

        /// <summary>
        /// Calls the saving form setup dialog
        /// </summary>
        private void SaveDevCfgFormSetup()
        {//SaveDevCfgFormSetup
            if (DCFsaveFileDialog.ShowDialog() == DialogResult.OK)
            {//Ok
                Stream CfgFileStream;
                // The device is captured before writing, so the current selection's setup is what
                // gets saved.
                xSpinFamilyDevice d = Device;
                // OpenFile creates or overwrites the file chosen in the dialog.
                if ((CfgFileStream = DCFsaveFileDialog.OpenFile()) != null)
                {
                    try
                    {
                        d.SaveDeviceSetup(CfgFileStream);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Save configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        CfgFileStream.Close();
                        CfgFileStream.Dispose();
                    }
                }
            }//Ok
        }//SaveDevCfgFormSetup

        /// <summary>
        /// Calls the load form setup dialog
        /// </summary>
        private void LoadDevCfgFormSetup()
        {//LoadDevCfgFormSetup
            // The device is captured before the dialog opens, so the setup loads into the device
            // shown when Open was clicked.
            xSpinFamilyDevice d = Device;
            if (DCFopenFileDialog.ShowDialog() == DialogResult.OK)
            {//Ok
                Stream CfgFileStream = null;
                try
                {//try
                    if ((CfgFileStream = DCFopenFileDialog.OpenFile()) != null)
                    {
                        // The file changes only the local register values. Write or OK sends them
                        // to the device.
                        d.LoadDeviceSetup(CfgFileStream);
                        // Redraws the controls not bound to parameters, such as the clock, sync
                        // and alarm controls.
                        RefreshValues(d);
                    }
                }//try
                catch (Exception ex)
                {
                    // Any failure in opening or parsing the file is shown to the user and not
                    // rethrown. Registers already loaded before the failure keep their new values.
                    MessageBox.Show(ex.Message, "Open configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {//finally
                    // The stream is closed whether or not the load succeeded.
                    if (CfgFileStream != null) 
                    {
                        CfgFileStream.Close();
                        CfgFileStream.Dispose();
                    }
                }//finally
            }//Ok
        }//LoadDevCfgFormSetup

        #endregion

    }//DevCfgForm
}
