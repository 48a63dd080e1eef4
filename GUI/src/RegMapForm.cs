/*
 * Shows one device's register map in a grid bound to a DataTable keyed by register address, and
 * lets the user read, write and reset registers through the device chain or save and load a
 * configuration file. On load the table is filled from the selected chain device, or from a dummy
 * device of the chosen type when the chain isn't initialized. Hex edits are parsed as hexadecimal,
 * then RegMapRowChanged clamps them, stores them in the register object and, with auto-write set,
 * writes them out. Device events push values back into rows and set the Fresh flag, which together
 * with ReadOnly picks each row's style. Chain, board and device event subscriptions are made on
 * load or connection and removed on disconnection, chain clearing or close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using xSpinFamily;
using LordaTia;
using LordaTia.SPI;

namespace GUI
{
    public partial class RegMapForm : Form
    {
        /// <summary>
        /// Row styles chosen by ApplyRowStyle: grey background for read-only registers, red text
        /// when the row's Fresh flag is false, and unchanged defaults otherwise. All three are
        /// built in the constructor as copies of the grid's RowsDefaultCellStyle.
        /// </summary>
        private DataGridViewCellStyle RowStyle_ReadOnly;
        private DataGridViewCellStyle RowStyle_noFresh;
        private DataGridViewCellStyle RowStyle_Fresh;
 
        //internal link to RegMapForm public DataTable
        private DataTable _RegMapDS;

        //
        //Local variables
        //

        //internal link to device chain
        private xSpinFamilyChain _chain;

        /// <summary>
        /// Device whose registers the grid shows and whose events are linked. It is a chain device
        /// when connected, otherwise a dummy built in RegMapForm_Load.
        /// </summary>
        private xSpinFamilyDevice _Device;

        /// <summary>
        /// Decides which dummy device type is created when the chain is not initialized.
        /// </summary>
        private DeviceType _SelectedDeviceType;

        //local value of current device selected.
        private int _FormSelectedDev;
        
        //
        //Class constructor
        //
        public RegMapForm(xSpinFamilyChain c, int SelectedDev, DeviceType dt)
        {
            // Must run first, because the column lookups and RowsDefaultCellStyle copies below
            // need the designer's grid.
            InitializeComponent();
            // Only the editable Hex column is drawn bold, using the grid's default font as the
            // base.
            RegMapDataGridView.Columns["Hex"].DefaultCellStyle.Font = new Font(RegMapDataGridView.DefaultCellStyle.Font, FontStyle.Bold);
            _chain = c;
            _FormSelectedDev = SelectedDev;
            _SelectedDeviceType = dt;
            // Column order here fixes the order of the object arrays in LoadDataFromDevice. Column
            // names match the grid columns' DataPropertyName, and AWR feeds the AutoWRen checkbox
            // column.
            _RegMapDS = new System.Data.DataTable("Registers");
            //initialize register maps datatable
            _RegMapDS.Columns.AddRange(new DataColumn[]{ 
                                        new DataColumn("RegName", Type.GetType("System.String")),
                                        new DataColumn("Addr", Type.GetType("System.Byte")),
                                        new DataColumn("Desc", Type.GetType("System.String")),
                                        new DataColumn("Val", Type.GetType("System.String")),
                                        new DataColumn("Hex", Type.GetType("System.Int32")),
                                        new DataColumn("Default", Type.GetType("System.Int32")),
                                        new DataColumn("ReadOnly", Type.GetType("System.Boolean")),
                                        new DataColumn("AWR", Type.GetType("System.Boolean")),
                                        new DataColumn("Fresh", Type.GetType("System.Boolean"))
                                        });
            // The address key lets Rows.Find look up a row from a register address. It also makes
            // LoadDataRow update an existing row with the same address instead of adding a
            // duplicate.
            _RegMapDS.PrimaryKey = new DataColumn[] { _RegMapDS.Columns["Addr"] };//register address is primary key
            // Subscribed before any data is loaded. The handler reacts only to Change actions, so
            // the Add actions raised while rows are first loaded don't touch the device.
            _RegMapDS.RowChanged += new DataRowChangeEventHandler(RegMapRowChanged);
           
            RowStyle_ReadOnly = new DataGridViewCellStyle(RegMapDataGridView.RowsDefaultCellStyle);
            RowStyle_ReadOnly.BackColor = SystemColors.Control;
            RowStyle_noFresh = new DataGridViewCellStyle(RegMapDataGridView.RowsDefaultCellStyle);
            RowStyle_noFresh.ForeColor = Color.Red;
            RowStyle_noFresh.SelectionForeColor = Color.Red;

            RowStyle_Fresh = new DataGridViewCellStyle(RegMapDataGridView.RowsDefaultCellStyle);

            // Grid columns come from the designer and bind to the table through their
            // DataPropertyName.
            RegMapDataGridView.DataSource = _RegMapDS;
            RegMapDataGridView.AutoGenerateColumns = false;
        }

        //
        //Form event handlers
        //
        private void RegMapForm_Load(object sender, EventArgs e)
        {
            // Chain and board events are linked on every load, whether or not the chain is
            // initialized, so a later Board_Connection can set up the device.
            LinkChainEvents();
            LinkBoardEvents();
            if (_chain.Initializated)
            {
                // With the chain initialized but the communication thread off, the buttons stay
                // disabled until Chain_CommunicationThreadStarted enables them.
                if (_chain.CommunicationThreadEnabled)
                {
                    EnableButtons(true);
                }
                // InitializeComboBox sets SelectedIndex to _FormSelectedDev, which raises
                // SelectedIndexChanged. The handler sees the same index and does nothing, so it
                // doesn't use _Device before the next line assigns it.
                InitializeComboBox();
                _Device = _chain[_FormSelectedDev];
             }
            else
            {
                // Without an initialized chain the form works offline. A dummy device at index 0
                // supplies register names, defaults and values, and edits stay in its register
                // objects because WriteReg and ReadReg do nothing while the chain isn't
                // initialized.
                EnableButtons(false);
                switch (_SelectedDeviceType)
                {
                    case DeviceType.L6470:
                        {
                            _Device = new L6470(0, "Dummy");
                            break;
                        }
                    case DeviceType.L6472:
                        {
                            _Device = new L6472(0, "Dummy");
                            break;
                        }
                    case DeviceType.L6480:
                        {
                            _Device = new L6480(0, "Dummy");
                            break;
                        }
                }
            }
            // Fills the table before device events are linked and styles applied, so the update
            // handlers find rows by address and ApplyRowStyle has rows to read.
            LoadDataFromDevice(_Device);

            LinkDevicesEvents(_Device);

            // Styles every row once; after this, styles are reapplied per row as cells or rows
            // change.
            ApplyRowStyle();
        }

        //
        //Form closing event handler.
        //
        private void RegMapForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the displayed device is unlinked. The table is disposed after the handlers are
            // removed.
            if (_chain != null)
            {
                UnLinkChainEvents();
                UnLinkBoardEvents();
                UnLinkDevicesEvents(_Device);
            }
            _RegMapDS.Dispose();
        }
        
        //
        //events NOTE: ChainClearing event must be managed before the form is 
        //closed from main form
        //
        private void LinkChainEvents()
        {
            _chain.CommunicationThreadStarted += new EventHandler(Chain_CommunicationThreadStarted);
            _chain.CommunicationThreadStopped += new EventHandler(Chain_CommunicationThreadStopped);
            _chain.ChainClearing += new EventHandler(Chain_ChainClearing);
        }

        /// <summary>
        /// Removing with a new delegate works because delegates with the same target and method
        /// compare equal, so this undoes LinkChainEvents.
        /// </summary>
        private void UnLinkChainEvents()
        {
            _chain.CommunicationThreadStarted -= new EventHandler(Chain_CommunicationThreadStarted);
            _chain.CommunicationThreadStopped -= new EventHandler(Chain_CommunicationThreadStopped);
            _chain.ChainClearing -= new EventHandler(Chain_ChainClearing);

        }

        /// <summary>
        /// BoardReset is handled like a disconnection: the selection goes back to device 0 and the
        /// buttons are disabled.
        /// </summary>
        private void LinkBoardEvents()
        {
            //board connection
            _chain.Board.BoardInitOK += new EventHandler(Board_Connection);
            //board disconnection
            _chain.Board.BoardDisconnection += new EventHandler(Board_Disconnection);
            //board disconnection
            _chain.Board.BoardReset += new EventHandler(Board_Disconnection);
        }

        private void UnLinkBoardEvents()
        {
            //board connection
            _chain.Board.BoardInitOK -= new EventHandler(Board_Connection);
            //board disconnection
            _chain.Board.BoardDisconnection -= new EventHandler(Board_Disconnection);
            //board disconnection
            _chain.Board.BoardReset -= new EventHandler(Board_Disconnection);
        }

        /// <summary>
        /// Links one device's register events to the grid handlers. Both handlers ignore events
        /// from any device other than _Device.
        /// </summary>
        private void LinkDevicesEvents(xSpinFamilyDevice d)
        {
             d.RegisterUpdated += new DeviceRegisterEventHandler(Device_RegisterUpdated);
             d.RegisterValueChange += new DeviceRegisterEventHandler(Device_RegisterValueChange);
        }

        /// <summary>
        /// Links every device in the chain, from index 0 to DevCount - 1.
        /// </summary>
        private void LinkDevicesEvents()
        {
            for (int i = 0; i < _chain.DevCount; i++)
            {
                xSpinFamilyDevice d = _chain[i];
                LinkDevicesEvents(d);
            }
        }

        private void UnLinkDevicesEvents(xSpinFamilyDevice d)
        {
            d.RegisterUpdated -= new DeviceRegisterEventHandler(Device_RegisterUpdated);
            d.RegisterValueChange -= new DeviceRegisterEventHandler(Device_RegisterValueChange);
        }

        /// <summary>
        /// Counterpart of the loop above; it removes the handlers from every chain device.
        /// </summary>
        private void UnLinkDevicesEvents()
        {
            for (int i = 0; i < _chain.DevCount; i++)
            {
                xSpinFamilyDevice d = _chain[i];
                UnLinkDevicesEvents(d);
            }
        }
        //
        //Data load methods
        //
        private void LoadDataFromDevice(xSpinFamilyDevice d)
        {
            // BeginLoadData suspends notifications and index upkeep during the bulk load, and
            // EndLoadData restores them.
            _RegMapDS.BeginLoadData();
            foreach (xSpinRegister reg in d.RegisterMap)
            {
                // Reserved registers get no row, so row positions differ from RegisterMap
                // positions and lookups always go through the address.
                if (!reg.Reserved)
                    _RegMapDS.LoadDataRow(new object[] { reg.Name, reg.Address, reg.Description, reg.RegValueStr(), reg.Value, reg.Default, reg.ReadOnly, false, true }, false);
            }
            // Commits the loaded values as the rows' original state. Every row starts with AWR
            // false and Fresh true.
            _RegMapDS.AcceptChanges();
            _RegMapDS.EndLoadData();

        }

        //
        // Button en\dis
        //
        private void EnableButtons(bool en)
        {
            // Without communication, the toolbar actions and device selector are disabled and the
            // RD/WR/DEF and auto-write columns are hidden. The Hex column stays editable, and
            // edits only change the register objects.
            RDAllToolStripButton.Enabled = en;
            WRAllToolStripButton.Enabled = en;
            DEFAllToolStripButton.Enabled = en;
            devToolStripComboBox.Enabled = en;
            RegMapDataGridView.Columns["ReadButtonColumn"].Visible = en;
            RegMapDataGridView.Columns["WriteButtonColumn"].Visible = en;
            RegMapDataGridView.Columns["DefaultButtonColumn"].Visible = en;
            RegMapDataGridView.Columns["AutoWRen"].Visible = en;
        }

        //
        //Combobox initializator
        //

        private void InitializeComboBox()
        {
            devToolStripComboBox.Items.Clear();
            for (int i = 0; i < _chain.DevCount; i++)
            {
                // Shown numbers are 1-based while SelectedIndex is 0-based. With three devices the
                // items are 1, 2, 3, and _FormSelectedDev 1 shows as 2.
                devToolStripComboBox.Items.Add(i + 1);
            }
            if (devToolStripComboBox.Items.Count > 0)
            {
                // _FormSelectedDev must be below DevCount here, since SelectedIndex rejects an
                // index past the last item.
                devToolStripComboBox.SelectedIndex = _FormSelectedDev;
            }
        }

        /// <summary>
        /// Reads every register of the current device in map order; ReadReg skips reserved ones.
        /// The loop stops at the first negative status, and CallErrorDialog disconnects the board.
        /// </summary>
        private void RDAllToolStripButton_Click(object sender, EventArgs e)
        {
            int status;
            foreach (xSpinRegister reg in _Device.RegisterMap)
            {
                status = ReadReg(reg);
                if (status < 0)
                {
                    CallErrorDialog();
                    break;
                }
            }
        }

        /// <summary>
        /// Writes each register's in-memory value in map order. WriteReg skips read-only and
        /// reserved registers, and the loop stops at the first negative status.
        /// </summary>
        private void WRAllToolStripButton_Click(object sender, EventArgs e)
        {
            int status;
            foreach (xSpinRegister reg in _Device.RegisterMap)
            {
                status = WriteReg(reg);
                if (status < 0)
                {
                    CallErrorDialog();
                    break;
                }
            }
        }

        /// <summary>
        /// Sends each writable register's Default to the device; the in-memory register values are
        /// not changed here.
        /// </summary>
        private void DEFAllToolStripButton_Click(object sender, EventArgs e)
        {
            int status;
            foreach (xSpinRegister reg in _Device.RegisterMap)
            {
                status = DefaultReg(reg);
                if (status < 0)
                {
                    CallErrorDialog();
                    break;
                }
            }
        }

        private void devToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only for a real index change on an initialized chain. It moves the event links
            // from the old device to the new one and re-reads all its registers. The table rows
            // are not reloaded here, so shown values change only through the device event
            // handlers.
            if (((devToolStripComboBox.Items.Count > 0) & _chain.Initializated) && (_FormSelectedDev != devToolStripComboBox.SelectedIndex))
            {
                _FormSelectedDev = devToolStripComboBox.SelectedIndex;
                UnLinkDevicesEvents(_Device);
                _Device = _chain[_FormSelectedDev];
                LinkDevicesEvents(_Device);
                int status;
                foreach (xSpinRegister reg in _Device.RegisterMap)
                {
                    status = ReadReg(reg);
                    if (status < 0)
                    {
                        CallErrorDialog();
                        break;
                    }
                }
            }
        }

        //
        // DataGridView row style support private methods
        //
        private void ApplyRowStyle(DataGridViewRow row, bool forcerefresh)
        {
            // The grid row must be bound to a DataRowView of _RegMapDS.
            DataRowView rv = (DataRowView)row.DataBoundItem;
            DataRow r = rv.Row;
            // Accepting the row ends any open edit on it and marks it unchanged before its flags
            // are read. The Commit action this raises is ignored by RegMapRowChanged.
            r.AcceptChanges();
            bool ro = (bool)r["ReadOnly"];
            bool f = (bool)r["Fresh"];
            // Read-only takes precedence over Fresh, and a read-only row is also made non-editable
            // in the grid.
            if (ro)
            {
                row.ReadOnly = true;
                row.DefaultCellStyle = RowStyle_ReadOnly;
            }
            else if (f)
            {

                row.DefaultCellStyle = RowStyle_Fresh;
            }
            else
            {
                row.DefaultCellStyle = RowStyle_noFresh;
            }
            // Per-row calls repaint just this row. The bulk overloads pass false and repaint the
            // grid once instead.
            if (forcerefresh) RegMapDataGridView.InvalidateRow(row.Index);
        }

        private void ApplyRowStyle(byte addr)
        {

            // Linear scan by the Addr cell. Only the first matching row is restyled, which is
            // enough because Addr is the table's primary key.
            foreach (DataGridViewRow row in RegMapDataGridView.Rows)
            {
                byte rowaddr = (byte)row.Cells["Addr"].Value;
                if (rowaddr == addr)
                {
                    ApplyRowStyle(row, true);
                    break;
                }
            }
        }

        private void ApplyRowStyle(DataGridViewRow row)
        {
            ApplyRowStyle(row, true);
        }

        private void ApplyRowStyle()
        {

            foreach (DataGridViewRow row in RegMapDataGridView.Rows)
            {
                ApplyRowStyle(row, false);
            }
            RegMapDataGridView.Invalidate();
        }

        /// <summary>
        /// Same as ApplyRowStyle() when forcerefresh is true. With false the styles are set but the
        /// grid isn't repainted.
        /// </summary>
        private void ApplyRowStyle(bool forcerefresh)
        {
            foreach (DataGridViewRow row in RegMapDataGridView.Rows)
            {
                ApplyRowStyle(row, false);
            }
            if (forcerefresh) RegMapDataGridView.Invalidate();
        }
        //
        // DataGridView event handlers
        //
        private void RegMapDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int newInteger;
            // FormattedValue holds the text typed into the cell.
            string val = e.FormattedValue.ToString();

            // Don't try to validate the 'new row' until finished editing since there
            // is not any point in validating its initial value.
            if (RegMapDataGridView.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            
            // Validate the Hex entries
            if (RegMapDataGridView.Columns[e.ColumnIndex].Name != "Hex") return;

            // AllowHexSpecifier accepts bare hex digits only: "1F" passes, while "0x1F", " 1F" or
            // "100000000" (past Int32) fail, and Cancel keeps the cell in edit. Eight digits wrap:
            // "FFFFFFFF" parses as -1, which RegMapRowChanged later clamps to 0.
            if (!int.TryParse(val, NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out newInteger))
           {
               e.Cancel = true;
           }
        }

        private void RegMapDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if ((e != null) && (e.RowIndex >= 0))
            {
                // Restyles the row after each committed cell value; RowIndex -1 is the header row.
                ApplyRowStyle(RegMapDataGridView.Rows[e.RowIndex]);
            }
        }

        private void RegMapDataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if ((e != null) && (e.Value != null) && (RegMapDataGridView.Columns[e.ColumnIndex].Name == "Hex"))
            {
                int val;
                // Parse the String as a int, but using NumberStyles.HexNumber  (wich mean without Hex identifier (such as '0x', repectively)
                // and return the value in val
                string reg = e.Value.ToString();
                // Uses the same rule as CellValidating, so text that passed validation converts
                // here. If TryParse fails, ParsingApplied stays false and the grid's default
                // conversion runs.
                if (int.TryParse(reg, NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out val))
                {
                    // Set the ParsingApplied property to true to notify
                    // that the text value has been successfully converted
                    // to the underlying value type (Int32).
                    e.Value = val;
                    e.ParsingApplied = true;
                }
            }
        }

        // Mono's DataGridView never raises CellParsing: it converts the committed text with the
        // Int32 converter in the cell's ParseFormattedValue. A Hex cell hands its text to the
        // CellParsing handler there first. On .NET the grid raises CellParsing itself before
        // this, so the text is parsed by the same rule either way.
        private class HexCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                // The arguments carry this cell's own row, column and value type, so the handler
                // checks the column name as it would for a grid-raised event.
                var e = new DataGridViewCellParsingEventArgs(RowIndex, ColumnIndex, formattedValue, ValueType, cellStyle);
                ((RegMapForm)DataGridView.FindForm()).RegMapDataGridView_CellParsing(DataGridView, e);
                // FindForm is cast to RegMapForm, so this cell only works in this form's grid.
                return e.ParsingApplied ? e.Value : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        private void RegMapDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e != null) && (e.RowIndex >= 0))
            {
                int status;
                // The register is found by the row's address, not its index, since reserved
                // registers have no rows.
                byte addr = (byte)RegMapDataGridView.Rows[e.RowIndex].Cells["Addr"].Value;
                xSpinRegister reg = _Device[addr];
                // Only the three button columns act; clicks on other cells, such as the auto-write
                // checkbox, do nothing here. Write and default are skipped for read-only
                // registers, and WriteReg and DefaultReg check this as well.
                if (RegMapDataGridView.Columns[e.ColumnIndex].Name == "ReadButtonColumn")
                {
                    status = ReadReg(reg);
                    if (status < 0)
                    {
                        CallErrorDialog();
                        return;
                    }
                }
                else if ((RegMapDataGridView.Columns[e.ColumnIndex].Name == "WriteButtonColumn") & !reg.ReadOnly)
                {
                    status = WriteReg(reg);
                    if (status < 0)
                    {
                        CallErrorDialog();
                        return;
                    }
                }
                else if ((RegMapDataGridView.Columns[e.ColumnIndex].Name == "DefaultButtonColumn") & !reg.ReadOnly)
                {
                    status = DefaultReg(reg);
                    if (status < 0)
                    {
                        CallErrorDialog();
                        return;
                    }
                }
            }
        }
        //
        //Data events
        //
 
        private void RegMapRowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Acts only on Change actions, which EndEdit and direct field edits raise. Add and
            // Commit actions pass through untouched.
            if ((e != null) && (e.Row != null) && (e.Action == DataRowAction.Change))
            {
                byte addr = (byte)e.Row["Addr"];
                int hexval = (int)e.Row["Hex"];
                xSpinRegister reg = _Device[addr];
                // Comparing with the register object stops the loop this handler could cause. The
                // EndEdit below raises RowChanged again, and on that pass the values match, so
                // only the style is reapplied.
                bool changed = reg.Value != hexval;
                if (changed)
                {
                    int maxval = reg.MaxVal;
                    e.Row.BeginEdit();
                    //verify row value
                    if (hexval < 0)
                    {
                        hexval = 0;
                        e.Row["Hex"] = 0;
                    }
                    // Clamps the value into 0..MaxVal. With a MaxVal of 255, an entry of 1FF (511)
                    // is stored as 255 and the cell shows FF.
                    if (hexval > maxval)
                    {
                        hexval = maxval;
                        e.Row["Hex"] = maxval;
                    }
                    // The register object takes the value before Val is rebuilt from it and before
                    // any write, so WriteReg sends the clamped value.
                    reg.Value = hexval;
                    e.Row["Val"] = reg.RegValueStr();

                    // Auto-write needs both the row's AWR checkbox and an initialized chain;
                    // WriteReg also skips read-only and reserved registers.
                    if (((bool)e.Row["AWR"]) & _chain.Initializated)
                    {
                        //write register.
                        WriteReg(reg);
                    }
                    e.Row.EndEdit();
                }
                // Runs even when nothing changed, so every Change refreshes the row's style.
                ApplyRowStyle(addr);
            }
        }

        //
        // Event Handles from xSpinFamilyChain
        //
        private void Device_RegisterValueChange(object sender, DevRegsEventArgs re)
        {
            // Events from devices other than the displayed one are ignored.
            if (_Device == re.Device)
            {

                // The row update is passed to UIThread as a lambda. Fresh false turns the row's
                // text red through the style handlers.
                this.UIThread(() =>
                {
                    DataRow dr = _RegMapDS.Rows.Find(re.Register.Address);
                    // editmode is true when the row has no open edit. In that case the three
                    // assignments are wrapped in one edit so RowChanged fires once, at EndEdit. If
                    // an edit is already open, the values join it and the code that opened it ends
                    // it.
                    bool editmode = !dr.HasVersion(DataRowVersion.Proposed);
                    if (editmode) dr.BeginEdit();
                    dr["Hex"] = re.Register.Value;
                    dr["Val"] = re.Register.RegValueStr();
                    dr["Fresh"] = false;
                    if (editmode) dr.EndEdit();
                });
            }
        }

        private void Device_RegisterUpdated(object sender, DevRegsEventArgs re)
        {
            if (_Device == re.Device)
            {
                this.UIThread(() =>
                {
                    DataRow dr = _RegMapDS.Rows.Find(re.Register.Address);
                    // Reserved registers have no row, so Find returns null for them and the update
                    // is skipped.
                    if (dr != null)
                    {
                        bool editmode = !dr.HasVersion(DataRowVersion.Proposed);
                        if (editmode) dr.BeginEdit();
                        dr["Hex"] = re.Register.Value;
                        dr["Val"] = re.Register.RegValueStr();
                        // Fresh true restores the normal row style.
                        dr["Fresh"] = true;
                        if (editmode) dr.EndEdit();
                    }
                });
            }
        }


        /// <summary>
        /// Rebuilds the selector and picks _FormSelectedDev, which Board_Disconnection resets to 0,
        /// so after a reconnect the first device is shown.
        /// </summary>
        private void Board_Connection(object sender, EventArgs e)
        {
            //device selection
            InitializeComboBox();
            _Device = _chain[_FormSelectedDev];
            LinkDevicesEvents(_Device);
            EnableButtons(true);

        }

        /// <summary>
        /// Events are removed from the current device before the buttons are disabled. _Device
        /// itself is kept, so the grid still shows its last values.
        /// </summary>
        private void Board_Disconnection(object sender, EventArgs e)
        {
            _FormSelectedDev = 0;
            UnLinkDevicesEvents(_Device);
            EnableButtons(false);
        }

        //
        //Show error dialog when communication not ok
        //
        private void CallErrorDialog()
        {
            // The board is disconnected before the message is shown, and the message text includes
            // the chain's ErrorMessage.
            _chain.Board.DisconnectBoard();
            MessageBox.Show("Communication error." + Environment.NewLine + _chain.ErrorMessage,
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Chain_ChainClearing(object sender, EventArgs e)
        {
            // Only the displayed device is unlinked. Chain and board events stay linked, so a
            // later Board_Connection can relink a device.
            UnLinkDevicesEvents(_Device);
        }

        private void Chain_CommunicationThreadStopped(object sender, EventArgs e)
        {
            // Buttons follow the chain's current CommunicationThreadEnabled flag rather than the
            // event that arrived.
            EnableButtons(_chain.CommunicationThreadEnabled);
        }

        private void Chain_CommunicationThreadStarted(object sender, EventArgs e)
        {
            EnableButtons(_chain.CommunicationThreadEnabled);
        }

        //
        //Write method
        //
        private int WriteReg(xSpinRegister reg)
        {
            int status = 0;
            // All three conditions are evaluated with non-short-circuit &. If any fails, nothing
            // is sent and 0 is still returned. Otherwise reg.Value, the value kept in the register
            // object, is sent.
            if (_chain.Initializated & !reg.ReadOnly & !reg.Reserved)
            {
                _Device.SetParam(reg.Address, reg.Value);
            }
            return status;
        }

        //
        //Read method
        //
        private int ReadReg(xSpinRegister reg)
        {
            int status = 0;
            if (_chain.Initializated & !reg.Reserved)
            {
                // No result is taken from this call here; grid rows change only through the device
                // event handlers.
                _Device.GetParam(reg.Address);
            }
            return status;
        }

        //
        //Default method
        //
        private int DefaultReg(xSpinRegister reg)
        {
            int status = 0;
            if (_chain.Initializated & !reg.ReadOnly & !reg.Reserved)
            {
                // Sends the register's Default value without setting reg.Value to it.
                _Device.SetParam(reg.Address, reg.Default);
            }
            return status;
        }

        //
        // Save configuration
        //
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            if (RMFsaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream s;
                xSpinFamilyDevice d = _Device;
                // Only the displayed device's setup is saved.
                if ((s = RMFsaveFileDialog.OpenFile()) != null)
                {
                    d.SaveDeviceSetup(s);
                    s.Close();
                    s.Dispose();
                }
            }
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            if (RMFopenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream s = null;
                try
                {

                    if ((s = RMFopenFileDialog.OpenFile()) != null)
                    {
                        // Loads into the displayed device. The table isn't reloaded here, so rows
                        // change only through the device event handlers; AcceptChanges then
                        // commits the rows and ApplyRowStyle restyles them all.
                        _Device.LoadDeviceSetup(s);
                        _RegMapDS.AcceptChanges();
                        ApplyRowStyle();
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from opening or loading is shown in a message box, and the
                    // stream is still closed in finally.
                    MessageBox.Show(ex.Message, "Open configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (s != null)
                    {
                        s.Close();
                        s.Dispose();
                    }
                }
            }
        }
    }
}
