/*
 * Exercises the main window end to end against simulated chips. Gui starts the program and drives
 * its controls on the UI thread, Dev reads the program's own chain object, and Chip reads a
 * register as the simulated chip holds it through StandIn, so a test can tell what the program
 * believes from what was really written. Most tests connect, act through a control, then wait or
 * assert on both sides. Settings written through Gui.Set persist between tests, so tests that
 * change them restore the defaults at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GUI;
using LordaTia.SPI;
using UIControls;
using UserControlLibrary;
using xSpinFamily;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        /// <summary>Starts the program on the PCC009V2 and connects to a chain of the given length.</summary>
        internal static Gui Connected(int chips)
        {
            var g = Gui.Start(chips, 0);
            g.Click("connectToolStripButton");
            // The last device's radio button is enabled only once a chain of the requested length
            // is connected; every connected test relies on this as its readiness signal.
            Gui.WaitUntil(() => g.Ui(() => g.Get<RadioButton>("Dev" + (chips - 1)).Enabled));
            return g;
        }

        /// <summary>
        /// Reads the private _chain field, so register values come from the program's host-side
        /// copy, not from the chip.
        /// </summary>
        internal static xSpinFamilyDevice Dev(Gui g, int i) { return g.Get<xSpinFamilyChain>("_chain")[i]; }

        static void SetNum(Gui g, string name, decimal v) { g.Ui(() => g.Get<NumericUpDown>(name).Value = v); }

        static void Check(Gui g, string name) { g.Ui(() => g.Get<RadioButton>(name).Checked = true); }

        /// <summary>
        /// This is the chip's value, which can differ from Dev(g, i)[reg].Value after the host copy
        /// changes without a write.
        /// </summary>
        static int Chip(Gui g, int i, string reg) { return StandIn.Read(Dev(g, i), reg); }

        [Fact]
        public void BoardSelectionAndOptions()
        {
            using (var g = Connected(1))
            {
                g.Click("optionsToolStripMenuItem");
                Form opt = Gui.WaitForm(f => f is optionsForm && f.Visible);
                opt.Invoke((Action)(() =>
                {
                    ((ComboBox)Gui.Get(opt, "SPIFreqComboBox")).SelectedIndex = 4;      // 2 MHz
                    ((ComboBox)Gui.Get(opt, "pollingTimeComboBox")).SelectedIndex = 0;  // 600 ms
                    ((CheckBox)Gui.Get(opt, "ABS_POSChkBox")).Checked = true;
                    ((ComboBox)Gui.Get(opt, "boardTypeSelComboBox")).SelectedIndex = 1;
                }));
                g.Click("okBtn", opt);
                Gui.Answer("Board changed", DialogResult.OK);
                // Reconnecting at the new SPI clock happens asynchronously, so the test waits for
                // both the chain's ClockSpeed and an enabled Dev0 button.
                Gui.WaitUntil(() => g.Get<xSpinFamilyChain>("_chain").ClockSpeed == BRPrescaler.BR_2MHz
                    && g.Ui(() => g.Get<RadioButton>("Dev0").Enabled));
                var polling = g.Get<DevicePolling>("_SysPolling");
                Assert.Equal(600, polling.AutoRefreshTime);
                Assert.True(polling.ABS_POSpolling);
                Assert.True(g.Ui(() => g.Get<CheckBox>("absposAutoRefreshChk").Checked));
                Assert.Equal("Board connected (BR_2MHz)", g.Ui(() => g.Get<ToolStripStatusLabel>("connectionToolStripStatusLabel").Text));
                // The 2 MHz choice is saved as SPIBaudRate 16. BoardType 1 is saved even though
                // the running chain keeps its board.
                Assert.Equal(16, Gui.Setting("SPIBaudRate"));
                Assert.Equal(1, Gui.Setting("BoardType"));
                Assert.IsType<BELVITORBoardSPI>(g.Get<xSpinFamilyChain>("_chain").Board);   // the new board counts from the next start

                // Opening the options and pressing OK must leave an unlisted polling period
                // untouched instead of replacing it with a list entry.
                Gui.Set("PollingTime", 1234);                                  // a period the list does not have
                g.Click("optionsToolStripMenuItem");
                opt = Gui.WaitForm(f => f is optionsForm && f.Visible);
                g.Click("okBtn", opt);
                Gui.WaitUntil(() => !opt.Visible);
                Assert.Equal(1234, Gui.Setting("PollingTime"));
            }
            // Restores the settings this test changed, so later tests start from the same values.
            Gui.Set("SPIBaudRate", 8);
            Gui.Set("PollingTime", 1000);
            Gui.Set("PollingABS_POS", false);
        }

        [Fact]
        public void ShowNextTimeIsSavedFromTheSelectionDialog()
        {
            // The extra arguments answer the board selection dialog at start: the chosen board
            // becomes a LEGACYBoardSPI and the show-next-time choice is saved as false.
            using (var g = Gui.Start(1, 0, "uusciPic_Click", false))
                Assert.IsType<LEGACYBoardSPI>(g.Get<xSpinFamilyChain>("_chain").Board);
            Assert.Equal(false, Gui.Setting("ShowBoardSelDiag"));
        }

        [Fact]
        public void ConnectWritesStepModeAndDisconnectDisablesTheControls()
        {
            // A separate connection first writes STEP_MODE 0x03 into each simulated chip and
            // closes, so the program's connect has to overwrite a value that differs from its own.
            var side = StandIn.Connect(3, false);
            for (int i = 0; i < 3; i++) side[i].SetParam("STEP_MODE", 0x03);
            side.Send(); side.Receive(); side.CloseConnection();
            using (var g = Connected(3))
            {
                // Only three chips are connected, so Dev3 stays disabled while Dev0 to Dev2 are
                // enabled.
                Assert.False(g.Ui(() => g.Get<RadioButton>("Dev3").Enabled));
                Assert.True(g.Ui(() => g.Get<Button>("moveBtn").Enabled));
                Assert.StartsWith("Board connected (", g.Ui(() => g.Get<ToolStripStatusLabel>("connectionToolStripStatusLabel").Text));
                for (int i = 0; i < 3; i++)
                    Assert.Equal(Dev(g, i)["STEP_MODE"].Value | 0x08, Chip(g, i, "STEP_MODE"));
                g.Click("connectBoardToolStripMenuItem");
                Gui.WaitUntil(() => !g.Ui(() => g.Get<Button>("moveBtn").Enabled));
                Assert.False(g.Ui(() => g.Get<RadioButton>("Dev0").Enabled));
                Assert.Equal("No board connected", g.Ui(() => g.Get<ToolStripStatusLabel>("connectionToolStripStatusLabel").Text));
            }
        }

        [Fact]
        public void ConnectErrorPaths()
        {
            using (var g = Gui.Start(1, 0))
            {
                // Environment variables steer the simulated board, so changing them between steps
                // changes what the next search for the board finds.
                Environment.SetEnvironmentVariable("BOARDSTUB_ABSENT", "1");
                g.Click("connectToolStripButton");
                Gui.WaitForm(f => f.Text == "Error" && f.Visible);                // the chips are set before Retry looks for the board again
                Environment.SetEnvironmentVariable("BOARDSTUB_ABSENT", null);
                Environment.SetEnvironmentVariable("BOARDSTUB_CHIPS", "0");
                Assert.Contains("STEVAL-PCC009V2", Gui.Answer("Error", DialogResult.Retry));
                // With no chips found, Ignore leads to the chain definition dialog, where the
                // device count is entered by hand; 2 gives a chain of two devices.
                Gui.Answer("No device found", DialogResult.Ignore);
                Form chainDiag = Gui.WaitForm(f => f is ChainDefinitionDialog && f.Visible);
                chainDiag.Invoke((Action)(() =>
                {
                    ((NumericUpDown)Gui.Get(chainDiag, "devCountNum")).Value = 2;
                    chainDiag.DialogResult = DialogResult.OK;
                }));
                Gui.WaitUntil(() => g.Ui(() => g.Get<RadioButton>("Dev1").Enabled));
                Assert.Equal(2, g.Get<xSpinFamilyChain>("_chain").DevCount);
            }
            using (var g = Gui.Start(1, 1))
            {
                g.Click("connectToolStripButton");
                // With 1 as the second start argument, connecting first shows a notice about the
                // daisy chain, and the connection still completes.
                Assert.Contains("daisy-chain", Gui.Answer("STEVAL-PCC009V1 Board connected", DialogResult.OK));
                Gui.WaitUntil(() => g.Ui(() => g.Get<RadioButton>("Dev0").Enabled));
            }
        }

        [Fact]
        public void ShownValuesFollowTheSelectedDevice()
        {
            using (var g = Connected(3))
            {
                SetNum(g, "markNum", 40);
                g.Click("markWRBtn");
                Check(g, "Dev2");
                SetNum(g, "markNum", -7);
                g.Click("markWRBtn");
                // In the 22-bit MARK register, -7 is 0x400000 - 7 = 0x3FFFF9.
                Assert.Equal(0x400000 - 7, Chip(g, 2, "MARK"));
                // Selecting another device reloads markNum from that device's value, so the 40
                // written for Dev0 comes back, and Dev1's chip MARK stays 0.
                Check(g, "Dev0");
                Assert.Equal(40m, g.Ui(() => g.Get<NumericUpDown>("markNum").Value));
                Check(g, "Dev2");
                Assert.Equal(-7m, g.Ui(() => g.Get<NumericUpDown>("markNum").Value));
                Assert.Equal(40, Chip(g, 0, "MARK"));
                Assert.Equal(0, Chip(g, 1, "MARK"));
            }
        }

        [Fact]
        public void MotionCommandsMoveTheSelectedChipOnly()
        {
            using (var g = Connected(2))
            {
                Check(g, "Dev1");
                SetNum(g, "moveNum", 500);
                Check(g, "movefwRBtn");
                g.Click("moveBtn");
                // Motion commands return before the motor stops; WaitIdle blocks until the chip
                // reports idle and returns a status word.
                StandIn.WaitIdle(Dev(g, 1));
                Assert.Equal(500, Chip(g, 1, "ABS_POS"));
                Assert.Equal(0, Chip(g, 0, "ABS_POS"));

                SetNum(g, "positionNum", -100);
                // For auto direction from 500 to -100, backward is 600 steps and forward around
                // the 0x400000-step range is 0x400000 - 600 steps, so the backward way is taken.
                Check(g, "gotoautoRBtn");
                g.Click("gotoBtn");
                StandIn.WaitIdle(Dev(g, 1));
                Assert.Equal(0x400000 - 100, Chip(g, 1, "ABS_POS"));
                Assert.Equal(0, Chip(g, 1, "STATUS") & 0x10);          // backward, the shorter way

                Check(g, "gotofwRBtn");
                SetNum(g, "positionNum", 30);
                g.Click("gotoBtn");
                StandIn.WaitIdle(Dev(g, 1));
                Assert.Equal(30, Chip(g, 1, "ABS_POS"));
                Assert.Equal(0x10, Chip(g, 1, "STATUS") & 0x10);

                SetNum(g, "markNum", 77);
                g.Click("markWRBtn");
                // markWRBtn first writes 77 into MARK, so GoMark has a target other than the
                // current position.
                g.Click("goMarkBtn");
                StandIn.WaitIdle(Dev(g, 1));
                Assert.Equal(77, Chip(g, 1, "ABS_POS"));
                g.Click("goHomeBtn");
                StandIn.WaitIdle(Dev(g, 1));
                Assert.Equal(0, Chip(g, 1, "ABS_POS"));

                SetNum(g, "speedNum", 300);
                Check(g, "runfwRBtn");
                g.Click("runBtn");
                // SPEED is compared with the conversion the device model itself uses for 300, so
                // rounding is the same on both sides.
                Assert.Equal(Victorinox.SpeedToRegister(300, 28), Chip(g, 1, "SPEED"));
                g.Click("SSBtn");
                Assert.Equal(0x00, Chip(g, 1, "STATUS") & 0x61);          // stopped, bridges on
                g.Click("SHBtn");
                Assert.Equal(0x01, Chip(g, 1, "STATUS") & 0x01);          // HiZ
                g.Click("stepClockBtn");
                Assert.Equal(0x8000, Chip(g, 1, "STATUS") & 0x8000);      // step-clock mode
                g.Click("HSBtn");
                Assert.Equal(0, Chip(g, 1, "STATUS") & 0x8001);
                // The other device's STATUS still reads 0x7E03, the same word UpdateStatus decodes
                // as icon 0 below.
                Assert.Equal(0x7E03, Chip(g, 0, "STATUS"));                 // device 0 untouched

                Check(g, "setMarkRBtn");
                g.Click("goUntilBtn");
                // GoUntil with setMarkRBtn runs until the switch input closes, then copies ABS_POS
                // into MARK.
                int st = StandIn.WaitIdle(Dev(g, 1));
                Assert.Equal(0x04, st & 0x04);                                // switch closed
                Assert.Equal(Chip(g, 1, "ABS_POS"), Chip(g, 1, "MARK"));     // ACT = MARK
                Check(g, "setHomeRBtn");
                // releaseSW with the home choice clears ABS_POS and leaves the switch reported
                // open.
                g.Click("releaseSWBtn");
                Assert.Equal(0, Chip(g, 1, "ABS_POS"));                       // ACT = HOME resets ABS_POS
                Assert.Equal(0, Chip(g, 1, "STATUS") & 0x04);
                g.Click("HHBtn");
                Assert.Equal(0x01, Chip(g, 1, "STATUS") & 0x01);
            }
        }

        [Fact]
        public void PositionAndSpeedReadWriteAndEnterKey()
        {
            using (var g = Connected(1))
            {
                SetNum(g, "absposNum", -1);
                g.Click("absposWRBtn");
                // -1 is written as 0x3FFFFF, its 22-bit two's complement form.
                Assert.Equal(0x3FFFFF, Chip(g, 0, "ABS_POS"));
                g.Click("absposRSTBtn");
                Assert.Equal(0, Chip(g, 0, "ABS_POS"));
                SetNum(g, "absposNum", 5);
                g.Click("absposRDBtn");
                // The read replaces the 5 just typed with the chip's 0, so the wait proves that a
                // read happened and the display is not stale.
                Gui.WaitUntil(() => g.Ui(() => g.Get<NumericUpDown>("absposNum").Value) == 0);

                SetNum(g, "markNum", -2097152);
                // The Enter-key handler is private and is invoked directly on the UI thread; Enter
                // in markNum writes the value just as markWRBtn does.
                g.Ui(() => Gui.Call(g.Main, "markNum_KeyDown", g.Get<NumericUpDown>("markNum"), new KeyEventArgs(Keys.Return)));
                // -2097152 is -2^21, stored as 0x400000 - 0x200000 = 0x200000 and read back as the
                // same negative number.
                Assert.Equal(0x200000, Chip(g, 0, "MARK"));
                SetNum(g, "markNum", 0);
                g.Click("markRDBtn");
                Gui.WaitUntil(() => g.Ui(() => g.Get<NumericUpDown>("markNum").Value) == -2097152);

                SetNum(g, "moveNum", 10);
                g.Ui(() => Gui.Call(g.Main, "moveNum_KeyDown", g.Get<NumericUpDown>("moveNum"), new KeyEventArgs(Keys.Return)));
                StandIn.WaitIdle(Dev(g, 0));
                SetNum(g, "speedNum", 150);
                g.Ui(() => Gui.Call(g.Main, "speedNum_KeyDown", g.Get<NumericUpDown>("speedNum"), new KeyEventArgs(Keys.Return)));
                g.Click("speedRDBtn");
                // The speed is read back asynchronously. The text box then shows the register in
                // units, beginning 149.99 instead of 150 because the stored register only
                // approximates the typed speed.
                Gui.WaitUntil(() => Dev(g, 0)["SPEED"].Value == Victorinox.SpeedToRegister(150, 28));
                Gui.WaitUntil(() => g.Ui(() => g.Get<TextBox>("speedTxt").Text) == Dev(g, 0)["SPEED"][0].ToString("U"));
                Assert.StartsWith("149.99", g.Ui(() => g.Get<TextBox>("speedTxt").Text));
            }
        }

        [Fact]
        public void StatusRefreshAutoRefreshAndLines()
        {
            using (var g = Connected(1))
            {
                // Because SPEED is read-only, the chip refuses this write, raising its error flag
                // and the FLAG line.
                Dev(g, 0).SetParam("SPEED", 1);                       // read-only: the chip flags NOTPERF_CMD
                Gui.WaitUntil(() => g.Get<xSpinFamilyChain>("_chain").FLAG);
                var polling = g.Get<DevicePolling>("_SysPolling");
                polling.FLAGpolling = true;                            // the FLAG line read by the auto-refresh
                polling.StartPolling();
                Func<Color> flagLabel = () => g.Ui(() => g.Get<ToolStripStatusLabel>("FLAGlineStatus").ForeColor);
                Gui.WaitUntil(() => flagLabel() == Color.Red);
                g.Click("statusrefreshBtn");                          // GetStatus reads and clears the flag
                // The first refresh reads a status with the error bit set, and the read clears the
                // flag, so the FLAG label returns to its normal colour. The second refresh turns
                // the error LED off.
                Gui.WaitUntil(() => g.Ui(() => g.Get<LedIndicator>("CmdErrorLed").Value));
                Gui.WaitUntil(() => flagLabel() == SystemColors.ControlText);
                g.Click("statusrefreshBtn");
                Gui.WaitUntil(() => !g.Ui(() => g.Get<LedIndicator>("CmdErrorLed").Value));
                Assert.True(g.Ui(() => g.Get<LedIndicator>("HiZLed").Value));
                polling.FLAGpolling = false;

                g.Ui(() => g.Get<CheckBox>("statusAutoRefreshChk").Checked = true);
                g.Ui(() => g.Get<CheckBox>("absposAutoRefreshChk").Checked = true);
                // Checking the box saves PollingSTATUS at once.
                Assert.True(Gui.Setting("PollingSTATUS") is true);
                // The move is sent from the device object, not from the window, so only the
                // auto-refresh can bring the new position and the end of the busy state onto the
                // screen.
                Dev(g, 0).Move(300, true);
                Gui.WaitUntil(() => g.Ui(() => g.Get<NumericUpDown>("absposNum").Value) == 300);
                Gui.WaitUntil(() => !g.Ui(() => g.Get<LedIndicator>("HiZLed").Value));
                Gui.WaitUntil(() => !g.Ui(() => g.Get<LedIndicator>("BusyLed").Value));
                g.Ui(() => g.Get<CheckBox>("statusAutoRefreshChk").Checked = false);
                g.Ui(() => g.Get<CheckBox>("absposAutoRefreshChk").Checked = false);
                // With both boxes cleared, the polling object reports that no polling is needed.
                Assert.False(g.Get<DevicePolling>("_SysPolling").isPollingNeeded);
            }
            // Restores the polling settings this test turned on.
            Gui.Set("PollingSTATUS", false);
            Gui.Set("PollingABS_POS", false);
        }

        [Fact]
        public void ResetLineAsksBeforeAsserting()
        {
            using (var g = Connected(1))
            {
                var chain = g.Get<xSpinFamilyChain>("_chain");
                // The checkbox handler shows a modal question, so the change is posted with
                // BeginInvoke; the UI call returns and this thread can answer the box.
                g.Ui(() => g.Main.BeginInvoke((Action)(() => g.Get<CheckBox>("resetChkBox").Checked = true)));
                Gui.Answer("Reset", DialogResult.No);
                Gui.WaitUntil(() => !g.Ui(() => g.Get<CheckBox>("resetChkBox").Checked));
                // No reverts the checkbox and leaves the RESET line released.
                Assert.False(chain.RESET);

                g.Ui(() => g.Main.BeginInvoke((Action)(() => g.Get<CheckBox>("resetChkBox").Checked = true)));
                Gui.Answer("Reset", DialogResult.Yes);
                Gui.WaitUntil(() => chain.RESET);
                // Asserting RESET colours the checkbox dark red; unchecking releases the line and
                // restores the normal colour.
                Assert.Equal(Color.DarkRed, g.Ui(() => g.Get<CheckBox>("resetChkBox").BackColor));
                g.Ui(() => g.Get<CheckBox>("resetChkBox").Checked = false);
                Assert.False(chain.RESET);
                Assert.Equal(SystemColors.Control, g.Ui(() => g.Get<CheckBox>("resetChkBox").BackColor));
            }
        }

        [Fact]
        public void SaveAllAndOpenAllGoThroughTheChips()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dspin-save-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string f0 = Path.Combine(dir, "a.dsc"), f1 = Path.Combine(dir, "b.dsc");
            using (var g = Connected(2))
            {
                // SetParam writes the chip, while the Value change after it alters only the host
                // copy. A save that reads the chips therefore puts 0x123 in the file.
                Dev(g, 1).SetParam("ACC", 0x123);
                Assert.Equal(0x123, Chip(g, 1, "ACC"));
                Dev(g, 1)["ACC"].Value = 0x55;                 // only the chip holds 0x123 now

                Form d = SaveLoad(g, "saveToolStripButton", f0, f1);
                var probe = new L6472(0, "probe");
                // The file may be absent or half written at first, so loading it is retried until
                // ACC reads 0x123.
                Gui.WaitUntil(() =>
                {
                    try { probe.LoadDeviceSetup(f1); } catch (Exception) { return false; }   // not yet written
                    return probe["ACC"].Value == 0x123;
                });

                // saving again asks before overwriting; No keeps the dialog open
                d = SaveLoad(g, "saveToolStripButton", f0, f1);
                // Device numbers in these messages start at 1: the Dev0CfgTxt file is "Device 1"
                // and the Dev1CfgTxt file is "Device 2".
                Gui.Answer("Device 1: Overwrite existing configuration file", DialogResult.No);
                g.Click("CancelBtn", d);

                // a read-only file is refused
                File.SetAttributes(f0, FileAttributes.ReadOnly);
                d = SaveLoad(g, "saveToolStripButton", f0, f1);
                Gui.Answer("Device 1: Read-only configuration file", DialogResult.OK);
                g.Click("CancelBtn", d);
                File.SetAttributes(f0, FileAttributes.Normal);

                // open: a missing file is refused, a good one is written to the chip
                d = SaveLoad(g, "openToolStripButton", f0, Path.Combine(dir, "none.dsc"));
                Gui.Answer("Device 2: File does not exist", DialogResult.OK);
                // f0 now holds a file with no device setup, so Device 1 fails with Bad file format
                // while Device 2 still loads f1.
                File.WriteAllText(f0, "<x/>");
                d.Invoke((Action)(() => ((TextBox)Gui.Get(d, "Dev1CfgTxt")).Text = f1));
                g.Click("OkBtn", d);
                Assert.Contains("Bad file format", Gui.Answer("Device 1: Error", DialogResult.OK));
                // The host copy is changed again, so the wait can pass only through the value
                // loaded from f1 into the chip.
                Dev(g, 1)["ACC"].Value = 0x55;
                Gui.WaitUntil(() => Chip(g, 1, "ACC") == 0x123);

                // one device's setup opened while the chip is polled: read-only registers are not written
                string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").Substring(0, 6) + ".dsc");
                Dev(g, 0).SaveDeviceSetup(other);
                // LoadMainFormSetup opens a file dialog and a message box, so it is posted with
                // BeginInvoke and both are answered from this thread.
                g.Main.BeginInvoke((Action)(() => Gui.Call(g.Main, "LoadMainFormSetup")));
                Gui.ChooseFile(g.Get<FileDialog>("MFopenFileDialog"), other);
                Gui.Answer("Device #0 configuration updated.", DialogResult.OK);
                Assert.Equal(0, Chip(g, 0, "STATUS") & 0x80);
                File.Delete(other);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Shared by save and open: clicks the toolbar button, fills in both device paths, presses
        /// OK and returns the dialog, which can stay open after a refusal.
        /// </summary>
        static Form SaveLoad(Gui g, string button, string f0, string f1)
        {
            g.Click(button);
            Form d = Gui.WaitForm(f => f is SaveLoadAllDialog && f.Visible);
            d.Invoke((Action)(() =>
            {
                ((TextBox)Gui.Get(d, "Dev0CfgTxt")).Text = f0;
                ((TextBox)Gui.Get(d, "Dev1CfgTxt")).Text = f1;
            }));
            g.Click("OkBtn", d);
            return d;
        }

        [Fact]
        public void ToolWindowsOpenOnceAboutHelpAndExit()
        {
            using (var g = Connected(1))
            {
                g.Click("regmapToolStripButton");
                Form rm = Gui.WaitForm(f => f is RegMapForm && f.Visible);
                // A second request for the register map must bring back the open window instead of
                // opening another; the same holds for the script window below.
                g.Click("registerMapToolStripMenuItem");
                g.Click("devcfgToolStripButton");
                Gui.WaitForm(f => f is DevCfgForm && f.Visible);
                g.Click("debugToolStripButton");
                Gui.WaitForm(f => f is IPYScriptForm && f.Visible);
                g.Click("debugToolStripMenuItem");
                // An empty UI call returns only after the clicks queued before it have been
                // handled, so the count sees their effect.
                g.Ui(() => { });
                int n = 0;
                g.Ui(() => { foreach (Form f in Application.OpenForms) if (f is RegMapForm || f is IPYScriptForm) n++; });
                Assert.Equal(2, n);

                g.Click("aboutToolStripMenuItem");
                Gui.Answer("About", DialogResult.OK);

                // Help is checked only by its file sitting beside the program assembly, not by
                // opening it.
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "dSPINEvalTool.chm")));

                g.Click("exitToolStripMenuItem");
                // Exit must close the open tool windows and stop the chain's communication thread.
                Gui.WaitUntil(() => g.Main.IsDisposed || !g.Main.Visible);
                Assert.True(rm.IsDisposed);
                Assert.False(g.Get<xSpinFamilyChain>("_chain").CommunicationThreadEnabled);
            }
        }

        [Fact]
        public void StatusDecodingDrivesTheIconAndLeds()
        {
            using (var g = Gui.Start(1, 0))
            {
                var reg = new L6472(0, "x")["STATUS"];
                // Sets a fresh STATUS register, runs the private UpdateStatus on the UI thread and
                // returns the motion icon index it chose.
                Func<int, int> icon = v =>
                {
                    reg.Value = v;
                    return g.Ui(() => { Gui.Call(g.Main, "UpdateStatus", reg); return g.Get<LedImgEnum>("MotStatusIco").Value; });
                };
                Assert.Equal(0, icon(0x7E03));
                Assert.Equal(1, icon(0x7E72));      // forward, constant speed
                Assert.Equal(2, icon(0x7E30));      // forward, accelerating
                Assert.Equal(3, icon(0x7E50));      // forward, decelerating
                Assert.Equal(4, icon(0x7E62));      // backward run
                Assert.Equal(5, icon(0x7E20));
                Assert.Equal(6, icon(0x7E40));
                // Clearing only bit 10 gives the warning colour Gold. Clearing bits 9 to 12
                // together also clears that bit but shows Red, and lights the UVLO and OCD LEDs.
                icon(0x7E03 & ~(1 << 10));           // thermal warning
                Assert.Equal(Color.Gold, g.Ui(() => g.Get<LedIndicator>("ThermalStatusLed").LEDColor));
                Assert.True(g.Ui(() => g.Get<LedIndicator>("ThermalStatusLed").Value));
                icon(0x7E03 & ~(1 << 11) & ~(1 << 10) & ~(1 << 9) & ~(1 << 12));   // shutdown wins
                Assert.Equal(Color.Red, g.Ui(() => g.Get<LedIndicator>("ThermalStatusLed").LEDColor));
                Assert.True(g.Ui(() => g.Get<LedIndicator>("UVLOLed").Value && g.Get<LedIndicator>("OCDLed").Value));
                // Setting bit 0x0100 on the idle word lights the command error LED.
                icon(0x7E03 | 0x0100);
                Assert.True(g.Ui(() => g.Get<LedIndicator>("CmdErrorLed").Value));
            }
        }
    }
}
