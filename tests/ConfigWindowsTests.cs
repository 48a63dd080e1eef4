/*
 * Drives the register map and device configuration windows on a chain opened through
 * MainWindowTests.Connected. Window clicks a toolbar button, waits for the window, then for the
 * chain's queue to drain, then for the window to hold data, so tests start from a loaded window.
 * Row, GridRow and GridButton reach the window's private DataTable, grid and click handler by
 * name, and every UI access goes through Invoke. The tests follow values from grid cell or field
 * through the device object to the chip and back. They also cover saving and opening files,
 * offline use without a board, and input validation.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GUI;
using xSpinFamily;
using Xunit;

namespace Tests
{
    public class ConfigWindowsTests
    {
        static Gui Connected(int chips) { return MainWindowTests.Connected(chips); }

        static Form Window<T>(Gui g, string button) where T : Form
        {
            g.Click(button);
            Form w = Gui.WaitForm(f => f is T && f.Visible);
            var chain = g.Get<xSpinFamilyChain>("_chain");
            // The condition also holds when the chain is not initialised, so windows opened
            // without a board do not wait for a queue.
            Gui.WaitUntil(() => !chain.Initializated || chain.PendingBytesCount == 0);   // the window's first reads are done
            // A fixed 200 ms pause follows before the window itself is polled.
            System.Threading.Thread.Sleep(200);
            // loaded: the register table filled, or the configuration bound to a device
            Gui.WaitUntil(() => (bool)w.Invoke((Func<bool>)(() => w is RegMapForm
                ? ((DataTable)Gui.Get(w, "_RegMapDS")).Rows.Count > 0 : Gui.Get(w, "_Device") != null)));
            return w;
        }

        static void On(Form w, Action a) { w.Invoke(a); }

        /// <summary>
        /// Looks up the table's primary key with the address passed as a byte.
        /// </summary>
        static DataRow Row(Form rm, int addr) { return ((DataTable)Gui.Get(rm, "_RegMapDS")).Rows.Find((byte)addr); }

        /// <summary>The grid's row of a register.</summary>
        static DataGridViewRow GridRow(DataGridView grid, int addr)
        {
            // Scans every row. It returns null when no row has the address, and GridButton would
            // then fail on Index.
            foreach (DataGridViewRow r in grid.Rows)
                if ((byte)r.Cells["Addr"].Value == addr) return r;
            return null;
        }

        /// <summary>Clicks the grid's WR, RD or DEF button of a register's row.</summary>
        static void GridButton(Form rm, string column, int addr)
        {
            On(rm, () =>
            {
                var grid = (DataGridView)Gui.Get(rm, "RegMapDataGridView");
                // Calls the private handler directly with event args naming the column and the
                // row's index, instead of a real mouse click.
                Gui.Call(rm, "RegMapDataGridView_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, GridRow(grid, addr).Index));
            });
        }

        static xSpinFamilyDevice Dev(Gui g, int i) { return MainWindowTests.Dev(g, i); }

        [Fact]
        public void RegisterMapValueTypedInTheGridReachesTheChip()
        {
            using (var g = Connected(1))
            {
                Form rm = Window<RegMapForm>(g, "regmapToolStripButton");
                var grid = (DataGridView)Gui.Get(rm, "RegMapDataGridView");
                On(rm, () =>
                {
                    // Auto-write is set on the ACC row first, so the typed value is sent to the
                    // chip.
                    Row(rm, 0x05)["AWR"] = true;                                                 // ACC, auto-write on
                    grid.CurrentCell = GridRow(grid, 0x05).Cells["Hex"];
                    grid.BeginEdit(false);
                    grid.EditingControl.Text = "1AB";                                            // typed as hex
                    grid.EndEdit();
                });
                // The write goes through the chain, so the test polls a fresh read of the chip
                // until ACC is 0x1AB.
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 0), "ACC") == 0x1AB);
                On(rm, () => Row(rm, 0x07)["Hex"] = 0x1FFF);                                     // MAX_SPEED: clamped to 0x3FF
                // The clamp applies at once to the device's local value and to the table cell.
                Assert.Equal(0x3FF, Dev(g, 0)["MAX_SPEED"].Value);
                Assert.Equal(0x3FF, (int)rm.Invoke((Func<int>)(() => (int)Row(rm, 0x07)["Hex"])));
                // The WR button sends the clamped 0x3FF, which is then confirmed by reading the
                // chip.
                GridButton(rm, "WriteButtonColumn", 0x07);
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 0), "MAX_SPEED") == 0x3FF);

                // the grid's own validation: hex digits only
                Func<string, bool> refused = text => (bool)rm.Invoke((Func<bool>)(() =>
                {
                    int row = 0, col = grid.Columns["Hex"].Index;
                    // DataGridViewCellValidatingEventArgs has no public constructor, so it is
                    // created by reflection with the column, the row and the typed text. Cancel
                    // set to true means the text was refused.
                    var args = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                        BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { col, row, text }, null);
                    Gui.Call(rm, "RegMapDataGridView_CellValidating", grid, args);
                    return args.Cancel;
                }));
                Assert.True(refused("xyz"));
                // Even a valid hex value is refused when written with the 0x prefix.
                Assert.True(refused("0x10"));
                Assert.False(refused("1F"));
            }
        }

        [Fact]
        public void RegisterMapReadsWritesAndResetsRegistersOfTheSelectedDevice()
        {
            using (var g = Connected(2))
            {
                Dev(g, 1).SetParam("TVAL_RUN", 0x11);
                Dev(g, 1).SetParam("OCD_TH", 0x03);
                // This read waits for an answer after both SetParam calls, before the window
                // opens.
                StandIn.Read(Dev(g, 1), "OCD_TH");
                Form rm = Window<RegMapForm>(g, "regmapToolStripButton");
                On(rm, () => ((ToolStripComboBox)Gui.Get(rm, "devToolStripComboBox")).SelectedIndex = 1);   // switch reads all
                // Selecting device 1 must fill row 0x0A (TVAL_RUN) with 0x11 and row 0x13 (OCD_TH)
                // with 0x03.
                Gui.WaitUntil(() => (int)rm.Invoke((Func<int>)(() => (int)Row(rm, 0x0A)["Hex"])) == 0x11);
                Assert.Equal(0x03, (int)rm.Invoke((Func<int>)(() => (int)Row(rm, 0x13)["Hex"])));

                // DEF on a single row writes that register's default, 0x29 for TVAL_RUN, to the
                // chip.
                GridButton(rm, "DefaultButtonColumn", 0x0A);
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 1), "TVAL_RUN") == 0x29);
                g.Click("DEFAllToolStripButton", rm);
                // DEF all writes every default, so OCD_TH goes from 0x03 to 0x08.
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 1), "OCD_TH") == 0x08);

                Gui.WaitUntil(() => g.Get<xSpinFamilyChain>("_chain").PendingBytesCount == 0);   // the read above may have ended on the DEF write; its own answer is in
                // Only the local value changes here; nothing is sent until WR all.
                Dev(g, 1)["OCD_TH"].Value = 0x05;                                  // local value, written by WR all
                g.Click("WRAllToolStripButton", rm);
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 1), "OCD_TH") == 0x05);
                // WR all affects only the selected device 1, so chip 0 keeps 0x08.
                Assert.Equal(0x08, StandIn.Read(Dev(g, 0), "OCD_TH"));

                Dev(g, 1)["OCD_TH"].Value = 0x01;                                  // RD brings back the chip's value
                GridButton(rm, "ReadButtonColumn", 0x13);
                // RD replaces the local 0x01 with the chip's 0x05 in the grid row.
                Gui.WaitUntil(() => (int)rm.Invoke((Func<int>)(() => (int)Row(rm, 0x13)["Hex"])) == 0x05);

                g.Click("connectToolStripButton");                                 // disconnect: I/O off
                // The connect button toggles the connection, so this click disconnects, and the
                // window then disables its RD all button.
                Gui.WaitUntil(() => !(bool)rm.Invoke((Func<bool>)(() => ((ToolStripButton)Gui.Get(rm, "RDAllToolStripButton")).Enabled)));
            }
        }

        [Fact]
        public void SetupSavedInTheRegisterMapOpensInTheDeviceConfiguration()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").Substring(0, 6) + ".dsc");
            using (var g = Connected(1))
            {
                Form rm = Window<RegMapForm>(g, "regmapToolStripButton");
                // ACC is set only in the table, and the saved file carries it to the other window.
                On(rm, () => Row(rm, 0x05)["Hex"] = 0x2C0);                          // ACC
                g.Click("saveToolStripButton", rm);
                Gui.ChooseFile((FileDialog)Gui.Get(rm, "RMFsaveFileDialog"), file);
                Gui.WaitUntil(() => File.Exists(file) && new FileInfo(file).Length > 0);

                Form cfg = Window<DevCfgForm>(g, "devcfgToolStripButton");
                // ACC is changed locally to 0x08A, so loading the file is visible as the change
                // back to 0x2C0.
                Dev(g, 0)["ACC"].Value = 0x08A;
                g.Click("openToolStripButton", cfg);
                Gui.ChooseFile((FileDialog)Gui.Get(cfg, "DCFopenFileDialog"), file);
                Gui.WaitUntil(() => Dev(g, 0)["ACC"].Value == 0x2C0);
                string shown = (string)cfg.Invoke((Func<string>)(() => ((Control)Gui.Get(cfg, "accNum")).Text));
                // The accNum field must show the ACC field of the loaded register formatted as
                // text.
                Assert.Equal(Dev(g, 0)["ACC"]["ACC"].ToString(), shown);

                // Plain text overwrites the setup, and the register map refuses it with "Bad file
                // format".
                File.WriteAllText(file, "not a setup");                              // another kind of file
                g.Click("openToolStripButton", rm);
                Gui.ChooseFile((FileDialog)Gui.Get(rm, "RMFopenFileDialog"), file);
                Assert.Contains("Bad file format", Gui.Answer("Open configuration error", DialogResult.OK));
            }
            File.Delete(file);
        }

        [Fact]
        public void WithoutABoardTheWindowsShowAnOfflineDevice()
        {
            // Started without Connected, so both windows work on an offline device and no board is
            // present.
            using (var g = Gui.Start(1, 0))
            {
                Form rm = Window<RegMapForm>(g, "regmapToolStripButton");
                // With no board the grid hides its WR button column.
                Assert.False((bool)rm.Invoke((Func<bool>)(() => ((DataGridView)Gui.Get(rm, "RegMapDataGridView")).Columns["WriteButtonColumn"].Visible)));
                On(rm, () => Row(rm, 0x05)["Hex"] = 0x100);                           // edits the offline device only
                Assert.Equal(0x100, ((xSpinFamilyDevice)Gui.Get(rm, "_Device"))["ACC"].Value);
                Form cfg = Window<DevCfgForm>(g, "devcfgToolStripButton");
                Assert.Equal("Dummy", ((xSpinFamilyDevice)Gui.Get(cfg, "_Device")).Name);
                Assert.False((bool)cfg.Invoke((Func<bool>)(() => ((Button)Gui.Get(cfg, "okBtn")).Enabled)));
            }
        }

        [Fact]
        public void CheckBoxShowsItsParameterAndAWindowWithoutChainCloses()
        {
            // The bit is set before the parameter is attached, so the check box can only show it
            // if it reads the value when attached.
            var dev = new L6472(0, "d");
            dev["STEP_MODE"]["SYNC_EN"].Value = 1;
            var box = new ParameterCheckBox { ActiveHigh = true, Parameter = dev["STEP_MODE"]["SYNC_EN"] };
            Assert.True(box.Checked);                                                 // shown at once, not at the next change

            // A configuration window built with a null chain must show and close, ending disposed.
            var cfg = new DevCfgForm(null, 0);
            cfg.Show();
            cfg.Close();                                                              // nothing was hooked
            Assert.True(cfg.IsDisposed);
        }

        [Fact]
        public void DeviceConfigurationWritesValuesEnteredInTheirUnits()
        {
            using (var g = Connected(1))
            {
                Form cfg = Window<DevCfgForm>(g, "devcfgToolStripButton");
                // Types the text, runs the control's private ValidateEditText, and returns whether
                // the parameter is non-zero. The callers ignore that result.
                Func<string, string, bool> enter = (name, text) => (bool)cfg.Invoke((Func<bool>)(() =>
                {
                    var num = (ParameterNumericUpDown)Gui.Get(cfg, name);
                    num.Text = text;
                    Gui.Call(num, "ValidateEditText");
                    return num.Parameter.Value != 0;
                }));
                enter("accNum", "1000");
                // 1000 typed into accNum must reach the device as the helper's register value for
                // 1000.
                Assert.Equal(Victorinox.AccToRegister(1000), Dev(g, 0)["ACC"].Value);
                enter("tvalRunNum", "xyz");                                           // malformed: refused, value kept
                // TVAL_RUN stays at 0x29, its value after Connect's reset pulse.
                Assert.Equal(0x29, Dev(g, 0)["TVAL_RUN"].Value);
                g.Click("writeToolStripButton", cfg);
                // Only the write button sends the local values to the chip.
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 0), "ACC") == Victorinox.AccToRegister(1000));

                Dev(g, 0)["ACC"].Value = 0x20;                                        // Refresh reads the chip
                g.Click("refreshToolStripButton", cfg);
                // Refresh overwrites the local 0x20 with the chip's value.
                Gui.WaitUntil(() => Dev(g, 0)["ACC"].Value == Victorinox.AccToRegister(1000));

                g.Click("defaultToolStripButton", cfg);                              // Default: local copies only
                // Default changes only the local ACC, to 0x08A, so the chip still holds the
                // written value until OK.
                Gui.WaitUntil(() => Dev(g, 0)["ACC"].Value == 0x08A);
                g.Click("okBtn", cfg);                                               // OK writes and closes
                // The test waits until the chip holds 0x08A and the window is hidden.
                Gui.WaitUntil(() => StandIn.Read(Dev(g, 0), "ACC") == 0x08A && !cfg.Visible);
                Dev(g, 0).SetParam("DEC", 0x100);                                     // a closed window no longer follows the registers
                Assert.Equal(0x100, StandIn.Read(Dev(g, 0), "DEC"));
            }
        }
    }
}
