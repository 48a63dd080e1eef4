/*
 * Computes back-EMF compensation register values for a stepper driver from motor and application
 * parameters, plots the resulting compensation curves, and writes the registers to a device chosen
 * from a chain. The Evaluate button runs EvaluateRegValues, which turns the currents, supply, Ke,
 * R and L into KVAL, slope and intersect-speed fractions. It converts them to register values,
 * range-checks them all and, only if every value is valid, fills the register controls and redraws
 * through EvaluateBEMFCurve and GenerateCurve. Edits to those register controls flow back through
 * BEMFParam_ValueChanged into the same shared fraction fields, so the graph follows what Write
 * would send. Board and chain events enable or disable the device controls, and setups persist in
 * settings and in XML files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using xSpinFamily;
using GUI;
using System.IO;
using UserControlLibrary;

namespace GUI
{
    public class BEMFcompensateForm : Form
    {
        private const double ALPHA = 1.570796327;
        /// <summary>
        /// Converts the r.m.s. currents typed by the user into peak values, and converts back for
        /// the warning text.
        /// </summary>
        private const double SQRT2 = 1.414213562;
        /// <summary>
        /// Number of samples in each plotted curve, and also the divisor that sets the x spacing
        /// from the target speed.
        /// </summary>
        private const int NPOINT = 100;
        private const int MAX_GRAPH_REFRESH_RATE = 30;

        /* Evaluated parameters */
        private double _dFinalSpeed;
        /// <summary>
        /// Evaluated values shared by EvaluateRegValues, BEMFParam_ValueChanged and
        /// EvaluateBEMFCurve. KVAL values are fractions of the supply, slopes are in supply
        /// fraction per step/s, and _dIntSpd and _dFinalSpeed are in step/s.
        /// </summary>
        private double _dKvalAcc;
        private double _dKvalRun;
        private double _dKvalDec;
        private double _dKvalHold;
        private double _dStSlp;
        private double _dFnSlpAcc;
        private double _dFnSlpDec;
        private double _dIntSpd;

        /// <summary>
        /// Starts frozen so that the ValueChanged events raised while the form is built and loaded
        /// do not draw a curve before any values are evaluated. The timer is not started yet, so
        /// the graph stays frozen until EvaluateRegValues clears the flag.
        /// </summary>
        private bool _FreezeGraph = true;
        /// <summary>
        /// One-shot throttle timer for graph redraws. BEMFParam_ValueChanged starts it, and its own
        /// Tick handler stops it again.
        /// </summary>
        System.Windows.Forms.Timer _GraphUpdateTimer = new Timer();

        /// <summary>
        /// The chain comes from the caller and must not be null, because the constructor and
        /// LinkBoardEvents dereference it at once. _device is assigned only by the combo box
        /// selection handler and stays null until a device is selected.
        /// </summary>
        private xSpinFamilyChain _chain = null;
        private xSpinFamilyDevice _device = null;
        /// <summary>
        /// Zero-based chain index. The constructor receives it, InitDeviceComboBox uses it as
        /// SelectedIndex, and Board_Disconnect resets it to 0.
        /// </summary>
        private int _FormSelectedDev = 0;

        /*****************************************************************************************/
        /* Construttore */
        public BEMFcompensateForm(xSpinFamilyChain c, int seldev)
        {
            // The designer setup must run first, because everything below sets properties on the
            // controls it creates. The frozen flag keeps ValueChanged events raised during this
            // setup from drawing.
            InitializeComponent();

            _chain = c;
            _FormSelectedDev = seldev;

            // These settings run after the designer code, so they replace the designer's empty
            // label and box colours.
            bemfCurveGraph1.smoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            bemfCurveGraph1.hasBoundingBox = true;
            bemfCurveGraph1.hasMovingGrid = false;
            bemfCurveGraph1.LabelColor = SystemColors.ActiveCaptionText;
            bemfCurveGraph1.GraphBoxColor = SystemColors.ActiveCaptionText;

            // The name says "rate", but the value is the timer interval in milliseconds. The graph
            // is redrawn at most once per 30 ms while register values are being edited.
            _GraphUpdateTimer.Interval = MAX_GRAPH_REFRESH_RATE;
            // The Tick handler is attached only once. The timer stays stopped until the first
            // throttled redraw starts it.
            _GraphUpdateTimer.Tick += new EventHandler(_GraphUpdateTimer_Tick);


            // Carica le impostazioni salvate
            LoadSettingValues();

            // Handlers are linked before the device list is filled. The FormClosing handler
            // removes them again, so the same chain can outlive this form.
            LinkBoardEvents();

            // The write and device controls are enabled only when the chain is initialised and its
            // communication thread is running.
            if (_chain.Initializated)
            {
                // seldev must be less than the chain's device count, because setting SelectedIndex
                // to an index outside the list throws.
                InitDeviceComboBox();
                // Enabling depends on the communication thread, so a chain that is initialised but
                // idle still opens with Write and device selection disabled.
                EnableControls(_chain.CommunicationThreadEnabled);
            }
            else EnableControls(false);
        }
        /*****************************************************************************************/
        private void _GraphUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // One-shot timer: it lifts the freeze set in BEMFParam_ValueChanged, so the next value
            // change can redraw.
            _GraphUpdateTimer.Stop();
            _FreezeGraph = false;
        }

        /*****************************************************************************************/
        /* Carica le impostazioni salvate */
        private void LoadSettingValues()
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException when a stored setting lies
            // outside the control's Minimum/Maximum. Loading stops at the first such value, and
            // the remaining controls keep their designer defaults.
            try
            {
                VSNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_VS;
                IpkAccNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_AccCurr;
                IpkDecNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_DecCurr;
                IpkHoldNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_HoldCurr;
                // IpkRunNum raises RunCurrent_ValueChanged. While the checkbox is still checked
                // (its designer default), this copies the running current over the acceleration
                // and deceleration values loaded just above.
                IpkRunNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_RunCurr;
                KENum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_ke;
                RNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_phRes;
                // The inductance is stored in mH, as the control shows it, and is converted to
                // henries only in EvaluateRegValues.
                LNum.Value = (decimal)GUI.Properties.Settings.Default.BEMFCompForm_phInd;
                // Setting Checked raises CheckedChanged, which also copies the running current
                // into the acceleration and deceleration currents when linked.
                linkCurrChkBox.Checked = GUI.Properties.Settings.Default.BEMFCompForm_LinkCurr;
            }
            catch (ArgumentOutOfRangeException)
            {
                // Only a message is shown. The form still opens, with the values loaded before the
                // failure.
                MessageBox.Show("Initialization error." + Environment.NewLine + "Error on loading the stored application setup",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
           }
        }

        /*****************************************************************************************/
        /* Salva le impostazioni */
        private void SaveSettingValues()
        {
            // Values go into the in-memory settings object only; this method does not call Save on
            // it.
            GUI.Properties.Settings.Default.BEMFCompForm_VS = (double)VSNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_AccCurr = (double)IpkAccNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_DecCurr = (double)IpkDecNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_HoldCurr = (double)IpkHoldNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_RunCurr = (double)IpkRunNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_ke = (double)KENum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_phRes = (double)RNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_phInd = (double)LNum.Value;
            GUI.Properties.Settings.Default.BEMFCompForm_LinkCurr = linkCurrChkBox.Checked;
        }

        /*****************************************************************************************/
        /* Salva le impostazioni */
        private void BEMFcompensateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved before the board events are unhooked, so the values the user left
            // on screen are kept.
            SaveSettingValues();
            UnLinkBoardEvents();
        }

        /*****************************************************************************************/
        /* Collega gli eventi della scheda */
        private void LinkBoardEvents()
        {
            // BoardReset and BoardDisconnection share one handler, so both events lead to the same
            // disabled state.
            _chain.Board.BoardInitOK += new EventHandler(Board_Init);
            _chain.Board.BoardDisconnection += new EventHandler(Board_Disconnect);
            _chain.Board.BoardReset += new EventHandler(Board_Disconnect);
            _chain.CommunicationThreadStarted += new EventHandler(Chain_CommunicationThreadStarted);
            _chain.CommunicationThreadStopped += new EventHandler(Chain_CommunicationThreadStopped);
        }
        /*****************************************************************************************/
        /* Scollega gli eventi della scheda */
        private void UnLinkBoardEvents()
        {
            // A new delegate removes the earlier one because delegates compare equal by target and
            // method. This must run on closing, otherwise the chain keeps calling into a closed
            // form.
            _chain.Board.BoardInitOK -= new EventHandler(Board_Init);
            _chain.Board.BoardDisconnection -= new EventHandler(Board_Disconnect);
            _chain.Board.BoardReset -= new EventHandler(Board_Disconnect);
            _chain.CommunicationThreadStarted -= new EventHandler(Chain_CommunicationThreadStarted);
            _chain.CommunicationThreadStopped -= new EventHandler(Chain_CommunicationThreadStopped);
        }
        /*****************************************************************************************/
        /* Popola la combo box della selezione del dispositivo */
        private void InitDeviceComboBox()
        {
            // Clearing first removes the designer's string items "1" to "4" and the items from any
            // earlier BoardInitOK. The selection handler unboxes items as int, which only the
            // items added below satisfy.
            devToolStripComboBox.Items.Clear();
            for (int i = 0; i < _chain.DevCount; i++)
            {
                // Items are 1-based device numbers stored as ints; the selection handler subtracts
                // 1 to get the chain index.
                devToolStripComboBox.Items.Add(i + 1);
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which assigns _device.
            devToolStripComboBox.SelectedIndex = _FormSelectedDev;
        }
        /*****************************************************************************************/
        /* Cambio selezione dispositivo */
        private void devToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, item 2 gives chain index 1.
            _FormSelectedDev = ((int)devToolStripComboBox.SelectedItem) - 1;
            // WriteRegs_Click and WriteReg use this device. Before any selection it is null.
            _device = _chain[_FormSelectedDev];
        }
        /*****************************************************************************************/
        /* Cambio impostazione link correnti */
        private void linkCurrChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // The field mirrors the checkbox, while RunCurrent_ValueChanged and EvaluateBEMFCurve
            // read linkCurrChkBox.Checked directly.
            _linkCurrents = linkCurrChkBox.Checked;
            if (_linkCurrents)
            {
                // While linked, acceleration and deceleration currents follow the running current
                // and cannot be edited.
                IpkAccNum.Enabled = false;
                IpkDecNum.Enabled = false;
                // Copying IpkRunNum here makes linking take effect at once, not only at the next
                // change of the running current.
                decimal val = IpkRunNum.Value;
                IpkAccNum.Value = val;
                IpkDecNum.Value = val;
            }
            else
            {
                IpkAccNum.Enabled = true;
                IpkDecNum.Enabled = true;
            }
        }
        /*****************************************************************************************/
        /* Cambio valori correnti */
        private bool _linkCurrents = true;
        /// <summary>
        /// Both IpkRunNum and targetSpeedNum raise this handler. In either case it reads IpkRunNum,
        /// so a speed change only copies the running current again while the currents are linked.
        /// </summary>
        private void RunCurrent_ValueChanged(object sender, EventArgs e)
        {
            if (linkCurrChkBox.Checked)
            {
                decimal val = IpkRunNum.Value;
                IpkAccNum.Value=val;
                IpkDecNum.Value=val;
            }
        }
        
        /*****************************************************************************************/
        /* Esegue le valutazioni per disegnare la curva */
        private void EvaluateBEMFCurve()
        {
            // The sources are rebuilt on every redraw, so curves from an earlier evaluation are
            // never shown next to new ones.
            bemfCurveGraph1.Sources.Clear();

            // X spacing per sample in step/s, chosen so the 100 samples reach about the target
            // speed. For example, 1000 step/s gives a spacing of 10, so x spans 0 to 990.
            float fStpPerVDiv = (float)Math.Ceiling(_dFinalSpeed/NPOINT);
            // The acceleration curve is always built. With the currents linked, Ia equals Id, so
            // the evaluated acceleration and deceleration values match and this one curve stands
            // for both.
            DataSource pacc = GenerateCurve((float)_dKvalAcc, (float)_dIntSpd, (float)_dStSlp, (float)_dFnSlpAcc, fStpPerVDiv);

            if (linkCurrChkBox.Checked)
            {
                bemfCurveGraph1.Layout = PlotterGraphPaneEx.LayoutMode.SIMPLE;
                pacc.Name="BEMF compensation curve";
                pacc.GraphColor = Color.Blue;
                bemfCurveGraph1.Sources.Add(pacc);
            }
            else
            {
                bemfCurveGraph1.Layout = PlotterGraphPaneEx.LayoutMode.STACKED;
                pacc.Name="BEMF compensation curve (Acceleration)";
                pacc.GraphColor=Color.Blue;
                bemfCurveGraph1.Sources.Add(pacc);
                // Both curves use the same x spacing and the same number of samples, so their x
                // axes line up.
                DataSource pdec = GenerateCurve((float)_dKvalDec, (float)_dIntSpd, (float)_dStSlp, (float)_dFnSlpDec, fStpPerVDiv);
                pdec.Name = "BEMF compensation curve (Deceleration)";
                pdec.GraphColor = Color.DarkGreen;
                bemfCurveGraph1.Sources.Add(pdec);
            }

            // A vertical grid line every 10 samples.
            bemfCurveGraph1.grid_distance_x = fStpPerVDiv * 10;
            bemfCurveGraph1.XD0 = 0;
            // The x range ends at the last acceleration sample, 99 times the spacing. The
            // deceleration curve ends at the same x, so one range fits both curves.
            bemfCurveGraph1.XD1 = pacc.XMax;
            bemfCurveGraph1.off_X = 0;
        }

        /// <summary>
        /// Builds NPOINT samples of a piecewise-linear curve in percent of the supply. It starts at
        /// 100 * kval and rises by the start or final slope at each step. For example, kval 0.177,
        /// stslp 0.03125 and spacing 10 give y0 = 17.7 and y1 = 17.7 + 100 * 0.03125 * 10 = 48.95.
        /// </summary>
        DataSource GenerateCurve(float kval, float ispd, float stslp, float fnslp, float spacing)
        {
            DataSource ds = new DataSource();
            cPoint[] p = new cPoint[NPOINT];

            /* Inizializzo i punti curva */
            p[0].x = 0;
            p[0].y = 100 * kval;
            for (int i = 1; i < NPOINT; i++)
            {
                // x grows by the same spacing at each step, so sample i lies at i * spacing
                // step/s.
                p[i].x = p[i-1].x + spacing;
                // Y is in percent of the supply. The slope used depends on whether the previous
                // point lies below the intersect speed: ST_SLP below it, FN_SLP above it. Each
                // step adds 100 * slope * spacing.
                p[i].y = p[i-1].y + 100 * (p[i-1].x < ispd ? stslp * spacing : fnslp * spacing);
                // Clamped because the compensation cannot exceed 100 % of the supply.
                if (p[i].y > 100) p[i].y = 100;
            }
            // Auto scaling is turned off on both axes, so the explicit y range and grid distances
            // set below are used.
            ds.Samples = p;
            ds.AutoScaleX = false;
            ds.AutoScaleY = false;
            // 5 % of margin is left below and above the curve.
            ds.SetDisplayRangeY(-5, ds.YMax + 5);
            
            // Curves that stay at or below 60 % get a finer 10 % grid; taller ones get 20 %.
            if (ds.YMax<=60)
                ds.SetGridDistanceY(10);
            else
                ds.SetGridDistanceY(20);

            return ds;
        }


        /*****************************************************************************************/
        /* Eventi notificati dalla board */
        private void Board_Disconnect(object sender, EventArgs e)
        {
            // After a disconnect or reset the selection falls back to the first device.
            _FormSelectedDev = 0;
            // Write and device selection stay disabled until the communication thread starts
            // again.
            EnableControls(false);
        }
        /*****************************************************************************************/
        private void Board_Init(object sender, EventArgs e)
        {
            // A new board init fills the device list again and restores the selection to
            // _FormSelectedDev, which a disconnect has reset to 0.
            InitDeviceComboBox();
        }
        /*****************************************************************************************/
        private void Chain_CommunicationThreadStopped(object sender, EventArgs e)
        {
            // Marshalled onto the UI thread, because this event can be raised from the
            // communication thread.
            this.UIThread(delegate { EnableControls(false);});
        }
        /*****************************************************************************************/
        private void Chain_CommunicationThreadStarted(object sender, EventArgs e)
        {
            // Write and device selection are enabled again once the chain's communication thread
            // is running.
            EnableControls(true);
        }

        /*****************************************************************************************/
        /* Abilita/disabilita controlli */
        private void EnableControls(bool en)
        {
            devToolStripComboBox.Enabled = en;
            toolStripLabel1.Enabled = en;
            // The register controls and the Evaluate button are never disabled here, so values can
            // be computed without a board.
            WriteRegsBtn.Enabled = en;
        }

        /*****************************************************************************************/
        /* Evento premuto bottone calcola */
        private void Calc_Click(object sender, EventArgs e)
        {
            // The success flag is not used here, because EvaluateRegValues reports its own errors
            // in a message box.
            EvaluateRegValues();
        }

        /// <summary>
        /// Returns false when any converted register value exceeds its control's range; the
        /// register controls and graph then stay unchanged. Otherwise it updates both and returns
        /// true.
        /// </summary>
        private bool EvaluateRegValues()
        {
            // Cleared first, so a warning from an earlier run disappears once the running current
            // is reachable.
            warningLbl.Text = "";
            
            /* Carico nelle variabili i valori delle correnti in A */
            double Ia = SQRT2 * (double)IpkAccNum.Value;
            double Id = SQRT2 * (double)IpkDecNum.Value;
            double Ir = SQRT2 * (double)IpkRunNum.Value;
            double Ih = SQRT2 * (double)IpkHoldNum.Value;

            /* Valori del Vsupply in V e di K in V/Hz */
            double Vsupply = (double)VSNum.Value;
            double K = (double)KENum.Value;


            /* Valore di Ls in H e di Rs in Ohm*/
            double L = (double)(LNum.Value) / 1000;
            double R = (double)(RNum.Value);
            // Corner frequency R/(2*pi*L). For example, R = 1 ohm and L = 1 mH give about 159.2
            // Hz.
            double wb = R / L / 2 / Math.PI; //(BEMF corner frequency)

            double Kst, Kpa, Kpd;
            // Below the intersect speed only the back-EMF constant sets the slope.
            Kst = K;
            // Above the corner frequency, the inductive drop 2*pi*I*L is added to the back-EMF
            // constant for acceleration and deceleration.
            Kpa = 2 * Math.PI * Ia * L + K;
            Kpd = 2 * Math.PI * Id * L + K;

            // Target speed in step/s. EvaluateBEMFCurve also uses it to set the plotted x range.
            _dFinalSpeed = (double)targetSpeedNum.Value;
            // When K times a quarter of the target speed exceeds the supply, the numerator is
            // negative and the warning always appears. With the defaults of 8 V, 1 V/Hz and 1000
            // step/s, the numerator is 8 - 250 = -242.
            double Vh;
            // Highest peak current that the supply can push at the target speed. The speed in
            // step/s is divided by 4 to give the frequency used with K and wb. The result is
            // compared with the peak running current to raise the warning.
            Vh = (Vsupply - (K * _dFinalSpeed / 4)) / (R + (2 * Math.PI * L * (_dFinalSpeed / 4 - wb)));

            // The limit is shown as r.m.s. (Vh / SQRT2), matching the input fields. This is only a
            // warning; evaluation continues.
            if (Ir > Vh) warningLbl.Text = String.Format("Warning!\nMaximum current @ {0:G0} Step/s is {1:G3} A r.m.s.", _dFinalSpeed, Vh / SQRT2);

            // KVAL values are fractions of the supply voltage. For example, 1 A r.m.s. with R = 1
            // ohm and VS = 8 V gives 1.414 * 1 / 8 = 0.177.
            _dKvalHold = Ih * R / Vsupply;
            // Acceleration and deceleration use the same resistive formula as hold, each with its
            // own peak current.
            _dKvalAcc = Ia * R / Vsupply;
            _dKvalDec = Id * R / Vsupply;
            // Slopes are in supply fraction per step/s. For example, K = 1 V/Hz and VS = 8 V give
            // 1 / 32 = 0.03125.
            _dStSlp = Kst / (4 * Vsupply);
            // The final slopes add the inductive term, so they are larger than ST_SLP whenever the
            // current and the inductance are above zero.
            _dFnSlpAcc = Kpa / (4 * Vsupply);
            _dFnSlpDec = Kpd / (4 * Vsupply);
            // Intersect speed in step/s: four times the corner frequency. For example, 159.2 Hz
            // gives about 637 step/s.
            _dIntSpd = 4 * wb;
            double m1, m2;

            // Above the intersect speed, KVAL_RUN is corrected by the difference between the
            // voltage the curve already adds (m1) and the voltage needed at the target speed (m2).
            // Below it, only the resistive drop counts.
            if (_dFinalSpeed > _dIntSpd)
            {
                // Expanded, m1 = K*s + 2*pi*Ia*L*(s - wb) and m2 = K*s + 2*pi*Ir*L*(s - wb), where
                // s is the speed divided by 4. When Ia equals Ir the two cancel, so KVAL_RUN
                // equals KVAL_ACC. A larger Ia makes KVAL_RUN smaller.
                m1 = K * wb + Kpa * (_dFinalSpeed / 4 - wb);
                m2 = K * _dFinalSpeed / 4 + 2 * Math.PI * Ir * L * (_dFinalSpeed / 4 - wb);
                _dKvalRun = ((R * Ir) - m1 + m2) / Vsupply;
            }
            else _dKvalRun = R * Ir / Vsupply;
                

            // The second argument is passed to the conversion helpers as given; the results are
            // register values compared against the register control limits below.
            int kvalAcc = xSpinFamily.Victorinox.PercentToRegister(_dKvalAcc, 8);
            int kvalDec = xSpinFamily.Victorinox.PercentToRegister(_dKvalDec, 8);
            int kvalHold = xSpinFamily.Victorinox.PercentToRegister(_dKvalHold, 8);
            int kvalRun = xSpinFamily.Victorinox.PercentToRegister(_dKvalRun,8);
            int stSlp = xSpinFamily.Victorinox.SlopeToRegister(_dStSlp);
            int fnSlpAcc = xSpinFamily.Victorinox.SlopeToRegister(_dFnSlpAcc);
            int fnSlpDec = xSpinFamily.Victorinox.SlopeToRegister(_dFnSlpDec);
            // The speed conversion takes step/s, the unit of _dIntSpd.
            int intSpd = xSpinFamily.Victorinox.SpeedToRegister(_dIntSpd,26);

            // All range errors are collected into one message instead of stopping at the first, so
            // the user sees every failing register at once.
            String OORstr = "";
            bool OORerr = false;

            if (kvalAcc > KvalAccNum.Maximum)
            {
                OORstr += "KVAL_ACC\n";
                OORerr = true;
            }
            if (kvalDec > KvalDecNum.Maximum)
            {
                OORstr += "KVAL_DEC\n";
                OORerr = true;
            }
            // KVAL_RUN is also checked against the minimum, because the m2 - m1 correction can
            // make it smaller than the others and even negative.
            if ((kvalRun > KvalRunNum.Maximum) | (kvalRun < KvalRunNum.Minimum))
            {
                OORstr += "KVAL_RUN\n";
                OORerr = true;
            }
            if (kvalHold > KvalHoldNum.Maximum)
            {
                OORstr += "KVAL_HOLD\n";
                OORerr = true;
            }
            if (stSlp > StSlpNum.Maximum)
            {
                OORstr += "ST_SLP\n";
                OORerr = true;
            }
            if (fnSlpAcc > FnSlpAccNum.Maximum)
            {
                OORstr += "FN_SLP_ACC\n";
                OORerr = true;
            }
            if (fnSlpDec > FnSlpDecNum.Maximum)
            {
                OORstr += "FN_SLP_DEC\n";
                OORerr = true;
            }
            if (intSpd > IntSpdNum.Maximum)
            {
                OORstr += "INT_SPEED\n";
                OORerr = true;
            }

            // No register control is touched when any value is out of range, so the shown set
            // always comes from one successful evaluation.
            if (OORerr)
            {
                // The modal dialog blocks until it is closed, and the false return then tells
                // callers that nothing was applied.
                MessageBox.Show("Resulting value of following registers are out of range:\n" + OORstr +"Please check application parameters.",
                "BEMF Compensation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Frozen while the eight controls are set, so their ValueChanged events convert the
            // values back without redrawing eight times. One redraw follows.
            _FreezeGraph = true;
            // Each assignment raises BEMFParam_ValueChanged, which converts the integer register
            // back into a fraction field. The curve drawn below therefore reflects the rounded
            // register values, not the exact computed ones.
            KvalHoldNum.Value = kvalHold;
            KvalAccNum.Value = kvalAcc;
            KvalDecNum.Value = kvalDec;
            KvalRunNum.Value = kvalRun;
            StSlpNum.Value = stSlp;
            FnSlpAccNum.Value = fnSlpAcc;
            FnSlpDecNum.Value = fnSlpDec;
            IntSpdNum.Value = intSpd;
            // If the throttle timer is still running from an earlier edit, its Tick later clears
            // the flag again, which has no effect.
            _FreezeGraph = false;

            // One redraw with the round-tripped values; Refresh forces an immediate repaint.
            EvaluateBEMFCurve();
            bemfCurveGraph1.Refresh();

            return true;
        }

        /******************************************************************/
        private void CallErrorDialog()
        {
            // Nothing happens without a chain. Otherwise the board is disconnected first, and then
            // the chain's stored error message is shown.
            if (_chain != null)
            {
                _chain.Board.DisconnectBoard();
                MessageBox.Show("Communication error." + Environment.NewLine + _chain.ErrorMessage,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /*****************************************************************************************/
        /* Scrive i registri per la BEMF compensation */
        private void WriteRegs_Click(object sender, EventArgs e)
        {
            // Each write is skipped when the chain is missing or not initialised. Values are taken
            // from the register controls, so manual edits are written too.
            WriteReg(_device["KVAL_HOLD"], (int)KvalHoldNum.Value);
            WriteReg(_device["KVAL_RUN"], (int)KvalRunNum.Value);
            WriteReg(_device["KVAL_ACC"], (int)KvalAccNum.Value);
            WriteReg(_device["KVAL_DEC"], (int)KvalDecNum.Value);
            WriteReg(_device["INT_SPEED"], (int)IntSpdNum.Value);
            WriteReg(_device["ST_SLP"], (int)StSlpNum.Value);
            WriteReg(_device["FN_SLP_ACC"], (int)FnSlpAccNum.Value);
            WriteReg(_device["FN_SLP_DEC"], (int)FnSlpDecNum.Value);
        }

        /// <summary>
        /// Writes one register of the selected device. The register object supplies only the
        /// address; the value comes from the caller.
        /// </summary>
        private void WriteReg(xSpinRegister reg, int value)
        {
            if (_chain != null)
            {
                if (_chain.Initializated)
                {
                    // _device comes from the combo box selection, so the write goes to the device
                    // shown in the toolbar.
                    _device.SetParam(reg.Address, value);
                }
            }
        }
        
        /*****************************************************************************************/
        /* Evento premuto bottone apri */
        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            // Nothing is read if the user cancels the dialog.
            if (BEMFopenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream input = null;
                try
                {
                    // The stream is closed in the finally block on every path, including the
                    // exception thrown for a bad file format.
                    if ((input = BEMFopenFileDialog.OpenFile()) != null)
                    {

                        DataTable importTable = new DataTable();
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        // DTDs are prohibited and no resolver is set, so a setup file cannot pull
                        // in external content.
                        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                        readerSettings.XmlResolver = null;
                        // Any XML or schema error raised here is caught below and shown as a
                        // message, before any control has changed.
                        importTable.ReadXml(XmlReader.Create(input, readerSettings));
                        // Both columns are required. Any unknown name rejects the file, but values
                        // already applied from earlier rows stay in place.
                        if (importTable.Columns.Contains("Name") & importTable.Columns.Contains("Value"))
                        {
                            // Rows are applied one by one in file order, and each assignment
                            // raises the usual ValueChanged handlers. For example, loading IR
                            // while the currents are linked also overwrites IA and ID.
                            foreach (DataRow rows in importTable.Rows)
                            {
                                switch ((string)rows["Name"])
                                {
                                    case "VS":
                                        // The cast to double relies on the Value column being
                                        // typed Double, which the schema written by save provides.
                                        VSNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "IH":
                                        IpkHoldNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "IA":
                                        IpkAccNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "ID":
                                        IpkDecNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "IR":
                                        IpkRunNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "tSpd":
                                        targetSpeedNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "ke":
                                        KENum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "Rph":
                                        RNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "Lph":
                                        LNum.Value = (decimal)(double)rows["Value"];
                                        break;
                                    case "IRonly":
                                        // Any positive value means the currents are linked; save
                                        // writes 1 or 0.
                                        linkCurrChkBox.Checked = ((double)rows["Value"] > 0);
                                        break;
                                    default:
                                        importTable.Dispose();
                                        throw new ApplicationException("Bad file format");
                                }
                            }
                        }
                        else
                        {
                            importTable.Dispose();
                            throw new ApplicationException("Bad file format");
                        }

                        // The table is disposed on every path: here on success, and before each
                        // throw above.
                        importTable.Dispose();
                        // Register values and the curve are recomputed from the loaded parameters.
                        EvaluateRegValues();
                    }

                }
                catch (Exception ex)
                {
                    // Catches every failure in reading, casting or assigning. A value outside a
                    // control's Minimum or Maximum makes NumericUpDown throw
                    // ArgumentOutOfRangeException, which ends up here too.
                    MessageBox.Show(ex.Message, "Open configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (input != null)
                    {
                        // The null check covers the case where OpenFile failed or returned
                        // nothing.
                        input.Close();
                        input.Dispose();
                    }
                }
            }
        }
        /*****************************************************************************************/
        /* Evento premuto bottone salva */
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            Stream output = null;

            // The table name becomes the element name in the written XML. The two typed columns
            // match what the open handler reads back.
            DataTable outputTable = new DataTable("BEMFSetup");
            outputTable.Columns.AddRange(new DataColumn[]{new DataColumn("Name", Type.GetType("System.String")),
                                                          new DataColumn("Value", Type.GetType("System.Double"))});

            // BeginLoadData suspends notifications while the fixed set of rows is added.
            // LoadDataRow with false leaves each row in the Added state until AcceptChanges below.
            outputTable.BeginLoadData();
            outputTable.LoadDataRow(new object[] { "VS", (double)VSNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "IH", (double)IpkHoldNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "IA", (double)IpkAccNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "ID", (double)IpkDecNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "IR", (double)IpkRunNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "tSpd", (double)targetSpeedNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "ke", (double)KENum.Value }, false);
            outputTable.LoadDataRow(new object[] { "Rph", (double)RNum.Value }, false);
            outputTable.LoadDataRow(new object[] { "Lph", (double)LNum.Value }, false);
            // The checkbox is saved as 1 or 0, so every Value stays a double.
            outputTable.LoadDataRow(new object[] { "IRonly", (double)(linkCurrChkBox.Checked ? 1 : 0) }, false);
            outputTable.AcceptChanges();
            outputTable.EndLoadData();


            // The table is built before the dialog opens. Cancelling simply discards it and writes
            // nothing.
            if (BEMFsaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if ((output = BEMFsaveFileDialog.OpenFile()) != null)
                {
                    try
                    {
                        // The schema is written so that reading the file back types Value as Double.
                        outputTable.WriteXml(output, XmlWriteMode.WriteSchema);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Save configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // The stream is closed whether or not WriteXml succeeded.
                        output.Close();
                        output.Dispose();
                    }
                }
            }
        }
        /*****************************************************************************************/
        private void BEMFParam_ValueChanged(object sender, EventArgs e)
        {

            // Only NumericUpDown senders update a field. The switch on the control name picks
            // which fraction to refresh, and other names leave the fields unchanged.
            NumericUpDown _sender = sender as NumericUpDown;
            if (_sender != null)
            {
                switch (_sender.Name)
                {
                    case "KvalAccNum":
                        // Manually edited register values are converted back to fractions so the
                        // plotted curve shows what would be written.
                        _dKvalAcc = xSpinFamily.Victorinox.RegisterToPercent((int)_sender.Value, 8);
                        break;

                    case "KvalDecNum":
                        _dKvalDec = xSpinFamily.Victorinox.RegisterToPercent((int)_sender.Value, 8);
                        break;

                    case "KvalHoldNum":
                        _dKvalHold = xSpinFamily.Victorinox.RegisterToPercent((int)_sender.Value, 8);
                        break;

                    case "KvalRunNum":
                        _dKvalRun = xSpinFamily.Victorinox.RegisterToPercent((int)_sender.Value, 8);
                        break;

                    case "StSlpNum":
                        _dStSlp = xSpinFamily.Victorinox.RegisterToSlope((int)_sender.Value);
                        break;

                    case "FnSlpAccNum":
                        _dFnSlpAcc = xSpinFamily.Victorinox.RegisterToSlope((int)_sender.Value);
                        break;

                    case "FnSlpDecNum":
                        _dFnSlpDec = xSpinFamily.Victorinox.RegisterToSlope((int)_sender.Value);
                        break;

                    case "IntSpdNum":
                        // INT_SPEED goes back to step/s, the unit that GenerateCurve compares x
                        // against.
                        _dIntSpd = xSpinFamily.Victorinox.RegisterToSpeed((int)_sender.Value,26);
                        break;
                }
            }

            // Throttle: the first change redraws at once and freezes; the timer lifts the freeze
            // after the interval. Changes inside that window update the fields but do not redraw.
            if (!_FreezeGraph)
            {
                _FreezeGraph = true;
                _GraphUpdateTimer.Start();

                // The redraw uses every stored fraction field, so an edited register is shown
                // together with the values last set for the others.
                EvaluateBEMFCurve();
                bemfCurveGraph1.Refresh();
            }
        }
/*****************************************************************************************/
        //=======Codice generato dal designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CalcBtn;
        private System.Windows.Forms.NumericUpDown IpkHoldNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown VSNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown KENum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown LNum;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown RNum;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown KvalHoldNum;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown FnSlpAccNum;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown StSlpNum;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown IntSpdNum;
        private System.Windows.Forms.Button WriteRegsBtn;
        private System.Windows.Forms.ToolStrip bemfCompToolStrip;
        private System.Windows.Forms.ToolStripComboBox devToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.GroupBox applParamBox;
        private System.Windows.Forms.GroupBox devConfigBox;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.NumericUpDown KvalAccNum;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown FnSlpDecNum;
        private System.Windows.Forms.NumericUpDown KvalRunNum;
        private System.Windows.Forms.NumericUpDown KvalDecNum;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.GroupBox motorParamBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown IpkRunNum;
        private System.Windows.Forms.NumericUpDown IpkDecNum;
        private System.Windows.Forms.NumericUpDown IpkAccNum;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox linkCurrChkBox;
        private System.Windows.Forms.TableLayoutPanel mainTablePanel;
        private System.Windows.Forms.NumericUpDown targetSpeedNum;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label warningLbl;
        private System.Windows.Forms.OpenFileDialog BEMFopenFileDialog;
        private System.Windows.Forms.SaveFileDialog BEMFsaveFileDialog;
        private System.Windows.Forms.ToolTip BEMFToolTip;
        private UserControlLibrary.PlotterGraphPaneEx bemfCurveGraph1;

        /// <summary>
        /// Disposes the designer's components container, which owns BEMFToolTip, before the base
        /// form is disposed.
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
        /// Builds a toolbar above a two-row table. The graph spans the first row, and the
        /// application, motor and register group boxes share the second. Only the register controls
        /// raise BEMFParam_ValueChanged, while IpkRunNum and targetSpeedNum raise
        /// RunCurrent_ValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BEMFcompensateForm));
            this.CalcBtn = new System.Windows.Forms.Button();
            this.IpkHoldNum = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.VSNum = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.KENum = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.LNum = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.RNum = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.KvalHoldNum = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.FnSlpAccNum = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.StSlpNum = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.IntSpdNum = new System.Windows.Forms.NumericUpDown();
            this.WriteRegsBtn = new System.Windows.Forms.Button();
            this.bemfCompToolStrip = new System.Windows.Forms.ToolStrip();
            this.devToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.applParamBox = new System.Windows.Forms.GroupBox();
            this.linkCurrChkBox = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.targetSpeedNum = new System.Windows.Forms.NumericUpDown();
            this.IpkRunNum = new System.Windows.Forms.NumericUpDown();
            this.IpkDecNum = new System.Windows.Forms.NumericUpDown();
            this.IpkAccNum = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.devConfigBox = new System.Windows.Forms.GroupBox();
            this.warningLbl = new System.Windows.Forms.Label();
            this.KvalRunNum = new System.Windows.Forms.NumericUpDown();
            this.KvalDecNum = new System.Windows.Forms.NumericUpDown();
            this.KvalAccNum = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.FnSlpDecNum = new System.Windows.Forms.NumericUpDown();
            this.motorParamBox = new System.Windows.Forms.GroupBox();
            this.mainTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.bemfCurveGraph1 = new UserControlLibrary.PlotterGraphPaneEx();
            this.BEMFopenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.BEMFsaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.BEMFToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.IpkHoldNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VSNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KENum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KvalHoldNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FnSlpAccNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StSlpNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntSpdNum)).BeginInit();
            this.bemfCompToolStrip.SuspendLayout();
            this.applParamBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetSpeedNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpkRunNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpkDecNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpkAccNum)).BeginInit();
            this.devConfigBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KvalRunNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KvalDecNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KvalAccNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FnSlpDecNum)).BeginInit();
            this.motorParamBox.SuspendLayout();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CalcBtn
            // 
            this.CalcBtn.Location = new System.Drawing.Point(6, 235);
            this.CalcBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.CalcBtn.Name = "CalcBtn";
            this.CalcBtn.Size = new System.Drawing.Size(85, 23);
            this.CalcBtn.TabIndex = 8;
            this.CalcBtn.Text = "Evaluate";
            this.BEMFToolTip.SetToolTip(this.CalcBtn, "Evaluate the BEMF compensation parameters");
            this.CalcBtn.UseVisualStyleBackColor = true;
            this.CalcBtn.Click += new System.EventHandler(this.Calc_Click);
            // 
            // IpkHoldNum
            // 
            this.IpkHoldNum.DecimalPlaces = 3;
            this.IpkHoldNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.IpkHoldNum.Location = new System.Drawing.Point(23, 76);
            this.IpkHoldNum.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.IpkHoldNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.IpkHoldNum.Name = "IpkHoldNum";
            this.IpkHoldNum.Size = new System.Drawing.Size(60, 20);
            this.IpkHoldNum.TabIndex = 18;
            this.BEMFToolTip.SetToolTip(this.IpkHoldNum, "Target holding current (r.m.s. value)");
            this.IpkHoldNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(89, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "A r.m.s.";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Holding current";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VSNum
            // 
            this.VSNum.DecimalPlaces = 1;
            this.VSNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.VSNum.Location = new System.Drawing.Point(23, 37);
            this.VSNum.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.VSNum.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.VSNum.Name = "VSNum";
            this.VSNum.Size = new System.Drawing.Size(60, 20);
            this.VSNum.TabIndex = 8;
            this.BEMFToolTip.SetToolTip(this.VSNum, "Motor supply voltage");
            this.VSNum.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(89, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "V";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "VS";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // KENum
            // 
            this.KENum.DecimalPlaces = 5;
            this.KENum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.KENum.Location = new System.Drawing.Point(22, 37);
            this.KENum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.KENum.Name = "KENum";
            this.KENum.Size = new System.Drawing.Size(96, 20);
            this.KENum.TabIndex = 24;
            this.BEMFToolTip.SetToolTip(this.KENum, "Motor electric constant");
            this.KENum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(124, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "V/Hz";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Ke";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LNum
            // 
            this.LNum.DecimalPlaces = 3;
            this.LNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.LNum.Location = new System.Drawing.Point(22, 78);
            this.LNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.LNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.LNum.Name = "LNum";
            this.LNum.Size = new System.Drawing.Size(96, 20);
            this.LNum.TabIndex = 27;
            this.BEMFToolTip.SetToolTip(this.LNum, "Motor phase inductance");
            this.LNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(124, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "mH";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 62);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(122, 13);
            this.label12.TabIndex = 28;
            this.label12.Text = "Motor phase inductance";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RNum
            // 
            this.RNum.DecimalPlaces = 3;
            this.RNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.RNum.Location = new System.Drawing.Point(22, 119);
            this.RNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.RNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.RNum.Name = "RNum";
            this.RNum.Size = new System.Drawing.Size(96, 20);
            this.RNum.TabIndex = 30;
            this.BEMFToolTip.SetToolTip(this.RNum, "Motor phase resistance");
            this.RNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(124, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "ohm";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 103);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(117, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Motor phase resistance";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // KvalHoldNum
            // 
            this.KvalHoldNum.Hexadecimal = true;
            this.KvalHoldNum.Location = new System.Drawing.Point(9, 36);
            this.KvalHoldNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.KvalHoldNum.Name = "KvalHoldNum";
            this.KvalHoldNum.Size = new System.Drawing.Size(50, 20);
            this.KvalHoldNum.TabIndex = 37;
            this.BEMFToolTip.SetToolTip(this.KvalHoldNum, "Evaluated KVAL_HOLD value");
            this.KvalHoldNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(9, 21);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(70, 13);
            this.label19.TabIndex = 38;
            this.label19.Text = "KVAL_HOLD";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.UseMnemonic = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(98, 96);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(74, 13);
            this.label20.TabIndex = 40;
            this.label20.Text = "FN_SLP_ACC";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.UseMnemonic = false;
            // 
            // FnSlpAccNum
            // 
            this.FnSlpAccNum.Hexadecimal = true;
            this.FnSlpAccNum.Location = new System.Drawing.Point(101, 112);
            this.FnSlpAccNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.FnSlpAccNum.Name = "FnSlpAccNum";
            this.FnSlpAccNum.Size = new System.Drawing.Size(50, 20);
            this.FnSlpAccNum.TabIndex = 39;
            this.BEMFToolTip.SetToolTip(this.FnSlpAccNum, "Evaluated FN_SLP_ACC value");
            this.FnSlpAccNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(98, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.TabIndex = 42;
            this.label21.Text = "ST_SLP";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label21.UseMnemonic = false;
            // 
            // StSlpNum
            // 
            this.StSlpNum.Hexadecimal = true;
            this.StSlpNum.Location = new System.Drawing.Point(101, 36);
            this.StSlpNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.StSlpNum.Name = "StSlpNum";
            this.StSlpNum.Size = new System.Drawing.Size(50, 20);
            this.StSlpNum.TabIndex = 41;
            this.BEMFToolTip.SetToolTip(this.StSlpNum, "Evaluated ST_SLP value");
            this.StSlpNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(98, 58);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(67, 13);
            this.label22.TabIndex = 44;
            this.label22.Text = "INT_SPEED";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label22.UseMnemonic = false;
            // 
            // IntSpdNum
            // 
            this.IntSpdNum.Hexadecimal = true;
            this.IntSpdNum.Location = new System.Drawing.Point(101, 74);
            this.IntSpdNum.Maximum = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.IntSpdNum.Name = "IntSpdNum";
            this.IntSpdNum.Size = new System.Drawing.Size(50, 20);
            this.IntSpdNum.TabIndex = 43;
            this.BEMFToolTip.SetToolTip(this.IntSpdNum, "Evaluated INT_SPEED value");
            this.IntSpdNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // WriteRegsBtn
            // 
            this.WriteRegsBtn.Location = new System.Drawing.Point(91, 235);
            this.WriteRegsBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.WriteRegsBtn.Name = "WriteRegsBtn";
            this.WriteRegsBtn.Size = new System.Drawing.Size(90, 23);
            this.WriteRegsBtn.TabIndex = 48;
            this.WriteRegsBtn.Text = "Write";
            this.BEMFToolTip.SetToolTip(this.WriteRegsBtn, "Write the configuration parameters in the target device");
            this.WriteRegsBtn.UseVisualStyleBackColor = true;
            this.WriteRegsBtn.Click += new System.EventHandler(this.WriteRegs_Click);
            // 
            // bemfCompToolStrip
            // 
            this.bemfCompToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bemfCompToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devToolStripComboBox,
            this.toolStripLabel1,
            this.openToolStripButton,
            this.saveToolStripButton});
            this.bemfCompToolStrip.Location = new System.Drawing.Point(0, 0);
            this.bemfCompToolStrip.Name = "bemfCompToolStrip";
            this.bemfCompToolStrip.Padding = new System.Windows.Forms.Padding(6, 0, 2, 0);
            this.bemfCompToolStrip.Size = new System.Drawing.Size(665, 25);
            this.bemfCompToolStrip.TabIndex = 53;
            // 
            // devToolStripComboBox
            // 
            this.devToolStripComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.devToolStripComboBox.AutoSize = false;
            this.devToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.devToolStripComboBox.DropDownWidth = 45;
            this.devToolStripComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.devToolStripComboBox.Name = "devToolStripComboBox";
            this.devToolStripComboBox.Size = new System.Drawing.Size(45, 21);
            this.devToolStripComboBox.ToolTipText = "Device";
            this.devToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.devToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(39, 22);
            this.toolStripLabel1.Text = "Device";
            this.toolStripLabel1.ToolTipText = "Device";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.ToolTipText = "Open BEMF compensation setup";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.ToolTipText = "Save BEMF compensation setup";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // applParamBox
            // 
            this.applParamBox.Controls.Add(this.linkCurrChkBox);
            this.applParamBox.Controls.Add(this.label3);
            this.applParamBox.Controls.Add(this.label16);
            this.applParamBox.Controls.Add(this.label17);
            this.applParamBox.Controls.Add(this.label10);
            this.applParamBox.Controls.Add(this.label5);
            this.applParamBox.Controls.Add(this.label6);
            this.applParamBox.Controls.Add(this.VSNum);
            this.applParamBox.Controls.Add(this.label4);
            this.applParamBox.Controls.Add(this.targetSpeedNum);
            this.applParamBox.Controls.Add(this.IpkRunNum);
            this.applParamBox.Controls.Add(this.IpkDecNum);
            this.applParamBox.Controls.Add(this.IpkAccNum);
            this.applParamBox.Controls.Add(this.IpkHoldNum);
            this.applParamBox.Controls.Add(this.label13);
            this.applParamBox.Controls.Add(this.label9);
            this.applParamBox.Controls.Add(this.label2);
            this.applParamBox.Controls.Add(this.label1);
            this.applParamBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applParamBox.Location = new System.Drawing.Point(3, 253);
            this.applParamBox.Name = "applParamBox";
            this.applParamBox.Padding = new System.Windows.Forms.Padding(6, 8, 3, 3);
            this.applParamBox.Size = new System.Drawing.Size(276, 266);
            this.applParamBox.TabIndex = 54;
            this.applParamBox.TabStop = false;
            this.applParamBox.Text = "Application parameters";
            // 
            // linkCurrChkBox
            // 
            this.linkCurrChkBox.AutoSize = true;
            this.linkCurrChkBox.Checked = true;
            this.linkCurrChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.linkCurrChkBox.Location = new System.Drawing.Point(22, 215);
            this.linkCurrChkBox.Name = "linkCurrChkBox";
            this.linkCurrChkBox.Size = new System.Drawing.Size(171, 17);
            this.linkCurrChkBox.TabIndex = 23;
            this.linkCurrChkBox.Text = "Keep the target currents linked";
            this.BEMFToolTip.SetToolTip(this.linkCurrChkBox, "Acceleration, deceleration and running current are forced equal");
            this.linkCurrChkBox.UseVisualStyleBackColor = true;
            this.linkCurrChkBox.CheckedChanged += new System.EventHandler(this.linkCurrChkBox_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(88, 195);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "A r.m.s. @";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(216, 195);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Step/s";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(89, 156);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "A r.m.s.";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(89, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "A r.m.s.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // targetSpeedNum
            // 
            this.targetSpeedNum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.targetSpeedNum.Location = new System.Drawing.Point(150, 193);
            this.targetSpeedNum.Maximum = new decimal(new int[] {
            16000,
            0,
            0,
            0});
            this.targetSpeedNum.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.targetSpeedNum.Name = "targetSpeedNum";
            this.targetSpeedNum.Size = new System.Drawing.Size(60, 20);
            this.targetSpeedNum.TabIndex = 18;
            this.BEMFToolTip.SetToolTip(this.targetSpeedNum, "Speed at which the running current must be achieved");
            this.targetSpeedNum.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.targetSpeedNum.ValueChanged += new System.EventHandler(this.RunCurrent_ValueChanged);
            // 
            // IpkRunNum
            // 
            this.IpkRunNum.DecimalPlaces = 3;
            this.IpkRunNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.IpkRunNum.Location = new System.Drawing.Point(22, 193);
            this.IpkRunNum.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.IpkRunNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.IpkRunNum.Name = "IpkRunNum";
            this.IpkRunNum.Size = new System.Drawing.Size(60, 20);
            this.IpkRunNum.TabIndex = 18;
            this.BEMFToolTip.SetToolTip(this.IpkRunNum, "Target running current (r.m.s. value)");
            this.IpkRunNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.IpkRunNum.ValueChanged += new System.EventHandler(this.RunCurrent_ValueChanged);
            // 
            // IpkDecNum
            // 
            this.IpkDecNum.DecimalPlaces = 3;
            this.IpkDecNum.Enabled = false;
            this.IpkDecNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.IpkDecNum.Location = new System.Drawing.Point(23, 154);
            this.IpkDecNum.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.IpkDecNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.IpkDecNum.Name = "IpkDecNum";
            this.IpkDecNum.Size = new System.Drawing.Size(60, 20);
            this.IpkDecNum.TabIndex = 18;
            this.BEMFToolTip.SetToolTip(this.IpkDecNum, "Target deceleration current (r.m.s. value)");
            this.IpkDecNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // IpkAccNum
            // 
            this.IpkAccNum.DecimalPlaces = 3;
            this.IpkAccNum.Enabled = false;
            this.IpkAccNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.IpkAccNum.Location = new System.Drawing.Point(23, 115);
            this.IpkAccNum.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.IpkAccNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.IpkAccNum.Name = "IpkAccNum";
            this.IpkAccNum.Size = new System.Drawing.Size(60, 20);
            this.IpkAccNum.TabIndex = 18;
            this.BEMFToolTip.SetToolTip(this.IpkAccNum, "Target acceleration current (r.m.s. value)");
            this.IpkAccNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 177);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(113, 13);
            this.label13.TabIndex = 19;
            this.label13.Text = "Running target current";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 138);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(133, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Deceleration target current";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Acceleration target current";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // devConfigBox
            // 
            this.devConfigBox.Controls.Add(this.warningLbl);
            this.devConfigBox.Controls.Add(this.KvalRunNum);
            this.devConfigBox.Controls.Add(this.KvalDecNum);
            this.devConfigBox.Controls.Add(this.KvalAccNum);
            this.devConfigBox.Controls.Add(this.WriteRegsBtn);
            this.devConfigBox.Controls.Add(this.CalcBtn);
            this.devConfigBox.Controls.Add(this.KvalHoldNum);
            this.devConfigBox.Controls.Add(this.label28);
            this.devConfigBox.Controls.Add(this.label27);
            this.devConfigBox.Controls.Add(this.label26);
            this.devConfigBox.Controls.Add(this.label19);
            this.devConfigBox.Controls.Add(this.label21);
            this.devConfigBox.Controls.Add(this.StSlpNum);
            this.devConfigBox.Controls.Add(this.label25);
            this.devConfigBox.Controls.Add(this.FnSlpDecNum);
            this.devConfigBox.Controls.Add(this.label20);
            this.devConfigBox.Controls.Add(this.FnSlpAccNum);
            this.devConfigBox.Controls.Add(this.label22);
            this.devConfigBox.Controls.Add(this.IntSpdNum);
            this.devConfigBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devConfigBox.Location = new System.Drawing.Point(470, 253);
            this.devConfigBox.Name = "devConfigBox";
            this.devConfigBox.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.devConfigBox.Size = new System.Drawing.Size(192, 266);
            this.devConfigBox.TabIndex = 55;
            this.devConfigBox.TabStop = false;
            this.devConfigBox.Text = "Device configuration values";
            // 
            // warningLbl
            // 
            this.warningLbl.ForeColor = System.Drawing.Color.Red;
            this.warningLbl.Location = new System.Drawing.Point(6, 177);
            this.warningLbl.Name = "warningLbl";
            this.warningLbl.Size = new System.Drawing.Size(175, 55);
            this.warningLbl.TabIndex = 32;
            // 
            // KvalRunNum
            // 
            this.KvalRunNum.Hexadecimal = true;
            this.KvalRunNum.Location = new System.Drawing.Point(10, 150);
            this.KvalRunNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.KvalRunNum.Name = "KvalRunNum";
            this.KvalRunNum.Size = new System.Drawing.Size(50, 20);
            this.KvalRunNum.TabIndex = 37;
            this.BEMFToolTip.SetToolTip(this.KvalRunNum, "Evaluated KVAL_RUN value");
            this.KvalRunNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // KvalDecNum
            // 
            this.KvalDecNum.Hexadecimal = true;
            this.KvalDecNum.Location = new System.Drawing.Point(10, 112);
            this.KvalDecNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.KvalDecNum.Name = "KvalDecNum";
            this.KvalDecNum.Size = new System.Drawing.Size(50, 20);
            this.KvalDecNum.TabIndex = 37;
            this.BEMFToolTip.SetToolTip(this.KvalDecNum, "Evaluated KVAL_DEC value");
            this.KvalDecNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // KvalAccNum
            // 
            this.KvalAccNum.Hexadecimal = true;
            this.KvalAccNum.Location = new System.Drawing.Point(10, 74);
            this.KvalAccNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.KvalAccNum.Name = "KvalAccNum";
            this.KvalAccNum.Size = new System.Drawing.Size(50, 20);
            this.KvalAccNum.TabIndex = 37;
            this.BEMFToolTip.SetToolTip(this.KvalAccNum, "Evaluated KVAL_ACC value");
            this.KvalAccNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 135);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(64, 13);
            this.label28.TabIndex = 38;
            this.label28.Text = "KVAL_RUN";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label28.UseMnemonic = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 97);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(62, 13);
            this.label27.TabIndex = 38;
            this.label27.Text = "KVAL_DEC";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label27.UseMnemonic = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 59);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(61, 13);
            this.label26.TabIndex = 38;
            this.label26.Text = "KVAL_ACC";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label26.UseMnemonic = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(98, 134);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(75, 13);
            this.label25.TabIndex = 40;
            this.label25.Text = "FN_SLP_DEC";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label25.UseMnemonic = false;
            // 
            // FnSlpDecNum
            // 
            this.FnSlpDecNum.Hexadecimal = true;
            this.FnSlpDecNum.Location = new System.Drawing.Point(101, 150);
            this.FnSlpDecNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.FnSlpDecNum.Name = "FnSlpDecNum";
            this.FnSlpDecNum.Size = new System.Drawing.Size(50, 20);
            this.FnSlpDecNum.TabIndex = 39;
            this.BEMFToolTip.SetToolTip(this.FnSlpDecNum, "Evaluated FN_SLP_DEC value");
            this.FnSlpDecNum.ValueChanged += new System.EventHandler(this.BEMFParam_ValueChanged);
            // 
            // motorParamBox
            // 
            this.motorParamBox.Controls.Add(this.RNum);
            this.motorParamBox.Controls.Add(this.label8);
            this.motorParamBox.Controls.Add(this.label14);
            this.motorParamBox.Controls.Add(this.KENum);
            this.motorParamBox.Controls.Add(this.label11);
            this.motorParamBox.Controls.Add(this.label12);
            this.motorParamBox.Controls.Add(this.label7);
            this.motorParamBox.Controls.Add(this.LNum);
            this.motorParamBox.Controls.Add(this.label15);
            this.motorParamBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motorParamBox.Location = new System.Drawing.Point(285, 253);
            this.motorParamBox.Name = "motorParamBox";
            this.motorParamBox.Padding = new System.Windows.Forms.Padding(6, 8, 3, 3);
            this.motorParamBox.Size = new System.Drawing.Size(179, 266);
            this.motorParamBox.TabIndex = 57;
            this.motorParamBox.TabStop = false;
            this.motorParamBox.Text = "Motor Parameters";
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoScroll = true;
            this.mainTablePanel.ColumnCount = 3;
            this.mainTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 282F));
            this.mainTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 185F));
            this.mainTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTablePanel.Controls.Add(this.motorParamBox, 1, 1);
            this.mainTablePanel.Controls.Add(this.applParamBox, 0, 1);
            this.mainTablePanel.Controls.Add(this.devConfigBox, 2, 1);
            this.mainTablePanel.Controls.Add(this.bemfCurveGraph1, 0, 0);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(0, 25);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.RowCount = 2;
            this.mainTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.mainTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 254F));
            this.mainTablePanel.Size = new System.Drawing.Size(665, 522);
            this.mainTablePanel.TabIndex = 58;
            // 
            // bemfCurveGraph1
            // 
            this.bemfCurveGraph1.BackgroundColorBottom = System.Drawing.Color.White;
            this.bemfCurveGraph1.BackgroundColorTop = System.Drawing.Color.White;
            this.mainTablePanel.SetColumnSpan(this.bemfCurveGraph1, 3);
            this.bemfCurveGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bemfCurveGraph1.GraphBoxColor = System.Drawing.Color.Empty;
            this.bemfCurveGraph1.GraphColor = System.Drawing.Color.Red;
            this.bemfCurveGraph1.LabelColor = System.Drawing.Color.Empty;
            this.bemfCurveGraph1.Layout = UserControlLibrary.PlotterGraphPaneEx.LayoutMode.SIMPLE;
            this.bemfCurveGraph1.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bemfCurveGraph1.Location = new System.Drawing.Point(3, 3);
            this.bemfCurveGraph1.MajorGridColor = System.Drawing.Color.DarkGray;
            this.bemfCurveGraph1.MinorGridColor = System.Drawing.Color.DarkGray;
            this.bemfCurveGraph1.Name = "bemfCurveGraph1";
            this.bemfCurveGraph1.ScrollableGraph = false;
            this.bemfCurveGraph1.Size = new System.Drawing.Size(659, 244);
            this.bemfCurveGraph1.TabIndex = 58;
            this.BEMFToolTip.SetToolTip(this.bemfCurveGraph1, "BEMF compensation curve");
            // 
            // BEMFopenFileDialog
            // 
            this.BEMFopenFileDialog.DefaultExt = "dsb";
            this.BEMFopenFileDialog.Filter = "dSpin BEMF setup (*.dsb)|*.dsb|All files|*.*";
            this.BEMFopenFileDialog.InitialDirectory = ".";
            this.BEMFopenFileDialog.Title = "Open BEMF compensation setup";
            // 
            // BEMFsaveFileDialog
            // 
            this.BEMFsaveFileDialog.DefaultExt = "dsb";
            this.BEMFsaveFileDialog.Filter = "dSpin BEMF setup (*.dsb)|*.dsb|All files|*.*";
            this.BEMFsaveFileDialog.InitialDirectory = ".";
            this.BEMFsaveFileDialog.Title = "Save BEMF compensation setup";
            // 
            // BEMFcompensateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 547);
            this.Controls.Add(this.mainTablePanel);
            this.Controls.Add(this.bemfCompToolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BEMFcompensateForm";
            this.Text = "BEMF compensation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BEMFcompensateForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.IpkHoldNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VSNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KENum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KvalHoldNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FnSlpAccNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StSlpNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntSpdNum)).EndInit();
            this.bemfCompToolStrip.ResumeLayout(false);
            this.bemfCompToolStrip.PerformLayout();
            this.applParamBox.ResumeLayout(false);
            this.applParamBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetSpeedNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpkRunNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpkDecNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpkAccNum)).EndInit();
            this.devConfigBox.ResumeLayout(false);
            this.devConfigBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KvalRunNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KvalDecNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KvalAccNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FnSlpDecNum)).EndInit();
            this.motorParamBox.ResumeLayout(false);
            this.motorParamBox.PerformLayout();
            this.mainTablePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
