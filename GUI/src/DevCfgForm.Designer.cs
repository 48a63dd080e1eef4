namespace GUI
{
    partial class DevCfgForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevCfgForm));
            this.devCfgToolStrip = new System.Windows.Forms.ToolStrip();
            this.devToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.writeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.defaultToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.spdprofileTabPage = new System.Windows.Forms.TabPage();
            this.decNum = new GUI.ParameterNumericUpDown();
            this.accNum = new GUI.ParameterNumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.maxspdNum = new GUI.ParameterNumericUpDown();
            this.fsspdNum = new GUI.ParameterNumericUpDown();
            this.minspdNum = new GUI.ParameterNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.devCfgTabControl = new System.Windows.Forms.TabControl();
            this.vmCurrControlTabPage = new System.Windows.Forms.TabPage();
            this.callBEMFConfBtn = new System.Windows.Forms.Button();
            this.dtcompCheckBox = new GUI.ParameterCheckBox();
            this.vscompCheckBox = new GUI.ParameterCheckBox();
            this.dtspeedNum = new GUI.ParameterNumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.kvalRunNum = new GUI.ParameterNumericUpDown();
            this.kvalDecNum = new GUI.ParameterNumericUpDown();
            this.kvalAccNum = new GUI.ParameterNumericUpDown();
            this.kvalHoldNum = new GUI.ParameterNumericUpDown();
            this.pwmfreqGroup = new System.Windows.Forms.GroupBox();
            this.pwmmultComboBox = new GUI.ParameterComboBox();
            this.pwmintComboBox = new GUI.ParameterComboBox();
            this.pwmfreqComboBox = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.intspdNum = new GUI.ParameterNumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.thermcompNum = new GUI.ParameterNumericUpDown();
            this.stslpNum = new GUI.ParameterNumericUpDown();
            this.fnslpaccNum = new GUI.ParameterNumericUpDown();
            this.fnslpdecNum = new GUI.ParameterNumericUpDown();
            this.cmCurrControlTabPage = new System.Windows.Forms.TabPage();
            this.predenCheckBox = new GUI.ParameterCheckBox();
            this.exttqCheckBox = new GUI.ParameterCheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tofffastNum = new GUI.ParameterNumericUpDown();
            this.tvalRunNum = new GUI.ParameterNumericUpDown();
            this.toffminNum = new GUI.ParameterNumericUpDown();
            this.tvalDecNum = new GUI.ParameterNumericUpDown();
            this.tonminNum = new GUI.ParameterNumericUpDown();
            this.tswNum = new GUI.ParameterNumericUpDown();
            this.faststepNum = new GUI.ParameterNumericUpDown();
            this.tvalAccNum = new GUI.ParameterNumericUpDown();
            this.tvalHoldNum = new GUI.ParameterNumericUpDown();
            this.gateDrivingTabPage = new System.Windows.Forms.TabPage();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tdtNum = new GUI.ParameterNumericUpDown();
            this.tblankNum = new GUI.ParameterNumericUpDown();
            this.tccNum = new GUI.ParameterNumericUpDown();
            this.uvlovalComboBox = new GUI.ParameterComboBox();
            this.vccvalComboBox = new GUI.ParameterComboBox();
            this.igateComboBox = new GUI.ParameterComboBox();
            this.tboostComboBox = new GUI.ParameterComboBox();
            this.othersTabPage = new System.Windows.Forms.TabPage();
            this.switchCheckBox = new GUI.ParameterCheckBox();
            this.ocdsdCheckBox = new GUI.ParameterCheckBox();
            this.powsrComboBox = new GUI.ParameterComboBox();
            this.stepmodeComboBox = new GUI.ParameterComboBox();
            this.stallthNum = new GUI.ParameterNumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.ocdthNum = new GUI.ParameterNumericUpDown();
            this.oscillatorGroupBox = new System.Windows.Forms.GroupBox();
            this.extsourcePnl = new System.Windows.Forms.Panel();
            this.directclksourceRadioBtn = new System.Windows.Forms.RadioButton();
            this.xtalclksourceRadioBtn = new System.Windows.Forms.RadioButton();
            this.clksourcePnl = new System.Windows.Forms.Panel();
            this.intoscRadioBtn = new System.Windows.Forms.RadioButton();
            this.extoscRadioBtn = new System.Windows.Forms.RadioButton();
            this.label53 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.clockfreqComboBox = new System.Windows.Forms.ComboBox();
            this.oscoutfreqComboBox = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.alarmChkListBox = new System.Windows.Forms.CheckedListBox();
            this.syncmodeComboBox = new System.Windows.Forms.ComboBox();
            this.DCFopenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.DCFsaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.cfgFormToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cancBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.applyBtn = new System.Windows.Forms.Button();
            this.devCfgToolStrip.SuspendLayout();
            this.spdprofileTabPage.SuspendLayout();
            this.devCfgTabControl.SuspendLayout();
            this.vmCurrControlTabPage.SuspendLayout();
            this.pwmfreqGroup.SuspendLayout();
            this.cmCurrControlTabPage.SuspendLayout();
            this.gateDrivingTabPage.SuspendLayout();
            this.othersTabPage.SuspendLayout();
            this.oscillatorGroupBox.SuspendLayout();
            this.extsourcePnl.SuspendLayout();
            this.clksourcePnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // devCfgToolStrip
            // 
            this.devCfgToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devToolStripComboBox,
            this.toolStripLabel1,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.refreshToolStripButton,
            this.writeToolStripButton,
            this.defaultToolStripButton});
            this.devCfgToolStrip.Location = new System.Drawing.Point(0, 0);
            this.devCfgToolStrip.Name = "devCfgToolStrip";
            this.devCfgToolStrip.Size = new System.Drawing.Size(588, 25);
            this.devCfgToolStrip.TabIndex = 1;
            this.devCfgToolStrip.Text = "toolStrip1";
            // 
            // devToolStripComboBox
            // 
            this.devToolStripComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.devToolStripComboBox.AutoSize = false;
            this.devToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.devToolStripComboBox.DropDownWidth = 45;
            this.devToolStripComboBox.Enabled = false;
            this.devToolStripComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.devToolStripComboBox.Name = "devToolStripComboBox";
            this.devToolStripComboBox.Size = new System.Drawing.Size(45, 21);
            this.devToolStripComboBox.ToolTipText = "Select device";
            this.devToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.devToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(39, 22);
            this.toolStripLabel1.Text = "Device";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = global::GUI.Properties.Resources.OpenFolder;
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = global::GUI.Properties.Resources.Save;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Enabled = false;
            this.refreshToolStripButton.Image = global::GUI.Properties.Resources.Read_Configuration;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.ToolTipText = "Read configuration";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // writeToolStripButton
            // 
            this.writeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.writeToolStripButton.Enabled = false;
            this.writeToolStripButton.Image = global::GUI.Properties.Resources.Write_Configuration;
            this.writeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.writeToolStripButton.Name = "writeToolStripButton";
            this.writeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.writeToolStripButton.Text = "Write";
            this.writeToolStripButton.ToolTipText = "Write configuration";
            this.writeToolStripButton.Click += new System.EventHandler(this.writeToolStripButton_Click);
            // 
            // defaultToolStripButton
            // 
            this.defaultToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.defaultToolStripButton.Enabled = false;
            this.defaultToolStripButton.Image = global::GUI.Properties.Resources.reset_configuration;
            this.defaultToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.defaultToolStripButton.Name = "defaultToolStripButton";
            this.defaultToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.defaultToolStripButton.Text = "Default";
            this.defaultToolStripButton.ToolTipText = "Reset to default";
            this.defaultToolStripButton.Click += new System.EventHandler(this.defaultToolStripButton_Click);
            // 
            // spdprofileTabPage
            // 
            this.spdprofileTabPage.Controls.Add(this.decNum);
            this.spdprofileTabPage.Controls.Add(this.accNum);
            this.spdprofileTabPage.Controls.Add(this.label12);
            this.spdprofileTabPage.Controls.Add(this.label2);
            this.spdprofileTabPage.Controls.Add(this.label4);
            this.spdprofileTabPage.Controls.Add(this.label3);
            this.spdprofileTabPage.Controls.Add(this.maxspdNum);
            this.spdprofileTabPage.Controls.Add(this.fsspdNum);
            this.spdprofileTabPage.Controls.Add(this.minspdNum);
            this.spdprofileTabPage.Controls.Add(this.label1);
            this.spdprofileTabPage.Location = new System.Drawing.Point(4, 22);
            this.spdprofileTabPage.Name = "spdprofileTabPage";
            this.spdprofileTabPage.Padding = new System.Windows.Forms.Padding(6);
            this.spdprofileTabPage.Size = new System.Drawing.Size(580, 289);
            this.spdprofileTabPage.TabIndex = 0;
            this.spdprofileTabPage.Text = "Speed Profile";
            this.spdprofileTabPage.ToolTipText = "Set the speed profile parameters";
            this.spdprofileTabPage.UseVisualStyleBackColor = true;
            // 
            // decNum
            // 
            this.decNum.Location = new System.Drawing.Point(104, 46);
            this.decNum.Name = "decNum";
            this.decNum.Parameter = null;
            this.decNum.Size = new System.Drawing.Size(140, 20);
            this.decNum.TabIndex = 2;
            this.cfgFormToolTip.SetToolTip(this.decNum, "Set the speed profile deceleration value in step/s²");
            this.decNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // accNum
            // 
            this.accNum.Location = new System.Drawing.Point(104, 20);
            this.accNum.Name = "accNum";
            this.accNum.Parameter = null;
            this.accNum.Size = new System.Drawing.Size(140, 20);
            this.accNum.TabIndex = 1;
            this.cfgFormToolTip.SetToolTip(this.accNum, "Set the speed profile acceleration value in step/s²");
            this.accNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(286, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Full-Step Speed";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Deceleration";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(312, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Min speed";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(309, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Max speed";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // maxspdNum
            // 
            this.maxspdNum.Location = new System.Drawing.Point(374, 20);
            this.maxspdNum.Name = "maxspdNum";
            this.maxspdNum.Parameter = null;
            this.maxspdNum.Size = new System.Drawing.Size(140, 20);
            this.maxspdNum.TabIndex = 3;
            this.cfgFormToolTip.SetToolTip(this.maxspdNum, "Set the maximum speed value in step/s");
            this.maxspdNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // fsspdNum
            // 
            this.fsspdNum.Location = new System.Drawing.Point(374, 81);
            this.fsspdNum.Name = "fsspdNum";
            this.fsspdNum.Parameter = null;
            this.fsspdNum.Size = new System.Drawing.Size(140, 20);
            this.fsspdNum.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.fsspdNum, "Set the speed threshold that makes the device automatically switch to full-step d" +
                    "riving (step/s)");
            this.fsspdNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // minspdNum
            // 
            this.minspdNum.Location = new System.Drawing.Point(374, 46);
            this.minspdNum.Name = "minspdNum";
            this.minspdNum.Parameter = null;
            this.minspdNum.Size = new System.Drawing.Size(140, 20);
            this.minspdNum.TabIndex = 4;
            this.cfgFormToolTip.SetToolTip(this.minspdNum, "Set the minimum speed value in step/s");
            this.minspdNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Acceleration";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // devCfgTabControl
            // 
            this.devCfgTabControl.Controls.Add(this.spdprofileTabPage);
            this.devCfgTabControl.Controls.Add(this.vmCurrControlTabPage);
            this.devCfgTabControl.Controls.Add(this.cmCurrControlTabPage);
            this.devCfgTabControl.Controls.Add(this.gateDrivingTabPage);
            this.devCfgTabControl.Controls.Add(this.othersTabPage);
            this.devCfgTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.devCfgTabControl.Location = new System.Drawing.Point(0, 25);
            this.devCfgTabControl.Name = "devCfgTabControl";
            this.devCfgTabControl.SelectedIndex = 0;
            this.devCfgTabControl.Size = new System.Drawing.Size(588, 315);
            this.devCfgTabControl.TabIndex = 0;
            // 
            // vmCurrControlTabPage
            // 
            this.vmCurrControlTabPage.Controls.Add(this.callBEMFConfBtn);
            this.vmCurrControlTabPage.Controls.Add(this.dtcompCheckBox);
            this.vmCurrControlTabPage.Controls.Add(this.vscompCheckBox);
            this.vmCurrControlTabPage.Controls.Add(this.dtspeedNum);
            this.vmCurrControlTabPage.Controls.Add(this.label16);
            this.vmCurrControlTabPage.Controls.Add(this.label15);
            this.vmCurrControlTabPage.Controls.Add(this.label14);
            this.vmCurrControlTabPage.Controls.Add(this.label13);
            this.vmCurrControlTabPage.Controls.Add(this.kvalRunNum);
            this.vmCurrControlTabPage.Controls.Add(this.kvalDecNum);
            this.vmCurrControlTabPage.Controls.Add(this.kvalAccNum);
            this.vmCurrControlTabPage.Controls.Add(this.kvalHoldNum);
            this.vmCurrControlTabPage.Controls.Add(this.pwmfreqGroup);
            this.vmCurrControlTabPage.Controls.Add(this.label24);
            this.vmCurrControlTabPage.Controls.Add(this.label21);
            this.vmCurrControlTabPage.Controls.Add(this.label23);
            this.vmCurrControlTabPage.Controls.Add(this.intspdNum);
            this.vmCurrControlTabPage.Controls.Add(this.label22);
            this.vmCurrControlTabPage.Controls.Add(this.label30);
            this.vmCurrControlTabPage.Controls.Add(this.label26);
            this.vmCurrControlTabPage.Controls.Add(this.thermcompNum);
            this.vmCurrControlTabPage.Controls.Add(this.stslpNum);
            this.vmCurrControlTabPage.Controls.Add(this.fnslpaccNum);
            this.vmCurrControlTabPage.Controls.Add(this.fnslpdecNum);
            this.vmCurrControlTabPage.Location = new System.Drawing.Point(4, 22);
            this.vmCurrControlTabPage.Name = "vmCurrControlTabPage";
            this.vmCurrControlTabPage.Padding = new System.Windows.Forms.Padding(6);
            this.vmCurrControlTabPage.Size = new System.Drawing.Size(580, 289);
            this.vmCurrControlTabPage.TabIndex = 4;
            this.vmCurrControlTabPage.Text = "Phase current control";
            this.vmCurrControlTabPage.ToolTipText = "Set the voltage mode control parameters, the PWM frequency and the stall detectio" +
                "n threshold";
            this.vmCurrControlTabPage.UseVisualStyleBackColor = true;
            // 
            // callBEMFConfBtn
            // 
            this.callBEMFConfBtn.Location = new System.Drawing.Point(360, 126);
            this.callBEMFConfBtn.Name = "callBEMFConfBtn";
            this.callBEMFConfBtn.Size = new System.Drawing.Size(177, 23);
            this.callBEMFConfBtn.TabIndex = 41;
            this.callBEMFConfBtn.Text = "BEMF Compensation tool";
            this.callBEMFConfBtn.UseVisualStyleBackColor = true;
            this.callBEMFConfBtn.Click += new System.EventHandler(this.callBEMFConfBtn_Click);
            // 
            // dtcompCheckBox
            // 
            this.dtcompCheckBox.ActiveHigh = true;
            this.dtcompCheckBox.AutoSize = true;
            this.dtcompCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dtcompCheckBox.Location = new System.Drawing.Point(9, 215);
            this.dtcompCheckBox.Name = "dtcompCheckBox";
            this.dtcompCheckBox.Parameter = null;
            this.dtcompCheckBox.Size = new System.Drawing.Size(99, 17);
            this.dtcompCheckBox.TabIndex = 12;
            this.dtcompCheckBox.Text = "Low speed opt.";
            this.cfgFormToolTip.SetToolTip(this.dtcompCheckBox, "Enable the low speed optimization");
            this.dtcompCheckBox.UseVisualStyleBackColor = true;
            this.dtcompCheckBox.CheckedChanged += new System.EventHandler(this.dtcompCheckBox_CheckedChanged);
            // 
            // vscompCheckBox
            // 
            this.vscompCheckBox.ActiveHigh = true;
            this.vscompCheckBox.AutoSize = true;
            this.vscompCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vscompCheckBox.Location = new System.Drawing.Point(8, 174);
            this.vscompCheckBox.Name = "vscompCheckBox";
            this.vscompCheckBox.Parameter = null;
            this.vscompCheckBox.Size = new System.Drawing.Size(193, 17);
            this.vscompCheckBox.TabIndex = 40;
            this.vscompCheckBox.Text = "Motor supply voltage compensation";
            this.cfgFormToolTip.SetToolTip(this.vscompCheckBox, "Enable the motor supply voltage compensation");
            this.vscompCheckBox.UseVisualStyleBackColor = true;
            // 
            // dtspeedNum
            // 
            this.dtspeedNum.Enabled = false;
            this.dtspeedNum.Location = new System.Drawing.Point(131, 214);
            this.dtspeedNum.Name = "dtspeedNum";
            this.dtspeedNum.Parameter = null;
            this.dtspeedNum.Size = new System.Drawing.Size(140, 20);
            this.dtspeedNum.TabIndex = 13;
            this.cfgFormToolTip.SetToolTip(this.dtspeedNum, "Set the low speed optimization threshold in step/s");
            this.dtspeedNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(22, 76);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 13);
            this.label16.TabIndex = 36;
            this.label16.Text = "Run duty-cycle";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(81, 13);
            this.label15.TabIndex = 39;
            this.label15.Text = "Dec. duty-cycle";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 13);
            this.label14.TabIndex = 38;
            this.label14.Text = "Acc. duty-cycle";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(20, 102);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 13);
            this.label13.TabIndex = 35;
            this.label13.Text = "Hold duty-cycle";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kvalRunNum
            // 
            this.kvalRunNum.Location = new System.Drawing.Point(106, 74);
            this.kvalRunNum.Name = "kvalRunNum";
            this.kvalRunNum.Parameter = null;
            this.kvalRunNum.Size = new System.Drawing.Size(96, 20);
            this.kvalRunNum.TabIndex = 3;
            this.cfgFormToolTip.SetToolTip(this.kvalRunNum, "Set the PWM duty-cycle that is used during constant speed operation");
            this.kvalRunNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // kvalDecNum
            // 
            this.kvalDecNum.Location = new System.Drawing.Point(106, 48);
            this.kvalDecNum.Name = "kvalDecNum";
            this.kvalDecNum.Parameter = null;
            this.kvalDecNum.Size = new System.Drawing.Size(96, 20);
            this.kvalDecNum.TabIndex = 2;
            this.cfgFormToolTip.SetToolTip(this.kvalDecNum, "Set the PWM duty-cycle that is used during motor deceleration");
            this.kvalDecNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // kvalAccNum
            // 
            this.kvalAccNum.Location = new System.Drawing.Point(106, 22);
            this.kvalAccNum.Name = "kvalAccNum";
            this.kvalAccNum.Parameter = null;
            this.kvalAccNum.Size = new System.Drawing.Size(96, 20);
            this.kvalAccNum.TabIndex = 1;
            this.cfgFormToolTip.SetToolTip(this.kvalAccNum, "Set the PWM duty-cycle that is used during motor acceleration");
            this.kvalAccNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // kvalHoldNum
            // 
            this.kvalHoldNum.Location = new System.Drawing.Point(106, 100);
            this.kvalHoldNum.Name = "kvalHoldNum";
            this.kvalHoldNum.Parameter = null;
            this.kvalHoldNum.Size = new System.Drawing.Size(96, 20);
            this.kvalHoldNum.TabIndex = 4;
            this.cfgFormToolTip.SetToolTip(this.kvalHoldNum, "Set the PWM duty-cycle that is used when the motor is stopped");
            this.kvalHoldNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // pwmfreqGroup
            // 
            this.pwmfreqGroup.Controls.Add(this.pwmmultComboBox);
            this.pwmfreqGroup.Controls.Add(this.pwmintComboBox);
            this.pwmfreqGroup.Controls.Add(this.pwmfreqComboBox);
            this.pwmfreqGroup.Controls.Add(this.label27);
            this.pwmfreqGroup.Controls.Add(this.label28);
            this.pwmfreqGroup.Location = new System.Drawing.Point(296, 158);
            this.pwmfreqGroup.Margin = new System.Windows.Forms.Padding(6);
            this.pwmfreqGroup.Name = "pwmfreqGroup";
            this.pwmfreqGroup.Size = new System.Drawing.Size(250, 105);
            this.pwmfreqGroup.TabIndex = 9;
            this.pwmfreqGroup.TabStop = false;
            this.pwmfreqGroup.Text = "PWM Frequency";
            // 
            // pwmmultComboBox
            // 
            this.pwmmultComboBox.FormattingEnabled = true;
            this.pwmmultComboBox.Location = new System.Drawing.Point(111, 65);
            this.pwmmultComboBox.Name = "pwmmultComboBox";
            this.pwmmultComboBox.Parameter = null;
            this.pwmmultComboBox.Size = new System.Drawing.Size(71, 21);
            this.pwmmultComboBox.TabIndex = 11;
            this.cfgFormToolTip.SetToolTip(this.pwmmultComboBox, "Set the multiplication factor generating the PWM frequency");
            this.pwmmultComboBox.SelectedIndexChanged += new System.EventHandler(this.pwmint_multComboBox_SelectedIndexChanged);
            // 
            // pwmintComboBox
            // 
            this.pwmintComboBox.FormattingEnabled = true;
            this.pwmintComboBox.Location = new System.Drawing.Point(6, 65);
            this.pwmintComboBox.Name = "pwmintComboBox";
            this.pwmintComboBox.Parameter = null;
            this.pwmintComboBox.Size = new System.Drawing.Size(71, 21);
            this.pwmintComboBox.TabIndex = 10;
            this.cfgFormToolTip.SetToolTip(this.pwmintComboBox, "Set the integer division factor generating the PWM frequency");
            this.pwmintComboBox.SelectedIndexChanged += new System.EventHandler(this.pwmint_multComboBox_SelectedIndexChanged);
            // 
            // pwmfreqComboBox
            // 
            this.pwmfreqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pwmfreqComboBox.FormattingEnabled = true;
            this.pwmfreqComboBox.Location = new System.Drawing.Point(6, 19);
            this.pwmfreqComboBox.Name = "pwmfreqComboBox";
            this.pwmfreqComboBox.Size = new System.Drawing.Size(235, 21);
            this.pwmfreqComboBox.TabIndex = 9;
            this.cfgFormToolTip.SetToolTip(this.pwmfreqComboBox, "Set the PWM frequency (PWM_INT and PWM_MULT values are changed accordingly)");
            this.pwmfreqComboBox.SelectedIndexChanged += new System.EventHandler(this.pwmfreqComboBox_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 49);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(78, 13);
            this.label27.TabIndex = 3;
            this.label27.Text = "Integer division";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(108, 49);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(48, 13);
            this.label28.TabIndex = 3;
            this.label28.Text = "Multiplier";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(262, 102);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(85, 13);
            this.label24.TabIndex = 3;
            this.label24.Text = "Dec. Final Slope";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(265, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(82, 13);
            this.label21.TabIndex = 3;
            this.label21.Text = "Intersect Speed";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(263, 76);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(84, 13);
            this.label23.TabIndex = 3;
            this.label23.Text = "Acc. Final Slope";
            // 
            // intspdNum
            // 
            this.intspdNum.Location = new System.Drawing.Point(353, 22);
            this.intspdNum.Name = "intspdNum";
            this.intspdNum.Parameter = null;
            this.intspdNum.Size = new System.Drawing.Size(184, 20);
            this.intspdNum.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.intspdNum, "Set the intersect speed of the BEMF compensation curve");
            this.intspdNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(274, 50);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(73, 13);
            this.label22.TabIndex = 3;
            this.label22.Text = "Starting Slope";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(110, 217);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(18, 13);
            this.label30.TabIndex = 3;
            this.label30.Text = "@";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(85, 242);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 13);
            this.label26.TabIndex = 3;
            this.label26.Text = "Ktherm";
            // 
            // thermcompNum
            // 
            this.thermcompNum.Location = new System.Drawing.Point(131, 240);
            this.thermcompNum.Name = "thermcompNum";
            this.thermcompNum.Parameter = null;
            this.thermcompNum.Size = new System.Drawing.Size(120, 20);
            this.thermcompNum.TabIndex = 14;
            this.cfgFormToolTip.SetToolTip(this.thermcompNum, "Set the thermal compensation factor");
            this.thermcompNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // stslpNum
            // 
            this.stslpNum.Location = new System.Drawing.Point(353, 48);
            this.stslpNum.Name = "stslpNum";
            this.stslpNum.Parameter = null;
            this.stslpNum.Size = new System.Drawing.Size(184, 20);
            this.stslpNum.TabIndex = 6;
            this.cfgFormToolTip.SetToolTip(this.stslpNum, "Set the starting slope of the BEMF compensation curve");
            this.stslpNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // fnslpaccNum
            // 
            this.fnslpaccNum.Location = new System.Drawing.Point(353, 74);
            this.fnslpaccNum.Name = "fnslpaccNum";
            this.fnslpaccNum.Parameter = null;
            this.fnslpaccNum.Size = new System.Drawing.Size(184, 20);
            this.fnslpaccNum.TabIndex = 7;
            this.cfgFormToolTip.SetToolTip(this.fnslpaccNum, "Set the final slope of the BEMF compensation curve that is used during accelerati" +
                    "on");
            this.fnslpaccNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // fnslpdecNum
            // 
            this.fnslpdecNum.Location = new System.Drawing.Point(353, 100);
            this.fnslpdecNum.Name = "fnslpdecNum";
            this.fnslpdecNum.Parameter = null;
            this.fnslpdecNum.Size = new System.Drawing.Size(184, 20);
            this.fnslpdecNum.TabIndex = 8;
            this.cfgFormToolTip.SetToolTip(this.fnslpdecNum, "Set the final slope of the BEMF compensation curve that is used during decelerati" +
                    "on");
            this.fnslpdecNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // cmCurrControlTabPage
            // 
            this.cmCurrControlTabPage.Controls.Add(this.predenCheckBox);
            this.cmCurrControlTabPage.Controls.Add(this.exttqCheckBox);
            this.cmCurrControlTabPage.Controls.Add(this.label17);
            this.cmCurrControlTabPage.Controls.Add(this.label5);
            this.cmCurrControlTabPage.Controls.Add(this.label11);
            this.cmCurrControlTabPage.Controls.Add(this.label6);
            this.cmCurrControlTabPage.Controls.Add(this.label10);
            this.cmCurrControlTabPage.Controls.Add(this.label7);
            this.cmCurrControlTabPage.Controls.Add(this.label18);
            this.cmCurrControlTabPage.Controls.Add(this.label9);
            this.cmCurrControlTabPage.Controls.Add(this.label8);
            this.cmCurrControlTabPage.Controls.Add(this.tofffastNum);
            this.cmCurrControlTabPage.Controls.Add(this.tvalRunNum);
            this.cmCurrControlTabPage.Controls.Add(this.toffminNum);
            this.cmCurrControlTabPage.Controls.Add(this.tvalDecNum);
            this.cmCurrControlTabPage.Controls.Add(this.tonminNum);
            this.cmCurrControlTabPage.Controls.Add(this.tswNum);
            this.cmCurrControlTabPage.Controls.Add(this.faststepNum);
            this.cmCurrControlTabPage.Controls.Add(this.tvalAccNum);
            this.cmCurrControlTabPage.Controls.Add(this.tvalHoldNum);
            this.cmCurrControlTabPage.Location = new System.Drawing.Point(4, 22);
            this.cmCurrControlTabPage.Name = "cmCurrControlTabPage";
            this.cmCurrControlTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.cmCurrControlTabPage.Size = new System.Drawing.Size(580, 289);
            this.cmCurrControlTabPage.TabIndex = 6;
            this.cmCurrControlTabPage.Text = "Phase current control";
            this.cmCurrControlTabPage.ToolTipText = "Set the current control parameters";
            this.cmCurrControlTabPage.UseVisualStyleBackColor = true;
            // 
            // predenCheckBox
            // 
            this.predenCheckBox.ActiveHigh = true;
            this.predenCheckBox.AutoSize = true;
            this.predenCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.predenCheckBox.Location = new System.Drawing.Point(64, 172);
            this.predenCheckBox.Name = "predenCheckBox";
            this.predenCheckBox.Parameter = null;
            this.predenCheckBox.Size = new System.Drawing.Size(144, 17);
            this.predenCheckBox.TabIndex = 11;
            this.predenCheckBox.Text = "Predictive current control";
            this.cfgFormToolTip.SetToolTip(this.predenCheckBox, "Enable the predictive current control");
            this.predenCheckBox.UseVisualStyleBackColor = true;
            // 
            // exttqCheckBox
            // 
            this.exttqCheckBox.ActiveHigh = true;
            this.exttqCheckBox.AutoSize = true;
            this.exttqCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exttqCheckBox.Location = new System.Drawing.Point(62, 138);
            this.exttqCheckBox.Name = "exttqCheckBox";
            this.exttqCheckBox.Parameter = null;
            this.exttqCheckBox.Size = new System.Drawing.Size(146, 17);
            this.exttqCheckBox.TabIndex = 10;
            this.exttqCheckBox.Text = "External torque regulation";
            this.cfgFormToolTip.SetToolTip(this.exttqCheckBox, "If checked the current is set through the ADCIN pin, otherwise TVAL_X parameters" +
                    " are used");
            this.exttqCheckBox.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(300, 76);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(148, 13);
            this.label17.TabIndex = 46;
            this.label17.Text = "Max fast decay (TOFF_FAST)";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "Run current";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(355, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 13);
            this.label11.TabIndex = 48;
            this.label11.Text = "Minimum OFF time";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Dec. current";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(359, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 13);
            this.label10.TabIndex = 47;
            this.label10.Text = "Minimum ON time";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 47;
            this.label7.Text = "Acc. current";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(341, 173);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(107, 13);
            this.label18.TabIndex = 45;
            this.label18.Text = "Target switching time";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(223, 102);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(225, 13);
            this.label9.TabIndex = 45;
            this.label9.Text = "Max fast decay @ step change (FAST_STEP)";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 45;
            this.label8.Text = "Hold current";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tofffastNum
            // 
            this.tofffastNum.Location = new System.Drawing.Point(454, 74);
            this.tofffastNum.Name = "tofffastNum";
            this.tofffastNum.Parameter = null;
            this.tofffastNum.Size = new System.Drawing.Size(89, 20);
            this.tofffastNum.TabIndex = 7;
            this.cfgFormToolTip.SetToolTip(this.tofffastNum, "Set the maximum fast decay that is applied during the current control");
            // 
            // tvalRunNum
            // 
            this.tvalRunNum.Location = new System.Drawing.Point(112, 74);
            this.tvalRunNum.Name = "tvalRunNum";
            this.tvalRunNum.Parameter = null;
            this.tvalRunNum.Size = new System.Drawing.Size(96, 20);
            this.tvalRunNum.TabIndex = 3;
            this.cfgFormToolTip.SetToolTip(this.tvalRunNum, "Set the target current that is applied during the constant speed motion");
            // 
            // toffminNum
            // 
            this.toffminNum.Location = new System.Drawing.Point(454, 48);
            this.toffminNum.Name = "toffminNum";
            this.toffminNum.Parameter = null;
            this.toffminNum.Size = new System.Drawing.Size(89, 20);
            this.toffminNum.TabIndex = 6;
            this.cfgFormToolTip.SetToolTip(this.toffminNum, "Set the minimum OFF time");
            // 
            // tvalDecNum
            // 
            this.tvalDecNum.Location = new System.Drawing.Point(112, 48);
            this.tvalDecNum.Name = "tvalDecNum";
            this.tvalDecNum.Parameter = null;
            this.tvalDecNum.Size = new System.Drawing.Size(96, 20);
            this.tvalDecNum.TabIndex = 2;
            this.cfgFormToolTip.SetToolTip(this.tvalDecNum, "Set the target current that is applied during the deceleration");
            // 
            // tonminNum
            // 
            this.tonminNum.Location = new System.Drawing.Point(454, 22);
            this.tonminNum.Name = "tonminNum";
            this.tonminNum.Parameter = null;
            this.tonminNum.Size = new System.Drawing.Size(89, 20);
            this.tonminNum.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.tonminNum, "Set the minimum ON time");
            // 
            // tswNum
            // 
            this.tswNum.Location = new System.Drawing.Point(454, 169);
            this.tswNum.Name = "tswNum";
            this.tswNum.Parameter = null;
            this.tswNum.Size = new System.Drawing.Size(89, 20);
            this.tswNum.TabIndex = 9;
            this.cfgFormToolTip.SetToolTip(this.tswNum, "Set the target switching time");
            // 
            // faststepNum
            // 
            this.faststepNum.Location = new System.Drawing.Point(454, 100);
            this.faststepNum.Name = "faststepNum";
            this.faststepNum.Parameter = null;
            this.faststepNum.Size = new System.Drawing.Size(89, 20);
            this.faststepNum.TabIndex = 8;
            this.cfgFormToolTip.SetToolTip(this.faststepNum, "Set the maximum fast decay that is appliedduring the step changes");
            // 
            // tvalAccNum
            // 
            this.tvalAccNum.Location = new System.Drawing.Point(112, 22);
            this.tvalAccNum.Name = "tvalAccNum";
            this.tvalAccNum.Parameter = null;
            this.tvalAccNum.Size = new System.Drawing.Size(96, 20);
            this.tvalAccNum.TabIndex = 1;
            this.cfgFormToolTip.SetToolTip(this.tvalAccNum, "Set the target current that is applied during the acceleration");
            // 
            // tvalHoldNum
            // 
            this.tvalHoldNum.Location = new System.Drawing.Point(112, 100);
            this.tvalHoldNum.Name = "tvalHoldNum";
            this.tvalHoldNum.Parameter = null;
            this.tvalHoldNum.Size = new System.Drawing.Size(96, 20);
            this.tvalHoldNum.TabIndex = 4;
            this.cfgFormToolTip.SetToolTip(this.tvalHoldNum, "Set the target holding current");
            // 
            // gateDrivingTabPage
            // 
            this.gateDrivingTabPage.Controls.Add(this.label33);
            this.gateDrivingTabPage.Controls.Add(this.label32);
            this.gateDrivingTabPage.Controls.Add(this.label29);
            this.gateDrivingTabPage.Controls.Add(this.label20);
            this.gateDrivingTabPage.Controls.Add(this.label35);
            this.gateDrivingTabPage.Controls.Add(this.label34);
            this.gateDrivingTabPage.Controls.Add(this.label19);
            this.gateDrivingTabPage.Controls.Add(this.tdtNum);
            this.gateDrivingTabPage.Controls.Add(this.tblankNum);
            this.gateDrivingTabPage.Controls.Add(this.tccNum);
            this.gateDrivingTabPage.Controls.Add(this.uvlovalComboBox);
            this.gateDrivingTabPage.Controls.Add(this.vccvalComboBox);
            this.gateDrivingTabPage.Controls.Add(this.igateComboBox);
            this.gateDrivingTabPage.Controls.Add(this.tboostComboBox);
            this.gateDrivingTabPage.Location = new System.Drawing.Point(4, 22);
            this.gateDrivingTabPage.Name = "gateDrivingTabPage";
            this.gateDrivingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.gateDrivingTabPage.Size = new System.Drawing.Size(580, 289);
            this.gateDrivingTabPage.TabIndex = 7;
            this.gateDrivingTabPage.Text = "Gate driving";
            this.gateDrivingTabPage.ToolTipText = "Set the gate drivers configuration";
            this.gateDrivingTabPage.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(343, 118);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(55, 13);
            this.label33.TabIndex = 7;
            this.label33.Text = "Dead time";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(328, 92);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 13);
            this.label32.TabIndex = 7;
            this.label32.Text = "Blanking time";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(286, 66);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(112, 13);
            this.label29.TabIndex = 7;
            this.label29.Text = "Controlled current time";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(295, 40);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(103, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "Turn OFF boost time";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(18, 94);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(91, 13);
            this.label35.TabIndex = 7;
            this.label35.Text = "UVLO Thresholds";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(51, 67);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(58, 13);
            this.label34.TabIndex = 7;
            this.label34.Text = "VCC Value";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(43, 40);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(66, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "Gate current";
            // 
            // tdtNum
            // 
            this.tdtNum.Location = new System.Drawing.Point(404, 116);
            this.tdtNum.Name = "tdtNum";
            this.tdtNum.Parameter = null;
            this.tdtNum.Size = new System.Drawing.Size(101, 20);
            this.tdtNum.TabIndex = 6;
            this.cfgFormToolTip.SetToolTip(this.tdtNum, "Set the dead time value");
            // 
            // tblankNum
            // 
            this.tblankNum.Location = new System.Drawing.Point(404, 90);
            this.tblankNum.Name = "tblankNum";
            this.tblankNum.Parameter = null;
            this.tblankNum.Size = new System.Drawing.Size(101, 20);
            this.tblankNum.TabIndex = 6;
            this.cfgFormToolTip.SetToolTip(this.tblankNum, "Set the blanking time duration");
            // 
            // tccNum
            // 
            this.tccNum.Location = new System.Drawing.Point(404, 64);
            this.tccNum.Name = "tccNum";
            this.tccNum.Parameter = null;
            this.tccNum.Size = new System.Drawing.Size(101, 20);
            this.tccNum.TabIndex = 6;
            this.cfgFormToolTip.SetToolTip(this.tccNum, "Set the duration of the constant-current phase during the commutations");
            // 
            // uvlovalComboBox
            // 
            this.uvlovalComboBox.FormattingEnabled = true;
            this.uvlovalComboBox.Location = new System.Drawing.Point(115, 91);
            this.uvlovalComboBox.Name = "uvlovalComboBox";
            this.uvlovalComboBox.Parameter = null;
            this.uvlovalComboBox.Size = new System.Drawing.Size(140, 21);
            this.uvlovalComboBox.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.uvlovalComboBox, "Set the UVLO thresholds for VCC and VBOOT-VS voltages");
            // 
            // vccvalComboBox
            // 
            this.vccvalComboBox.FormattingEnabled = true;
            this.vccvalComboBox.Location = new System.Drawing.Point(115, 64);
            this.vccvalComboBox.Name = "vccvalComboBox";
            this.vccvalComboBox.Parameter = null;
            this.vccvalComboBox.Size = new System.Drawing.Size(140, 21);
            this.vccvalComboBox.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.vccvalComboBox, "Set the output value of the integrated VCC voltage regulator");
            // 
            // igateComboBox
            // 
            this.igateComboBox.FormattingEnabled = true;
            this.igateComboBox.Location = new System.Drawing.Point(115, 37);
            this.igateComboBox.Name = "igateComboBox";
            this.igateComboBox.Parameter = null;
            this.igateComboBox.Size = new System.Drawing.Size(140, 21);
            this.igateComboBox.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.igateComboBox, "Select the gate current value");
            // 
            // tboostComboBox
            // 
            this.tboostComboBox.FormattingEnabled = true;
            this.tboostComboBox.Location = new System.Drawing.Point(404, 37);
            this.tboostComboBox.Name = "tboostComboBox";
            this.tboostComboBox.Parameter = null;
            this.tboostComboBox.Size = new System.Drawing.Size(101, 21);
            this.tboostComboBox.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.tboostComboBox, "Select the duration of the boost during the turn-off sequence");
            // 
            // othersTabPage
            // 
            this.othersTabPage.Controls.Add(this.switchCheckBox);
            this.othersTabPage.Controls.Add(this.ocdsdCheckBox);
            this.othersTabPage.Controls.Add(this.powsrComboBox);
            this.othersTabPage.Controls.Add(this.stepmodeComboBox);
            this.othersTabPage.Controls.Add(this.stallthNum);
            this.othersTabPage.Controls.Add(this.label25);
            this.othersTabPage.Controls.Add(this.label50);
            this.othersTabPage.Controls.Add(this.label31);
            this.othersTabPage.Controls.Add(this.label49);
            this.othersTabPage.Controls.Add(this.label48);
            this.othersTabPage.Controls.Add(this.label47);
            this.othersTabPage.Controls.Add(this.ocdthNum);
            this.othersTabPage.Controls.Add(this.oscillatorGroupBox);
            this.othersTabPage.Controls.Add(this.alarmChkListBox);
            this.othersTabPage.Controls.Add(this.syncmodeComboBox);
            this.othersTabPage.Location = new System.Drawing.Point(4, 22);
            this.othersTabPage.Name = "othersTabPage";
            this.othersTabPage.Padding = new System.Windows.Forms.Padding(6);
            this.othersTabPage.Size = new System.Drawing.Size(580, 289);
            this.othersTabPage.TabIndex = 5;
            this.othersTabPage.Text = "Others";
            this.othersTabPage.ToolTipText = "Set the step mode, the overcurrent protection, the alarm masking, the clock conf" +
                "iguration and others advanced settings";
            this.othersTabPage.UseVisualStyleBackColor = true;
            // 
            // switchCheckBox
            // 
            this.switchCheckBox.ActiveHigh = false;
            this.switchCheckBox.AutoSize = true;
            this.switchCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.switchCheckBox.Location = new System.Drawing.Point(68, 252);
            this.switchCheckBox.Name = "switchCheckBox";
            this.switchCheckBox.Parameter = null;
            this.switchCheckBox.Size = new System.Drawing.Size(173, 17);
            this.switchCheckBox.TabIndex = 8;
            this.switchCheckBox.Text = "Swith turn-on causes HardStop";
            this.switchCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cfgFormToolTip.SetToolTip(this.switchCheckBox, "Cause a HardStop when at SW turn-on event");
            this.switchCheckBox.UseVisualStyleBackColor = true;
            // 
            // ocdsdCheckBox
            // 
            this.ocdsdCheckBox.ActiveHigh = true;
            this.ocdsdCheckBox.AutoSize = true;
            this.ocdsdCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ocdsdCheckBox.Location = new System.Drawing.Point(107, 46);
            this.ocdsdCheckBox.Name = "ocdsdCheckBox";
            this.ocdsdCheckBox.Parameter = null;
            this.ocdsdCheckBox.Size = new System.Drawing.Size(134, 17);
            this.ocdsdCheckBox.TabIndex = 2;
            this.ocdsdCheckBox.Text = "Over-current shutdown";
            this.ocdsdCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cfgFormToolTip.SetToolTip(this.ocdsdCheckBox, "Enable the over-current shutdown (Reccomended)");
            this.ocdsdCheckBox.UseVisualStyleBackColor = true;
            // 
            // powsrComboBox
            // 
            this.powsrComboBox.FormattingEnabled = true;
            this.powsrComboBox.Location = new System.Drawing.Point(377, 69);
            this.powsrComboBox.Name = "powsrComboBox";
            this.powsrComboBox.Parameter = null;
            this.powsrComboBox.Size = new System.Drawing.Size(121, 21);
            this.powsrComboBox.TabIndex = 6;
            this.cfgFormToolTip.SetToolTip(this.powsrComboBox, "Select the slew-rate of the power bridges");
            // 
            // stepmodeComboBox
            // 
            this.stepmodeComboBox.FormattingEnabled = true;
            this.stepmodeComboBox.Location = new System.Drawing.Point(377, 20);
            this.stepmodeComboBox.Name = "stepmodeComboBox";
            this.stepmodeComboBox.Parameter = null;
            this.stepmodeComboBox.Size = new System.Drawing.Size(121, 21);
            this.stepmodeComboBox.TabIndex = 4;
            this.cfgFormToolTip.SetToolTip(this.stepmodeComboBox, "Select the step mode");
            // 
            // stallthNum
            // 
            this.stallthNum.Location = new System.Drawing.Point(121, 69);
            this.stallthNum.Name = "stallthNum";
            this.stallthNum.Parameter = null;
            this.stallthNum.Size = new System.Drawing.Size(120, 20);
            this.stallthNum.TabIndex = 3;
            this.cfgFormToolTip.SetToolTip(this.stallthNum, "Set the stall detection threshold value");
            this.stallthNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(38, 71);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 13);
            this.label25.TabIndex = 16;
            this.label25.Text = "Stall Threshold";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(18, 106);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(77, 13);
            this.label50.TabIndex = 13;
            this.label50.Text = "Alarm enabled:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(301, 48);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 13);
            this.label31.TabIndex = 12;
            this.label31.Text = "Synch. Mode";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(312, 23);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(59, 13);
            this.label49.TabIndex = 12;
            this.label49.Text = "Step Mode";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(319, 72);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(51, 13);
            this.label48.TabIndex = 12;
            this.label48.Text = "Slew-rate";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(6, 22);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(109, 13);
            this.label47.TabIndex = 12;
            this.label47.Text = "Overcurrent threshold";
            // 
            // ocdthNum
            // 
            this.ocdthNum.Location = new System.Drawing.Point(121, 20);
            this.ocdthNum.Name = "ocdthNum";
            this.ocdthNum.Parameter = null;
            this.ocdthNum.Size = new System.Drawing.Size(120, 20);
            this.ocdthNum.TabIndex = 1;
            this.cfgFormToolTip.SetToolTip(this.ocdthNum, "Set the overcurrent threshold value");
            this.ocdthNum.Click += new System.EventHandler(this.NumControl_Click);
            // 
            // oscillatorGroupBox
            // 
            this.oscillatorGroupBox.AutoSize = true;
            this.oscillatorGroupBox.Controls.Add(this.extsourcePnl);
            this.oscillatorGroupBox.Controls.Add(this.clksourcePnl);
            this.oscillatorGroupBox.Controls.Add(this.label53);
            this.oscillatorGroupBox.Controls.Add(this.label46);
            this.oscillatorGroupBox.Controls.Add(this.label45);
            this.oscillatorGroupBox.Controls.Add(this.clockfreqComboBox);
            this.oscillatorGroupBox.Controls.Add(this.oscoutfreqComboBox);
            this.oscillatorGroupBox.Controls.Add(this.label44);
            this.oscillatorGroupBox.Location = new System.Drawing.Point(265, 98);
            this.oscillatorGroupBox.Name = "oscillatorGroupBox";
            this.oscillatorGroupBox.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.oscillatorGroupBox.Size = new System.Drawing.Size(275, 148);
            this.oscillatorGroupBox.TabIndex = 10;
            this.oscillatorGroupBox.TabStop = false;
            this.oscillatorGroupBox.Text = "Clock settings";
            // 
            // extsourcePnl
            // 
            this.extsourcePnl.AutoSize = true;
            this.extsourcePnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.extsourcePnl.Controls.Add(this.directclksourceRadioBtn);
            this.extsourcePnl.Controls.Add(this.xtalclksourceRadioBtn);
            this.extsourcePnl.Location = new System.Drawing.Point(115, 48);
            this.extsourcePnl.Name = "extsourcePnl";
            this.extsourcePnl.Size = new System.Drawing.Size(154, 20);
            this.extsourcePnl.TabIndex = 10;
            // 
            // directclksourceRadioBtn
            // 
            this.directclksourceRadioBtn.AutoSize = true;
            this.directclksourceRadioBtn.Location = new System.Drawing.Point(3, 0);
            this.directclksourceRadioBtn.Name = "directclksourceRadioBtn";
            this.directclksourceRadioBtn.Size = new System.Drawing.Size(53, 17);
            this.directclksourceRadioBtn.TabIndex = 11;
            this.directclksourceRadioBtn.Text = "Direct";
            this.cfgFormToolTip.SetToolTip(this.directclksourceRadioBtn, "Use a direct clock source (clock is supplied to OSCIN input)");
            this.directclksourceRadioBtn.UseVisualStyleBackColor = true;
            this.directclksourceRadioBtn.CheckedChanged += new System.EventHandler(this.directclksourceRadioBtn_CheckedChanged);
            // 
            // xtalclksourceRadioBtn
            // 
            this.xtalclksourceRadioBtn.AutoSize = true;
            this.xtalclksourceRadioBtn.Checked = true;
            this.xtalclksourceRadioBtn.Location = new System.Drawing.Point(69, 0);
            this.xtalclksourceRadioBtn.Name = "xtalclksourceRadioBtn";
            this.xtalclksourceRadioBtn.Size = new System.Drawing.Size(82, 17);
            this.xtalclksourceRadioBtn.TabIndex = 12;
            this.xtalclksourceRadioBtn.TabStop = true;
            this.xtalclksourceRadioBtn.Text = "Xtal/Reson.";
            this.cfgFormToolTip.SetToolTip(this.xtalclksourceRadioBtn, "Drive an external resonator or crystal");
            this.xtalclksourceRadioBtn.UseVisualStyleBackColor = true;
            // 
            // clksourcePnl
            // 
            this.clksourcePnl.AutoSize = true;
            this.clksourcePnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clksourcePnl.Controls.Add(this.intoscRadioBtn);
            this.clksourcePnl.Controls.Add(this.extoscRadioBtn);
            this.clksourcePnl.Location = new System.Drawing.Point(115, 16);
            this.clksourcePnl.Name = "clksourcePnl";
            this.clksourcePnl.Size = new System.Drawing.Size(135, 25);
            this.clksourcePnl.TabIndex = 9;
            // 
            // intoscRadioBtn
            // 
            this.intoscRadioBtn.AutoSize = true;
            this.intoscRadioBtn.Checked = true;
            this.intoscRadioBtn.Location = new System.Drawing.Point(3, 5);
            this.intoscRadioBtn.Name = "intoscRadioBtn";
            this.intoscRadioBtn.Size = new System.Drawing.Size(60, 17);
            this.intoscRadioBtn.TabIndex = 9;
            this.intoscRadioBtn.TabStop = true;
            this.intoscRadioBtn.Text = "Internal";
            this.cfgFormToolTip.SetToolTip(this.intoscRadioBtn, "Enable the internal 16MHz oscillator");
            this.intoscRadioBtn.UseVisualStyleBackColor = true;
            this.intoscRadioBtn.CheckedChanged += new System.EventHandler(this.intoscRadioBtn_CheckedChanged);
            // 
            // extoscRadioBtn
            // 
            this.extoscRadioBtn.AutoSize = true;
            this.extoscRadioBtn.Location = new System.Drawing.Point(69, 5);
            this.extoscRadioBtn.Name = "extoscRadioBtn";
            this.extoscRadioBtn.Size = new System.Drawing.Size(63, 17);
            this.extoscRadioBtn.TabIndex = 10;
            this.extoscRadioBtn.Text = "External";
            this.cfgFormToolTip.SetToolTip(this.extoscRadioBtn, "Use an external clock source");
            this.extoscRadioBtn.UseVisualStyleBackColor = true;
            this.extoscRadioBtn.CheckedChanged += new System.EventHandler(this.extoscRadioBtn_CheckedChanged);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(6, 84);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(87, 13);
            this.label53.TabIndex = 3;
            this.label53.Text = "Clock frequency:";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 111);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(134, 13);
            this.label46.TabIndex = 3;
            this.label46.Text = "OSCOUT clock frequency:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 50);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(106, 13);
            this.label45.TabIndex = 3;
            this.label45.Text = "External source type:";
            // 
            // clockfreqComboBox
            // 
            this.clockfreqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clockfreqComboBox.FormattingEnabled = true;
            this.clockfreqComboBox.Items.AddRange(new object[] {
            "32 MHz",
            "24 MHz",
            "16 MHz",
            "8 MHz"});
            this.clockfreqComboBox.Location = new System.Drawing.Point(146, 81);
            this.clockfreqComboBox.Name = "clockfreqComboBox";
            this.clockfreqComboBox.Size = new System.Drawing.Size(70, 21);
            this.clockfreqComboBox.TabIndex = 13;
            this.cfgFormToolTip.SetToolTip(this.clockfreqComboBox, "Select the external clock frequency value");
            this.clockfreqComboBox.SelectedIndexChanged += new System.EventHandler(this.clockfreqComboBox_SelectedIndexChanged);
            // 
            // oscoutfreqComboBox
            // 
            this.oscoutfreqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oscoutfreqComboBox.FormattingEnabled = true;
            this.oscoutfreqComboBox.Items.AddRange(new object[] {
            "16 MHz",
            "8 MHz",
            "4 MHz",
            "2 MHz",
            "None"});
            this.oscoutfreqComboBox.Location = new System.Drawing.Point(146, 108);
            this.oscoutfreqComboBox.Name = "oscoutfreqComboBox";
            this.oscoutfreqComboBox.Size = new System.Drawing.Size(70, 21);
            this.oscoutfreqComboBox.TabIndex = 14;
            this.cfgFormToolTip.SetToolTip(this.oscoutfreqComboBox, "Set the value of the clock frequency supplied by the OSCOUT output");
            this.oscoutfreqComboBox.SelectedIndexChanged += new System.EventHandler(this.oscoutfreqComboBox_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(6, 23);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(75, 13);
            this.label44.TabIndex = 1;
            this.label44.Text = "Clock source :";
            // 
            // alarmChkListBox
            // 
            this.alarmChkListBox.CheckOnClick = true;
            this.alarmChkListBox.FormattingEnabled = true;
            this.alarmChkListBox.Location = new System.Drawing.Point(21, 122);
            this.alarmChkListBox.Name = "alarmChkListBox";
            this.alarmChkListBox.Size = new System.Drawing.Size(220, 124);
            this.alarmChkListBox.TabIndex = 7;
            this.cfgFormToolTip.SetToolTip(this.alarmChkListBox, "Enable the fault conditions causing the FLAG output to be forced low");
            this.alarmChkListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.alarmChkListBox_ItemCheck);
            // 
            // syncmodeComboBox
            // 
            this.syncmodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.syncmodeComboBox.FormattingEnabled = true;
            this.syncmodeComboBox.Items.AddRange(new object[] {
            "Full-step",
            "Half-step",
            "Quarter-step",
            "8th-step",
            "16th-step",
            "32th-step",
            "64th-step",
            "128th-step",
            "Disabled"});
            this.syncmodeComboBox.Location = new System.Drawing.Point(377, 45);
            this.syncmodeComboBox.Name = "syncmodeComboBox";
            this.syncmodeComboBox.Size = new System.Drawing.Size(121, 21);
            this.syncmodeComboBox.TabIndex = 5;
            this.cfgFormToolTip.SetToolTip(this.syncmodeComboBox, "Set the synchronization output mode");
            this.syncmodeComboBox.SelectedIndexChanged += new System.EventHandler(this.syncmodeComboBox_SelectedIndexChanged);
            // 
            // DCFopenFileDialog
            // 
            this.DCFopenFileDialog.DefaultExt = "dsc";
            this.DCFopenFileDialog.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
            this.DCFopenFileDialog.InitialDirectory = ".";
            this.DCFopenFileDialog.Title = "Load configuration";
            // 
            // DCFsaveFileDialog
            // 
            this.DCFsaveFileDialog.DefaultExt = "dsc";
            this.DCFsaveFileDialog.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
            this.DCFsaveFileDialog.InitialDirectory = ".";
            this.DCFsaveFileDialog.Title = "Save configuration";
            // 
            // cfgFormToolTip
            // 
            this.cfgFormToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // cancBtn
            // 
            this.cancBtn.Location = new System.Drawing.Point(501, 346);
            this.cancBtn.Name = "cancBtn";
            this.cancBtn.Size = new System.Drawing.Size(75, 23);
            this.cancBtn.TabIndex = 31;
            this.cancBtn.Text = "Cancel";
            this.cfgFormToolTip.SetToolTip(this.cancBtn, "Close the configuration tool.");
            this.cancBtn.UseVisualStyleBackColor = true;
            this.cancBtn.Click += new System.EventHandler(this.cancBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(420, 346);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 30;
            this.okBtn.Text = "Ok";
            this.cfgFormToolTip.SetToolTip(this.okBtn, "Write the current setup and close the configuration tool.");
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(339, 346);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(75, 23);
            this.applyBtn.TabIndex = 31;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.writeToolStripButton_Click);
            // 
            // DevCfgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 377);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.applyBtn);
            this.Controls.Add(this.cancBtn);
            this.Controls.Add(this.devCfgTabControl);
            this.Controls.Add(this.devCfgToolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 32);
            this.Name = "DevCfgForm";
            this.Text = "Device Configuration";
            this.Load += new System.EventHandler(this.DevCfgForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevCfgForm_FormClosing);
            this.devCfgToolStrip.ResumeLayout(false);
            this.devCfgToolStrip.PerformLayout();
            this.spdprofileTabPage.ResumeLayout(false);
            this.spdprofileTabPage.PerformLayout();
            this.devCfgTabControl.ResumeLayout(false);
            this.vmCurrControlTabPage.ResumeLayout(false);
            this.vmCurrControlTabPage.PerformLayout();
            this.pwmfreqGroup.ResumeLayout(false);
            this.pwmfreqGroup.PerformLayout();
            this.cmCurrControlTabPage.ResumeLayout(false);
            this.cmCurrControlTabPage.PerformLayout();
            this.gateDrivingTabPage.ResumeLayout(false);
            this.gateDrivingTabPage.PerformLayout();
            this.othersTabPage.ResumeLayout(false);
            this.othersTabPage.PerformLayout();
            this.oscillatorGroupBox.ResumeLayout(false);
            this.oscillatorGroupBox.PerformLayout();
            this.extsourcePnl.ResumeLayout(false);
            this.extsourcePnl.PerformLayout();
            this.clksourcePnl.ResumeLayout(false);
            this.clksourcePnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip devCfgToolStrip;
        private System.Windows.Forms.TabPage spdprofileTabPage;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private GUI.ParameterNumericUpDown maxspdNum;
        private GUI.ParameterNumericUpDown fsspdNum;
        private GUI.ParameterNumericUpDown minspdNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl devCfgTabControl;
        private System.Windows.Forms.TabPage vmCurrControlTabPage;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label21;
        private GUI.ParameterNumericUpDown fnslpdecNum;
        private GUI.ParameterNumericUpDown fnslpaccNum;
        private GUI.ParameterNumericUpDown stslpNum;
        private GUI.ParameterNumericUpDown thermcompNum;
        private GUI.ParameterNumericUpDown intspdNum;
        private System.Windows.Forms.TabPage othersTabPage;
        private GUI.ParameterNumericUpDown ocdthNum;
        private System.Windows.Forms.GroupBox oscillatorGroupBox;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox oscoutfreqComboBox;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.RadioButton extoscRadioBtn;
        private System.Windows.Forms.RadioButton intoscRadioBtn;
        private System.Windows.Forms.CheckedListBox alarmChkListBox;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.RadioButton directclksourceRadioBtn;
        private System.Windows.Forms.ComboBox pwmfreqComboBox;
        private System.Windows.Forms.RadioButton xtalclksourceRadioBtn;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox clockfreqComboBox;
        private System.Windows.Forms.ToolStripComboBox devToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton writeToolStripButton;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.ToolStripButton defaultToolStripButton;
        private System.Windows.Forms.Panel extsourcePnl;
        private System.Windows.Forms.Panel clksourcePnl;
        private System.Windows.Forms.GroupBox pwmfreqGroup;
        private System.Windows.Forms.OpenFileDialog DCFopenFileDialog;
        private System.Windows.Forms.SaveFileDialog DCFsaveFileDialog;
        private GUI.ParameterNumericUpDown accNum;
        private GUI.ParameterNumericUpDown decNum;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private GUI.ParameterNumericUpDown kvalRunNum;
        private GUI.ParameterNumericUpDown kvalDecNum;
        private GUI.ParameterNumericUpDown kvalAccNum;
        private GUI.ParameterNumericUpDown kvalHoldNum;
        private System.Windows.Forms.ToolTip cfgFormToolTip;
        private GUI.ParameterNumericUpDown stallthNum;
        private System.Windows.Forms.Label label25;
        private GUI.ParameterNumericUpDown dtspeedNum;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox syncmodeComboBox;
        private System.Windows.Forms.Button cancBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.TabPage cmCurrControlTabPage;
        private GUI.ParameterCheckBox vscompCheckBox;
        private GUI.ParameterCheckBox dtcompCheckBox;
        private GUI.ParameterComboBox pwmmultComboBox;
        private GUI.ParameterComboBox pwmintComboBox;
        private GUI.ParameterComboBox stepmodeComboBox;
        private GUI.ParameterComboBox powsrComboBox;
        private GUI.ParameterCheckBox ocdsdCheckBox;
        private GUI.ParameterCheckBox switchCheckBox;
        private GUI.ParameterCheckBox exttqCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private GUI.ParameterNumericUpDown tvalRunNum;
        private GUI.ParameterNumericUpDown tvalDecNum;
        private GUI.ParameterNumericUpDown tvalAccNum;
        private GUI.ParameterNumericUpDown tvalHoldNum;
        private GUI.ParameterCheckBox predenCheckBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private GUI.ParameterNumericUpDown tofffastNum;
        private GUI.ParameterNumericUpDown toffminNum;
        private GUI.ParameterNumericUpDown tonminNum;
        private GUI.ParameterNumericUpDown faststepNum;
        private System.Windows.Forms.Label label18;
        private GUI.ParameterNumericUpDown tswNum;
        private System.Windows.Forms.Button callBEMFConfBtn;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.TabPage gateDrivingTabPage;
        private GUI.ParameterComboBox tboostComboBox;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label19;
        private GUI.ParameterNumericUpDown tdtNum;
        private GUI.ParameterNumericUpDown tblankNum;
        private GUI.ParameterNumericUpDown tccNum;
        private GUI.ParameterComboBox uvlovalComboBox;
        private GUI.ParameterComboBox vccvalComboBox;
        private GUI.ParameterComboBox igateComboBox;

    }
}
