/*
 * Drives the BEMF compensation window. Open asks the main form on its UI thread to show the window
 * and waits until it is visible. Num and Set read and write its NumericUpDown fields by name
 * through Invoke, and Motor enters one fixed motor. The first test checks the computed registers
 * and curve against the conversion helpers, then the error and warning paths and the settings kept
 * on close. The second saves a setup, changes fields, reopens the file and rejects a file of
 * another kind. Each test restores the settings or deletes the file it created.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GUI;
using UserControlLibrary;
using xSpinFamily;
using Xunit;

namespace Tests
{
    public class BemfWindowTests
    {
        static Form Open(Gui g)
        {
            g.Ui(() => ((MainForm)g.Main).CallBEMFcompensateForm());
            return Gui.WaitForm(f => f is BEMFcompensateForm && f.Visible);
        }

        /// <summary>
        /// Reads on the control's thread through Invoke and unboxes the returned decimal.
        /// </summary>
        static decimal Num(Form w, string name) { return (decimal)w.Invoke((Func<decimal>)(() => ((NumericUpDown)Gui.Get(w, name)).Value)); }

        static void Set(Form w, string name, decimal v) { w.Invoke((Action)(() => ((NumericUpDown)Gui.Get(w, name)).Value = v)); }

        static void Motor(Form w)
        {
            // These inputs fix every expected figure in the first test. For example, LNum 3
            // corresponds to L = 0.003 in its formulas.
            Set(w, "VSNum", 24); Set(w, "IpkRunNum", 1.0m); Set(w, "IpkHoldNum", 0.5m);
            Set(w, "KENum", 0.05m); Set(w, "RNum", 2m); Set(w, "LNum", 3m); Set(w, "targetSpeedNum", 500);
        }

        [Fact]
        public void MotorValuesGiveTheRegisterValuesAndACurve()
        {
            using (var g = Gui.Start(1, 0))
            {
                Form w = Open(g);
                Motor(w);
                w.Invoke((Action)(() => ((Button)Gui.Get(w, "CalcBtn")).PerformClick()));
                // Ir is the peak current, √2 × 1.0 ≈ 1.414. wb = R / L / 2π = 2 / 0.003 / 6.283 ≈
                // 106.1, so the IntSpd register expected below comes from 4 × wb ≈ 424.4.
                double Ir = Math.Sqrt(2) * 1.0, L = 0.003, R = 2, K = 0.05, Vs = 24, wb = R / L / 2 / Math.PI;
                Assert.Equal(Victorinox.PercentToRegister(Math.Sqrt(2) * 0.5 * R / Vs, 8), (int)Num(w, "KvalHoldNum"));   // r.m.s. to peak, as the others
                Assert.Equal(Victorinox.PercentToRegister(Ir * R / Vs, 8), (int)Num(w, "KvalAccNum"));
                // StSlp expects K / (4 × Vs) = 0.05 / 96 ≈ 0.00052.
                Assert.Equal(Victorinox.SlopeToRegister(K / (4 * Vs)), (int)Num(w, "StSlpNum"));
                // FnSlpAcc adds the inductive term 2π × Ir × L ≈ 0.0267 to K, giving 0.0767 / 96 ≈
                // 0.0008.
                Assert.Equal(Victorinox.SlopeToRegister((2 * Math.PI * Ir * L + K) / (4 * Vs)), (int)Num(w, "FnSlpAccNum"));
                Assert.Equal(Victorinox.SpeedToRegister(4 * wb, 26), (int)Num(w, "IntSpdNum"));
                var plot = (PlotterGraphPaneEx)Gui.Get(w, "bemfCurveGraph1");
                Assert.Single(plot.Sources);
                // The first sample is compared with the register actually shown, converted back
                // and scaled by 100, to two decimals, so register rounding is included in the
                // expectation.
                Assert.Equal(100 * (float)Victorinox.RegisterToPercent((int)Num(w, "KvalAccNum"), 8), plot.Sources[0].Samples[0].y, 2);

                Set(w, "KvalAccNum", 10);                                    // an edited register redraws the curve
                // The test polls for the new first sample rather than asserting it at once.
                Gui.WaitUntil(() => Math.Abs(plot.Sources[0].Samples[0].y - 100 * (float)Victorinox.RegisterToPercent(10, 8)) < 0.01);

                // With the link box unchecked, the next calculation must give two sources in
                // stacked layout.
                w.Invoke((Action)(() => ((CheckBox)Gui.Get(w, "linkCurrChkBox")).Checked = false));
                w.Invoke((Action)(() => ((Button)Gui.Get(w, "CalcBtn")).PerformClick()));
                Assert.Equal(2, plot.Sources.Count);
                Assert.Equal(PlotterGraphPaneEx.LayoutMode.STACKED, plot.Layout);

                Set(w, "RNum", 40);                                           // KVAL beyond its register: refused
                // The click goes through g.Click, and then the error dialog with this title is
                // answered with OK and its text is checked for KVAL.
                g.Click("CalcBtn", w);
                Assert.Contains("KVAL", Gui.Answer("BEMF Compensation error", DialogResult.OK));

                // R returns to 2 so that KVAL fits again, and only the raised speed is left to
                // trigger the warning label.
                Set(w, "RNum", 2); Set(w, "targetSpeedNum", 16000);          // more current than the supply allows
                w.Invoke((Action)(() => ((Button)Gui.Get(w, "CalcBtn")).PerformClick()));
                Assert.StartsWith("Warning!", (string)w.Invoke((Func<string>)(() => ((Label)Gui.Get(w, "warningLbl")).Text)));

                // Closing the window is what stores VS 24 and the unchecked link box in the
                // settings read next.
                w.Invoke((Action)(() => w.Close()));
                Assert.Equal(24.0, Gui.Setting("BEMFCompForm_VS"));
                Assert.Equal(false, Gui.Setting("BEMFCompForm_LinkCurr"));
            }
            // After the GUI is disposed, the two settings this test changed are set back to 8.0
            // and true.
            Gui.Set("BEMFCompForm_VS", 8.0);
            Gui.Set("BEMFCompForm_LinkCurr", true);
        }

        [Fact]
        public void SavedSetupOpensBackIntoTheFields()
        {
            // Six hex characters of a new GUID give a temporary file name ending in .dsb.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").Substring(0, 6) + ".dsb");
            using (var g = Gui.Start(1, 0))
            {
                Form w = Open(g);
                Motor(w);
                g.Click("saveToolStripButton", w);
                Gui.ChooseFile((FileDialog)Gui.Get(w, "BEMFsaveFileDialog"), file);
                // The test waits until the file exists and is non-empty before reading it.
                Gui.WaitUntil(() => File.Exists(file) && new FileInfo(file).Length > 0);
                Assert.Contains("BEMFSetup", File.ReadAllText(file));
                Set(w, "VSNum", 9); Set(w, "KENum", 0.2m); Set(w, "targetSpeedNum", 100);
                g.Click("openToolStripButton", w);
                Gui.ChooseFile((FileDialog)Gui.Get(w, "BEMFopenFileDialog"), file);
                // Reopening must bring back Motor's 24, 0.05 and 500 over the changed 9, 0.2 and
                // 100.
                Gui.WaitUntil(() => Num(w, "VSNum") == 24 && Num(w, "KENum") == 0.05m && Num(w, "targetSpeedNum") == 500);

                // The same path is overwritten with a device register setup, which this window
                // refuses with "Bad file format".
                new L6472(0, "x").SaveDeviceSetup(file);                                  // another kind of file: a register setup
                g.Click("openToolStripButton", w);
                Gui.ChooseFile((FileDialog)Gui.Get(w, "BEMFopenFileDialog"), file);
                Assert.Contains("Bad file format", Gui.Answer("Open configuration error", DialogResult.OK));
            }
            // The file is deleted after the GUI is disposed.
            File.Delete(file);
        }
    }
}
