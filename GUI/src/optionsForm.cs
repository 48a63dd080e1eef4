/*
 * Edits the persisted polling, SPI and board settings through a modal dialog. InitializeComponent
 * builds the controls and wires the Load and FormClosing handlers. The two lists and their arrays
 * are linked only by position: the Load handler turns a stored value into a list index, and the
 * closing handler turns that index back into a value. OK and Cancel set DialogResult, and the
 * closing handler checks it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GUI
{
    /// <summary>
    /// Options dialog that loads the saved settings into its controls on Load and writes them back
    /// only when closed with OK.
    /// </summary>
    public class optionsForm: Form
    {
         #region WinForms
        /// <summary>
        /// Owns the tool tip, so disposing the form also disposes it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its items must stay in the same order as PollingTimeList, because only the index is
        /// used.
        /// </summary>
        private ComboBox pollingTimeComboBox;
        private GroupBox groupBox1;
        private CheckBox showSelDiagChkBox;
        private Label label25;
        private CheckBox BUSYChkBox;
        private CheckBox SPEEDChkBox;
        private CheckBox ABS_POSChkBox;
        private GroupBox SPI;
        private Label label1;
        private ComboBox SPIFreqComboBox;
        /// <summary>
        /// Its selected index is the stored BoardType value, so the order of its two items is what
        /// gets saved.
        /// </summary>
        private ComboBox boardTypeSelComboBox;
        private Label label2;
        private Button okBtn;
        private Button cancelBtn;
        private CheckBox STATUSChkBox;
        private CheckBox FLAGChkBox;
        private Label label4;
        private Label label3;
        private ToolTip optionsToolTip;
        #endregion

        /// <summary>
        /// Index-aligned with the SPIFreqComboBox items: entry j is the prescaler for item j, so a
        /// larger prescaler is a slower clock. Reordering either list breaks the mapping in both
        /// directions.
        /// </summary>
        private LordaTia.SPI.BRPrescaler[] SPIprescalerList = {LordaTia.SPI.BRPrescaler.BR_140kHz,
                                                LordaTia.SPI.BRPrescaler.BR_280kHz,
                                                LordaTia.SPI.BRPrescaler.BR_560kHz,
                                                LordaTia.SPI.BRPrescaler.BR_1MHz,
                                                LordaTia.SPI.BRPrescaler.BR_2MHz,
                                                LordaTia.SPI.BRPrescaler.BR_4MHz};

        /// <summary>
        /// Polling periods in milliseconds, index-aligned with pollingTimeComboBox items; for
        /// example index 1 is 1000 ms, shown as "1 s".
        /// </summary>
        private int[] PollingTimeList = { 600, 1000, 2000, 5000 };

        /// <summary>
        /// Load and FormClosing are hooked up inside InitializeComponent, so the dialog reads and
        /// saves nothing without that call.
        /// </summary>
        public optionsForm()
        {
            InitializeComponent();
        }

        private void options_Load(object sender, EventArgs e)
        {
            // If the saved period matches no entry, no item is selected and SelectedIndex stays
            // -1.
            int i, iList = Properties.Settings.Default.PollingTime;
           
            // A linear search for an exact match; for example, a saved 2000 matches index 2 and
            // selects "2 s".
            for (i = 0; i < PollingTimeList.Length; i++)
            {
                if (iList == PollingTimeList[i])
                {
                    pollingTimeComboBox.SelectedIndex = i;
                    break;
                }
            }
            
            // Each check box maps directly to one boolean setting, with no conversion.
            BUSYChkBox.Checked = Properties.Settings.Default.PollingBUSY;
            FLAGChkBox.Checked = Properties.Settings.Default.PollingFLAG;
            ABS_POSChkBox.Checked = Properties.Settings.Default.PollingABS_POS;
            SPEEDChkBox.Checked = Properties.Settings.Default.PollingSPEED;
            STATUSChkBox.Checked = Properties.Settings.Default.PollingSTATUS;
            //SPI baud rate
            LordaTia.SPI.BRPrescaler value = (LordaTia.SPI.BRPrescaler)Properties.Settings.Default.SPIBaudRate;
            // An unmatched saved prescaler likewise leaves the SPI frequency list unselected.
            for (int j = 0; j < SPIprescalerList.Length; j++)
            {
                // Both sides are compared as the enum, so the stored integer must hold that enum's
                // underlying value.
                if (value == SPIprescalerList[j])
                {
                    SPIFreqComboBox.SelectedIndex = j; break;
                }
            }
            // The saved board type is used directly as the list index, so it must be 0 or 1 to
            // match the two items.
            boardTypeSelComboBox.SelectedIndex = Properties.Settings.Default.BoardType;
            showSelDiagChkBox.Checked = Properties.Settings.Default.ShowBoardSelDiag;
        }


        /// <summary>
        /// Raised on every close; okBtn and cancelBtn set DialogResult, and the window close box
        /// leaves it other than OK.
        /// </summary>
        private void optionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or the window close box leaves the stored settings untouched.
            if (this.DialogResult == DialogResult.OK)
            {
                //Save options settings
                // A list left unselected keeps the saved value.
                if (pollingTimeComboBox.SelectedIndex >= 0)
                    Properties.Settings.Default.PollingTime = PollingTimeList[pollingTimeComboBox.SelectedIndex];
                // These check boxes always hold a value, so they are copied with no selection
                // check.
                Properties.Settings.Default.PollingSTATUS = STATUSChkBox.Checked;
                Properties.Settings.Default.PollingBUSY = BUSYChkBox.Checked;
                Properties.Settings.Default.PollingFLAG = FLAGChkBox.Checked;
                Properties.Settings.Default.PollingABS_POS = ABS_POSChkBox.Checked;
                Properties.Settings.Default.PollingSPEED = SPEEDChkBox.Checked;
                // The prescaler is stored as its integer enum value, which Load casts back for the
                // comparison.
                if (SPIFreqComboBox.SelectedIndex >= 0)
                    Properties.Settings.Default.SPIBaudRate = (int) SPIprescalerList[SPIFreqComboBox.SelectedIndex];

                //Board type
                int iboard = boardTypeSelComboBox.SelectedIndex;
                // The comparison must come before the assignment below, or a change could never be
                // detected.
                if (Properties.Settings.Default.BoardType != iboard)
                {
                    // This message only informs the user; the new board type is still saved below.
                    MessageBox.Show("Interface board type is changed.\r\nPlease, restart application to make changes effective.", "Board changed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                Properties.Settings.Default.BoardType = boardTypeSelComboBox.SelectedIndex;
                Properties.Settings.Default.ShowBoardSelDiag = showSelDiagChkBox.Checked;
                // Saving writes the settings to storage; without this call the edits would last
                // only until the application exits.
                Properties.Settings.Default.Save();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and holds the tool tip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspending layout on the group boxes and the form means layout runs once, at the
        /// ResumeLayout calls at the end. AcceptButton and CancelButton make Enter and Esc act as
        /// OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pollingTimeComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.STATUSChkBox = new System.Windows.Forms.CheckBox();
            this.SPEEDChkBox = new System.Windows.Forms.CheckBox();
            this.ABS_POSChkBox = new System.Windows.Forms.CheckBox();
            this.FLAGChkBox = new System.Windows.Forms.CheckBox();
            this.BUSYChkBox = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.showSelDiagChkBox = new System.Windows.Forms.CheckBox();
            this.SPI = new System.Windows.Forms.GroupBox();
            this.boardTypeSelComboBox = new System.Windows.Forms.ComboBox();
            this.SPIFreqComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.optionsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SPI.SuspendLayout();
            this.SuspendLayout();
            // 
            // pollingTimeComboBox
            // 
            this.pollingTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pollingTimeComboBox.FormattingEnabled = true;
            this.pollingTimeComboBox.Items.AddRange(new object[] {
            "600 ms",
            "1 s",
            "2 s",
            "5 s"});
            this.pollingTimeComboBox.Location = new System.Drawing.Point(98, 22);
            this.pollingTimeComboBox.Name = "pollingTimeComboBox";
            this.pollingTimeComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pollingTimeComboBox.Size = new System.Drawing.Size(71, 21);
            this.pollingTimeComboBox.TabIndex = 2;
            this.optionsToolTip.SetToolTip(this.pollingTimeComboBox, "Sets the auto-refresh period");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.STATUSChkBox);
            this.groupBox1.Controls.Add(this.SPEEDChkBox);
            this.groupBox1.Controls.Add(this.ABS_POSChkBox);
            this.groupBox1.Controls.Add(this.FLAGChkBox);
            this.groupBox1.Controls.Add(this.BUSYChkBox);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.pollingTimeComboBox);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 133);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "System polling";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Signals:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Registers:";
            // 
            // STATUSChkBox
            // 
            this.STATUSChkBox.AutoSize = true;
            this.STATUSChkBox.Location = new System.Drawing.Point(241, 60);
            this.STATUSChkBox.Name = "STATUSChkBox";
            this.STATUSChkBox.Size = new System.Drawing.Size(69, 17);
            this.STATUSChkBox.TabIndex = 8;
            this.STATUSChkBox.Text = "STATUS";
            this.optionsToolTip.SetToolTip(this.STATUSChkBox, "Enables the auto-refresh of the status register");
            this.STATUSChkBox.UseVisualStyleBackColor = true;
            // 
            // SPEEDChkBox
            // 
            this.SPEEDChkBox.AutoSize = true;
            this.SPEEDChkBox.Location = new System.Drawing.Point(160, 60);
            this.SPEEDChkBox.Name = "SPEEDChkBox";
            this.SPEEDChkBox.Size = new System.Drawing.Size(62, 17);
            this.SPEEDChkBox.TabIndex = 8;
            this.SPEEDChkBox.Text = "SPEED";
            this.optionsToolTip.SetToolTip(this.SPEEDChkBox, "Enables the auto-refresh of the speed register");
            this.SPEEDChkBox.UseVisualStyleBackColor = true;
            // 
            // ABS_POSChkBox
            // 
            this.ABS_POSChkBox.AutoSize = true;
            this.ABS_POSChkBox.Location = new System.Drawing.Point(66, 60);
            this.ABS_POSChkBox.Name = "ABS_POSChkBox";
            this.ABS_POSChkBox.Size = new System.Drawing.Size(75, 17);
            this.ABS_POSChkBox.TabIndex = 7;
            this.ABS_POSChkBox.Text = "ABS_POS";
            this.optionsToolTip.SetToolTip(this.ABS_POSChkBox, "Enables the auto-refresh of the absolute position register");
            this.ABS_POSChkBox.UseVisualStyleBackColor = true;
            // 
            // FLAGChkBox
            // 
            this.FLAGChkBox.AutoSize = true;
            this.FLAGChkBox.Location = new System.Drawing.Point(160, 92);
            this.FLAGChkBox.Name = "FLAGChkBox";
            this.FLAGChkBox.Size = new System.Drawing.Size(53, 17);
            this.FLAGChkBox.TabIndex = 6;
            this.FLAGChkBox.Text = "FLAG";
            this.optionsToolTip.SetToolTip(this.FLAGChkBox, "Enables the auto-refresh of the FLAG line of the chain");
            this.FLAGChkBox.UseVisualStyleBackColor = true;
            // 
            // BUSYChkBox
            // 
            this.BUSYChkBox.AutoSize = true;
            this.BUSYChkBox.Location = new System.Drawing.Point(66, 92);
            this.BUSYChkBox.Name = "BUSYChkBox";
            this.BUSYChkBox.Size = new System.Drawing.Size(55, 17);
            this.BUSYChkBox.TabIndex = 6;
            this.BUSYChkBox.Text = "BUSY";
            this.optionsToolTip.SetToolTip(this.BUSYChkBox, "Enables the auto-refresh of the BUSY line of the chain");
            this.BUSYChkBox.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 25);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(86, 13);
            this.label25.TabIndex = 4;
            this.label25.Text = "Polling Time (ms)";
            // 
            // showSelDiagChkBox
            // 
            this.showSelDiagChkBox.AutoSize = true;
            this.showSelDiagChkBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showSelDiagChkBox.Location = new System.Drawing.Point(134, 111);
            this.showSelDiagChkBox.Name = "showSelDiagChkBox";
            this.showSelDiagChkBox.Size = new System.Drawing.Size(206, 17);
            this.showSelDiagChkBox.TabIndex = 5;
            this.showSelDiagChkBox.Text = "Show board selection dialog at startup";
            this.showSelDiagChkBox.UseVisualStyleBackColor = true;
            // 
            // SPI
            // 
            this.SPI.Controls.Add(this.boardTypeSelComboBox);
            this.SPI.Controls.Add(this.SPIFreqComboBox);
            this.SPI.Controls.Add(this.label2);
            this.SPI.Controls.Add(this.showSelDiagChkBox);
            this.SPI.Controls.Add(this.label1);
            this.SPI.Location = new System.Drawing.Point(13, 152);
            this.SPI.Name = "SPI";
            this.SPI.Size = new System.Drawing.Size(363, 134);
            this.SPI.TabIndex = 9;
            this.SPI.TabStop = false;
            this.SPI.Text = "Interface Board";
            // 
            // boardTypeSelComboBox
            // 
            this.boardTypeSelComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            "IBUUI",
            "LEGACY"});
            this.boardTypeSelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boardTypeSelComboBox.FormattingEnabled = true;
            this.boardTypeSelComboBox.Items.AddRange(new object[] {
            "IBU Universal Interface (STEVAL-PCC009V2)",
            "USB Universal Serial Interface (STEVAL-PCC009V1)"});
            this.boardTypeSelComboBox.Location = new System.Drawing.Point(74, 35);
            this.boardTypeSelComboBox.Name = "boardTypeSelComboBox";
            this.boardTypeSelComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.boardTypeSelComboBox.Size = new System.Drawing.Size(283, 21);
            this.boardTypeSelComboBox.TabIndex = 5;
            this.optionsToolTip.SetToolTip(this.boardTypeSelComboBox, "Sets the communication board model");
            // 
            // SPIFreqComboBox
            // 
            this.SPIFreqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SPIFreqComboBox.FormattingEnabled = true;
            this.SPIFreqComboBox.Items.AddRange(new object[] {
            "140 kHz",
            "280 kHz",
            "560 kHz",
            "1 MHz",
            "2 MHz",
            "4 MHz"});
            this.SPIFreqComboBox.Location = new System.Drawing.Point(74, 62);
            this.SPIFreqComboBox.Name = "SPIFreqComboBox";
            this.SPIFreqComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SPIFreqComboBox.Size = new System.Drawing.Size(95, 21);
            this.SPIFreqComboBox.TabIndex = 5;
            this.optionsToolTip.SetToolTip(this.SPIFreqComboBox, "Sets the SPI communication speed");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Board Type";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "SPI freq.";
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(301, 292);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 11;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(220, 292);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 11;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // optionsForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(389, 328);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.SPI);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "optionsForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.options_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.optionsForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.SPI.ResumeLayout(false);
            this.SPI.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
