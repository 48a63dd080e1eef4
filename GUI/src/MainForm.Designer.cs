namespace GUI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.registerMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BEMFcompensation = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MotStatusImgList = new System.Windows.Forms.ImageList(this.components);
            this.myMainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.myMainToolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.connectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.regmapToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.devcfgToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.BEMFCompToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.debugToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.basePanel = new System.Windows.Forms.Panel();
            this.resetChkBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Dev7 = new System.Windows.Forms.RadioButton();
            this.Dev6 = new System.Windows.Forms.RadioButton();
            this.Dev5 = new System.Windows.Forms.RadioButton();
            this.Dev4 = new System.Windows.Forms.RadioButton();
            this.Dev3 = new System.Windows.Forms.RadioButton();
            this.Dev2 = new System.Windows.Forms.RadioButton();
            this.Dev1 = new System.Windows.Forms.RadioButton();
            this.Dev0 = new System.Windows.Forms.RadioButton();
            this.STLogoPicBox = new System.Windows.Forms.PictureBox();
            this.commandsTab = new System.Windows.Forms.TabControl();
            this.positioningTab = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.absposAutoRefreshChk = new System.Windows.Forms.CheckBox();
            this.absposWRBtn = new System.Windows.Forms.Button();
            this.absposNum = new System.Windows.Forms.NumericUpDown();
            this.absposRSTBtn = new System.Windows.Forms.Button();
            this.absposRDBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.movePnl = new System.Windows.Forms.Panel();
            this.movebwRBtn = new System.Windows.Forms.RadioButton();
            this.movefwRBtn = new System.Windows.Forms.RadioButton();
            this.moveNum = new System.Windows.Forms.NumericUpDown();
            this.moveBtn = new System.Windows.Forms.Button();
            this.gotoPnl = new System.Windows.Forms.Panel();
            this.gotoautoRBtn = new System.Windows.Forms.RadioButton();
            this.gotobwRBtn = new System.Windows.Forms.RadioButton();
            this.gotofwRBtn = new System.Windows.Forms.RadioButton();
            this.positionNum = new System.Windows.Forms.NumericUpDown();
            this.gotoBtn = new System.Windows.Forms.Button();
            this.speedTab = new System.Windows.Forms.TabPage();
            this.stckPanel = new System.Windows.Forms.Panel();
            this.stckbwRBtn = new System.Windows.Forms.RadioButton();
            this.stckfwRBtn = new System.Windows.Forms.RadioButton();
            this.stepClockBtn = new System.Windows.Forms.Button();
            this.runPanel = new System.Windows.Forms.Panel();
            this.runbwRBtn = new System.Windows.Forms.RadioButton();
            this.runfwRBtn = new System.Windows.Forms.RadioButton();
            this.speedNum = new System.Windows.Forms.NumericUpDown();
            this.runBtn = new System.Windows.Forms.Button();
            this.speedAutoRefreshChk = new System.Windows.Forms.CheckBox();
            this.speedRDBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.speedTxt = new System.Windows.Forms.TextBox();
            this.advancedTab = new System.Windows.Forms.TabPage();
            this.switchCmdsGrp = new System.Windows.Forms.GroupBox();
            this.actPnl = new System.Windows.Forms.Panel();
            this.setHomeRBtn = new System.Windows.Forms.RadioButton();
            this.setMarkRBtn = new System.Windows.Forms.RadioButton();
            this.dirPnl = new System.Windows.Forms.Panel();
            this.guFWRBtn = new System.Windows.Forms.RadioButton();
            this.guBWRBtn = new System.Windows.Forms.RadioButton();
            this.goUntilSpdNum = new System.Windows.Forms.NumericUpDown();
            this.releaseSWBtn = new System.Windows.Forms.Button();
            this.goUntilBtn = new System.Windows.Forms.Button();
            this.goMarkBtn = new System.Windows.Forms.Button();
            this.goHomeBtn = new System.Windows.Forms.Button();
            this.markWRBtn = new System.Windows.Forms.Button();
            this.markNum = new System.Windows.Forms.NumericUpDown();
            this.markRDBtn = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.StatusGroup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.statusAutoRefreshChk = new System.Windows.Forms.CheckBox();
            this.statusrefreshBtn = new System.Windows.Forms.Button();
            this.labelHiZ = new System.Windows.Forms.Label();
            this.labelUVLO = new System.Windows.Forms.Label();
            this.labelOCD = new System.Windows.Forms.Label();
            this.labelThermal = new System.Windows.Forms.Label();
            this.labelStallA = new System.Windows.Forms.Label();
            this.labelStallB = new System.Windows.Forms.Label();
            this.labelBUSY = new System.Windows.Forms.Label();
            this.labelMotStatus = new System.Windows.Forms.Label();
            this.labelSWEvt = new System.Windows.Forms.Label();
            this.labelSWStatus = new System.Windows.Forms.Label();
            this.labelStepClock = new System.Windows.Forms.Label();
            this.labelCmdErr = new System.Windows.Forms.Label();
            this.MotStatusIco = new UserControlLibrary.LedImgEnum();
            this.HiZLed = new UIControls.LedIndicator();
            this.UVLOLed = new UIControls.LedIndicator();
            this.OCDLed = new UIControls.LedIndicator();
            this.ThermalStatusLed = new UIControls.LedIndicator();
            this.StallALed = new UIControls.LedIndicator();
            this.StallBLed = new UIControls.LedIndicator();
            this.BusyLed = new UIControls.LedIndicator();
            this.SWEventLed = new UIControls.LedIndicator();
            this.SWStatusLed = new UIControls.LedIndicator();
            this.StepModeLed = new UIControls.LedIndicator();
            this.CmdErrorLed = new UIControls.LedIndicator();
            this.SHBtn = new System.Windows.Forms.Button();
            this.HSBtn = new System.Windows.Forms.Button();
            this.SSBtn = new System.Windows.Forms.Button();
            this.HHBtn = new System.Windows.Forms.Button();
            this.myStatusStrip = new System.Windows.Forms.StatusStrip();
            this.connectionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSeparator = new System.Windows.Forms.ToolStripStatusLabel();
            this.BUSYlineStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.FLAGlineStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.MFopenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.MFsaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.MainFormTips = new System.Windows.Forms.ToolTip(this.components);
            this.myMainMenuStrip.SuspendLayout();
            this.myMainToolStrip.SuspendLayout();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.STLogoPicBox)).BeginInit();
            this.commandsTab.SuspendLayout();
            this.positioningTab.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absposNum)).BeginInit();
            this.movePnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moveNum)).BeginInit();
            this.gotoPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionNum)).BeginInit();
            this.speedTab.SuspendLayout();
            this.stckPanel.SuspendLayout();
            this.runPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedNum)).BeginInit();
            this.advancedTab.SuspendLayout();
            this.switchCmdsGrp.SuspendLayout();
            this.actPnl.SuspendLayout();
            this.dirPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.goUntilSpdNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markNum)).BeginInit();
            this.StatusGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.myStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::GUI.Properties.Resources.OpenFolder;
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.ToolTipText = "Load the target configuartion file\r\nand write it into the active device";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.CallLoadFormEvent);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::GUI.Properties.Resources.Save;
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.ToolTipText = "Save the configuration of the active device";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.CallSaveFormEvent);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(120, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.ToolTipText = "Close the application";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectBoardToolStripMenuItem,
            this.toolStripSeparator8,
            this.registerMapToolStripMenuItem,
            this.deviceConfigurationToolStripMenuItem,
            this.BEMFcompensation,
            this.debugToolStripMenuItem,
            this.toolStripSeparator2,
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // connectBoardToolStripMenuItem
            // 
            this.connectBoardToolStripMenuItem.Image = global::GUI.Properties.Resources.connect_board;
            this.connectBoardToolStripMenuItem.Name = "connectBoardToolStripMenuItem";
            this.connectBoardToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.connectBoardToolStripMenuItem.Text = "Connect board";
            this.connectBoardToolStripMenuItem.ToolTipText = "Connect to communication board";
            this.connectBoardToolStripMenuItem.Click += new System.EventHandler(this.ConnectionRequestEvent);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(182, 6);
            // 
            // registerMapToolStripMenuItem
            // 
            this.registerMapToolStripMenuItem.Image = global::GUI.Properties.Resources.Register_Map;
            this.registerMapToolStripMenuItem.Name = "registerMapToolStripMenuItem";
            this.registerMapToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.registerMapToolStripMenuItem.Text = "Register Map";
            this.registerMapToolStripMenuItem.ToolTipText = "Open the Register Map tool";
            this.registerMapToolStripMenuItem.Click += new System.EventHandler(this.registerMap_Click);
            // 
            // deviceConfigurationToolStripMenuItem
            // 
            this.deviceConfigurationToolStripMenuItem.Image = global::GUI.Properties.Resources.device_config;
            this.deviceConfigurationToolStripMenuItem.Name = "deviceConfigurationToolStripMenuItem";
            this.deviceConfigurationToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.deviceConfigurationToolStripMenuItem.Text = "Device Configuration";
            this.deviceConfigurationToolStripMenuItem.ToolTipText = "Open the Device Configuration tool";
            this.deviceConfigurationToolStripMenuItem.Click += new System.EventHandler(this.deviceConfiguration_Click);
            // 
            // BEMFcompensation
            // 
            this.BEMFcompensation.Image = global::GUI.Properties.Resources.bemfcomp;
            this.BEMFcompensation.Name = "BEMFcompensation";
            this.BEMFcompensation.Size = new System.Drawing.Size(185, 22);
            this.BEMFcompensation.Text = "BEMF Compensation";
            this.BEMFcompensation.ToolTipText = "Open the BEMF Compensation tool";
            this.BEMFcompensation.Click += new System.EventHandler(this.BEMFcompensation_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Image = global::GUI.Properties.Resources.script;
            this.debugToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.debugToolStripMenuItem.Text = "Script editor";
            this.debugToolStripMenuItem.ToolTipText = "Open the Script editor";
            this.debugToolStripMenuItem.Click += new System.EventHandler(this.script_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::GUI.Properties.Resources.Options;
            this.optionsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.ToolTipText = "Open the option dialog";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.toolStripSeparator6,
            this.aboutToolStripMenuItem,
            this.webToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(24, 20);
            this.helpToolStripMenuItem.Text = "?";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Image = global::GUI.Properties.Resources.Help;
            this.helpToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(111, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // webToolStripMenuItem
            // 
            this.webToolStripMenuItem.Name = "webToolStripMenuItem";
            this.webToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.webToolStripMenuItem.Text = "Web";
            this.webToolStripMenuItem.Click += new System.EventHandler(this.webToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // MotStatusImgList
            // 
            this.MotStatusImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MotStatusImgList.ImageStream")));
            this.MotStatusImgList.TransparentColor = System.Drawing.Color.Magenta;
            this.MotStatusImgList.Images.SetKeyName(0, "ICO_STOP.bmp");
            this.MotStatusImgList.Images.SetKeyName(1, "ICO_RUN_FW.bmp");
            this.MotStatusImgList.Images.SetKeyName(2, "ICO_ACC_FW.bmp");
            this.MotStatusImgList.Images.SetKeyName(3, "ICO_DEC_FW.bmp");
            this.MotStatusImgList.Images.SetKeyName(4, "ICO_RUN_BW.bmp");
            this.MotStatusImgList.Images.SetKeyName(5, "ICO_ACC_BW.bmp");
            this.MotStatusImgList.Images.SetKeyName(6, "ICO_DEC_BW.bmp");
            // 
            // myMainMenuStrip
            // 
            this.myMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.myMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.myMainMenuStrip.Name = "myMainMenuStrip";
            this.myMainMenuStrip.Size = new System.Drawing.Size(442, 24);
            this.myMainMenuStrip.TabIndex = 13;
            this.myMainMenuStrip.Text = "menuStrip1";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // myMainToolStrip
            // 
            this.myMainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator4,
            this.connectToolStripButton,
            this.toolStripSeparator5,
            this.regmapToolStripButton,
            this.devcfgToolStripButton,
            this.BEMFCompToolStripButton,
            this.debugToolStripButton,
            this.toolStripSeparator7});
            this.myMainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myMainToolStrip.Name = "myMainToolStrip";
            this.myMainToolStrip.Padding = new System.Windows.Forms.Padding(6, 0, 2, 0);
            this.myMainToolStrip.Size = new System.Drawing.Size(442, 25);
            this.myMainToolStrip.TabIndex = 15;
            this.myMainToolStrip.Text = "toolStrip1";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = global::GUI.Properties.Resources.OpenFolder;
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.Click += new System.EventHandler(this.CallLoadFormEvent);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = global::GUI.Properties.Resources.Save;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.CallSaveFormEvent);
            // 
            // connectToolStripButton
            // 
            this.connectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.connectToolStripButton.Image = global::GUI.Properties.Resources.connect_board;
            this.connectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.connectToolStripButton.Name = "connectToolStripButton";
            this.connectToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.connectToolStripButton.Text = "Connec&t to board";
            this.connectToolStripButton.Click += new System.EventHandler(this.ConnectionRequestEvent);
            // 
            // regmapToolStripButton
            // 
            this.regmapToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.regmapToolStripButton.Image = global::GUI.Properties.Resources.Register_Map;
            this.regmapToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.regmapToolStripButton.Name = "regmapToolStripButton";
            this.regmapToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.regmapToolStripButton.Text = "Register &Map";
            this.regmapToolStripButton.Click += new System.EventHandler(this.registerMap_Click);
            // 
            // devcfgToolStripButton
            // 
            this.devcfgToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.devcfgToolStripButton.Image = global::GUI.Properties.Resources.device_config;
            this.devcfgToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.devcfgToolStripButton.Name = "devcfgToolStripButton";
            this.devcfgToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.devcfgToolStripButton.Text = "Device &Configuration";
            this.devcfgToolStripButton.Click += new System.EventHandler(this.deviceConfiguration_Click);
            // 
            // BEMFCompToolStripButton
            // 
            this.BEMFCompToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BEMFCompToolStripButton.Image = global::GUI.Properties.Resources.bemfcomp;
            this.BEMFCompToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BEMFCompToolStripButton.Name = "BEMFCompToolStripButton";
            this.BEMFCompToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.BEMFCompToolStripButton.Text = "BEMF Compensation";
            this.BEMFCompToolStripButton.ToolTipText = "BEMF Compensation";
            this.BEMFCompToolStripButton.Click += new System.EventHandler(this.BEMFcompensation_Click);
            // 
            // debugToolStripButton
            // 
            this.debugToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.debugToolStripButton.Image = global::GUI.Properties.Resources.script;
            this.debugToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.debugToolStripButton.Name = "debugToolStripButton";
            this.debugToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.debugToolStripButton.Text = "Script editor";
            this.debugToolStripButton.ToolTipText = "Script editor";
            this.debugToolStripButton.Click += new System.EventHandler(this.script_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // basePanel
            // 
            this.basePanel.AutoScroll = true;
            this.basePanel.Controls.Add(this.resetChkBox);
            this.basePanel.Controls.Add(this.label2);
            this.basePanel.Controls.Add(this.Dev7);
            this.basePanel.Controls.Add(this.Dev6);
            this.basePanel.Controls.Add(this.Dev5);
            this.basePanel.Controls.Add(this.Dev4);
            this.basePanel.Controls.Add(this.Dev3);
            this.basePanel.Controls.Add(this.Dev2);
            this.basePanel.Controls.Add(this.Dev1);
            this.basePanel.Controls.Add(this.Dev0);
            this.basePanel.Controls.Add(this.STLogoPicBox);
            this.basePanel.Controls.Add(this.commandsTab);
            this.basePanel.Controls.Add(this.StatusGroup);
            this.basePanel.Controls.Add(this.SHBtn);
            this.basePanel.Controls.Add(this.HSBtn);
            this.basePanel.Controls.Add(this.SSBtn);
            this.basePanel.Controls.Add(this.HHBtn);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 49);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(442, 512);
            this.basePanel.TabIndex = 17;
            // 
            // resetChkBox
            // 
            this.resetChkBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.resetChkBox.AutoSize = true;
            this.resetChkBox.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.resetChkBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.resetChkBox.Location = new System.Drawing.Point(300, 14);
            this.resetChkBox.Name = "resetChkBox";
            this.resetChkBox.Size = new System.Drawing.Size(53, 23);
            this.resetChkBox.TabIndex = 10;
            this.resetChkBox.Text = "RESET";
            this.MainFormTips.SetToolTip(this.resetChkBox, "Force low/release STBY/RESET line");
            this.resetChkBox.CheckedChanged += new System.EventHandler(this.RESET_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Devices";
            // 
            // Dev7
            // 
            this.Dev7.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev7.Enabled = false;
            this.Dev7.Location = new System.Drawing.Point(271, 14);
            this.Dev7.Name = "Dev7";
            this.Dev7.Size = new System.Drawing.Size(23, 23);
            this.Dev7.TabIndex = 7;
            this.Dev7.Text = "8";
            this.Dev7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev7, "Select active device in the chain");
            this.Dev7.UseVisualStyleBackColor = true;
            this.Dev7.CheckedChanged += new System.EventHandler(this.Dev7_CheckedChanged);
            // 
            // Dev6
            // 
            this.Dev6.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev6.Enabled = false;
            this.Dev6.Location = new System.Drawing.Point(242, 14);
            this.Dev6.Name = "Dev6";
            this.Dev6.Size = new System.Drawing.Size(23, 23);
            this.Dev6.TabIndex = 6;
            this.Dev6.Text = "7";
            this.Dev6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev6, "Select active device in the chain");
            this.Dev6.UseVisualStyleBackColor = true;
            this.Dev6.CheckedChanged += new System.EventHandler(this.Dev6_CheckedChanged);
            // 
            // Dev5
            // 
            this.Dev5.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev5.Enabled = false;
            this.Dev5.Location = new System.Drawing.Point(213, 14);
            this.Dev5.Name = "Dev5";
            this.Dev5.Size = new System.Drawing.Size(23, 23);
            this.Dev5.TabIndex = 5;
            this.Dev5.Text = "6";
            this.Dev5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev5, "Select active device in the chain");
            this.Dev5.UseVisualStyleBackColor = true;
            this.Dev5.CheckedChanged += new System.EventHandler(this.Dev5_CheckedChanged);
            // 
            // Dev4
            // 
            this.Dev4.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev4.Enabled = false;
            this.Dev4.Location = new System.Drawing.Point(184, 14);
            this.Dev4.Name = "Dev4";
            this.Dev4.Size = new System.Drawing.Size(23, 23);
            this.Dev4.TabIndex = 4;
            this.Dev4.Text = "5";
            this.Dev4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev4, "Select active device in the chain");
            this.Dev4.UseVisualStyleBackColor = true;
            this.Dev4.CheckedChanged += new System.EventHandler(this.Dev4_CheckedChanged);
            // 
            // Dev3
            // 
            this.Dev3.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev3.Enabled = false;
            this.Dev3.Location = new System.Drawing.Point(155, 14);
            this.Dev3.Name = "Dev3";
            this.Dev3.Size = new System.Drawing.Size(23, 23);
            this.Dev3.TabIndex = 3;
            this.Dev3.Text = "4";
            this.Dev3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev3, "Select active device in the chain");
            this.Dev3.UseVisualStyleBackColor = true;
            this.Dev3.CheckedChanged += new System.EventHandler(this.Dev3_CheckedChanged);
            // 
            // Dev2
            // 
            this.Dev2.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev2.Enabled = false;
            this.Dev2.Location = new System.Drawing.Point(126, 14);
            this.Dev2.Name = "Dev2";
            this.Dev2.Size = new System.Drawing.Size(23, 23);
            this.Dev2.TabIndex = 2;
            this.Dev2.Text = "3";
            this.Dev2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev2, "Select active device in the chain");
            this.Dev2.UseVisualStyleBackColor = true;
            this.Dev2.CheckedChanged += new System.EventHandler(this.Dev2_CheckedChanged);
            // 
            // Dev1
            // 
            this.Dev1.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev1.Enabled = false;
            this.Dev1.Location = new System.Drawing.Point(97, 14);
            this.Dev1.Name = "Dev1";
            this.Dev1.Size = new System.Drawing.Size(23, 23);
            this.Dev1.TabIndex = 1;
            this.Dev1.Text = "2";
            this.Dev1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev1, "Select active device in the chain");
            this.Dev1.UseVisualStyleBackColor = true;
            this.Dev1.CheckedChanged += new System.EventHandler(this.Dev1_CheckedChanged);
            // 
            // Dev0
            // 
            this.Dev0.Appearance = System.Windows.Forms.Appearance.Button;
            this.Dev0.Checked = true;
            this.Dev0.Enabled = false;
            this.Dev0.Location = new System.Drawing.Point(68, 14);
            this.Dev0.Name = "Dev0";
            this.Dev0.Size = new System.Drawing.Size(23, 23);
            this.Dev0.TabIndex = 0;
            this.Dev0.TabStop = true;
            this.Dev0.Text = "1";
            this.Dev0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.Dev0, "Select active device in the chain");
            this.Dev0.UseVisualStyleBackColor = true;
            this.Dev0.CheckedChanged += new System.EventHandler(this.Dev0_CheckedChanged);
            // 
            // STLogoPicBox
            // 
            this.STLogoPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.STLogoPicBox.Image = global::GUI.Properties.Resources.stlogo;
            this.STLogoPicBox.Location = new System.Drawing.Point(363, 3);
            this.STLogoPicBox.Name = "STLogoPicBox";
            this.STLogoPicBox.Size = new System.Drawing.Size(76, 48);
            this.STLogoPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.STLogoPicBox.TabIndex = 28;
            this.STLogoPicBox.TabStop = false;
            // 
            // commandsTab
            // 
            this.commandsTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.commandsTab.Controls.Add(this.positioningTab);
            this.commandsTab.Controls.Add(this.speedTab);
            this.commandsTab.Controls.Add(this.advancedTab);
            this.commandsTab.Location = new System.Drawing.Point(3, 46);
            this.commandsTab.Name = "commandsTab";
            this.commandsTab.SelectedIndex = 0;
            this.commandsTab.Size = new System.Drawing.Size(436, 184);
            this.commandsTab.TabIndex = 30;
            // 
            // positioningTab
            // 
            this.positioningTab.Controls.Add(this.panel1);
            this.positioningTab.Controls.Add(this.movePnl);
            this.positioningTab.Controls.Add(this.gotoPnl);
            this.positioningTab.Location = new System.Drawing.Point(4, 22);
            this.positioningTab.Name = "positioningTab";
            this.positioningTab.Padding = new System.Windows.Forms.Padding(3);
            this.positioningTab.Size = new System.Drawing.Size(428, 158);
            this.positioningTab.TabIndex = 0;
            this.positioningTab.Text = "Positioning";
            this.MainFormTips.SetToolTip(this.positioningTab, "Positioning commands");
            this.positioningTab.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.absposAutoRefreshChk);
            this.panel1.Controls.Add(this.absposWRBtn);
            this.panel1.Controls.Add(this.absposNum);
            this.panel1.Controls.Add(this.absposRSTBtn);
            this.panel1.Controls.Add(this.absposRDBtn);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(422, 50);
            this.panel1.TabIndex = 1;
            // 
            // absposAutoRefreshChk
            // 
            this.absposAutoRefreshChk.AutoSize = true;
            this.absposAutoRefreshChk.Location = new System.Drawing.Point(338, 15);
            this.absposAutoRefreshChk.Name = "absposAutoRefreshChk";
            this.absposAutoRefreshChk.Size = new System.Drawing.Size(80, 17);
            this.absposAutoRefreshChk.TabIndex = 12;
            this.absposAutoRefreshChk.Text = "Autorefresh";
            this.MainFormTips.SetToolTip(this.absposAutoRefreshChk, "Enable ABS_POS register autorefresh");
            this.absposAutoRefreshChk.UseVisualStyleBackColor = true;
            this.absposAutoRefreshChk.CheckedChanged += new System.EventHandler(this.absposAutoRefreshChk_CheckedChanged);
            // 
            // absposWRBtn
            // 
            this.absposWRBtn.Location = new System.Drawing.Point(254, 11);
            this.absposWRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.absposWRBtn.Name = "absposWRBtn";
            this.absposWRBtn.Size = new System.Drawing.Size(34, 23);
            this.absposWRBtn.TabIndex = 10;
            this.absposWRBtn.Text = "WR";
            this.MainFormTips.SetToolTip(this.absposWRBtn, "Write");
            this.absposWRBtn.UseVisualStyleBackColor = true;
            this.absposWRBtn.Click += new System.EventHandler(this.absposWRBtn_Click);
            // 
            // absposNum
            // 
            this.absposNum.Location = new System.Drawing.Point(93, 14);
            this.absposNum.Maximum = new decimal(new int[] {
            2097151,
            0,
            0,
            0});
            this.absposNum.Minimum = new decimal(new int[] {
            2097152,
            0,
            0,
            -2147483648});
            this.absposNum.Name = "absposNum";
            this.absposNum.Size = new System.Drawing.Size(120, 20);
            this.absposNum.TabIndex = 8;
            this.MainFormTips.SetToolTip(this.absposNum, "ABS_POS value");
            this.absposNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.absposNum_KeyDown);
            // 
            // absposRSTBtn
            // 
            this.absposRSTBtn.Location = new System.Drawing.Point(288, 11);
            this.absposRSTBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.absposRSTBtn.Name = "absposRSTBtn";
            this.absposRSTBtn.Size = new System.Drawing.Size(47, 23);
            this.absposRSTBtn.TabIndex = 11;
            this.absposRSTBtn.Text = "HOME";
            this.MainFormTips.SetToolTip(this.absposRSTBtn, "Reset to home position");
            this.absposRSTBtn.UseVisualStyleBackColor = true;
            this.absposRSTBtn.Click += new System.EventHandler(this.absposRSTBtn_Click);
            // 
            // absposRDBtn
            // 
            this.absposRDBtn.Location = new System.Drawing.Point(219, 11);
            this.absposRDBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.absposRDBtn.Name = "absposRDBtn";
            this.absposRDBtn.Size = new System.Drawing.Size(34, 23);
            this.absposRDBtn.TabIndex = 9;
            this.absposRDBtn.Text = "RD";
            this.MainFormTips.SetToolTip(this.absposRDBtn, "Read");
            this.absposRDBtn.UseVisualStyleBackColor = true;
            this.absposRDBtn.Click += new System.EventHandler(this.absposRDBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "ABS_POS";
            // 
            // movePnl
            // 
            this.movePnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.movePnl.Controls.Add(this.movebwRBtn);
            this.movePnl.Controls.Add(this.movefwRBtn);
            this.movePnl.Controls.Add(this.moveNum);
            this.movePnl.Controls.Add(this.moveBtn);
            this.movePnl.Location = new System.Drawing.Point(3, 101);
            this.movePnl.Margin = new System.Windows.Forms.Padding(0);
            this.movePnl.Name = "movePnl";
            this.movePnl.Size = new System.Drawing.Size(422, 50);
            this.movePnl.TabIndex = 3;
            // 
            // movebwRBtn
            // 
            this.movebwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.movebwRBtn.AutoSize = true;
            this.movebwRBtn.Location = new System.Drawing.Point(253, 11);
            this.movebwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.movebwRBtn.Name = "movebwRBtn";
            this.movebwRBtn.Size = new System.Drawing.Size(35, 23);
            this.movebwRBtn.TabIndex = 21;
            this.movebwRBtn.TabStop = true;
            this.movebwRBtn.Text = "BW";
            this.movebwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.movebwRBtn, "Reverse direction");
            this.movebwRBtn.UseVisualStyleBackColor = true;
            // 
            // movefwRBtn
            // 
            this.movefwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.movefwRBtn.AutoSize = true;
            this.movefwRBtn.Checked = true;
            this.movefwRBtn.Location = new System.Drawing.Point(219, 11);
            this.movefwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.movefwRBtn.Name = "movefwRBtn";
            this.movefwRBtn.Size = new System.Drawing.Size(34, 23);
            this.movefwRBtn.TabIndex = 20;
            this.movefwRBtn.TabStop = true;
            this.movefwRBtn.Text = "FW";
            this.movefwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.movefwRBtn, "Forward direction");
            this.movefwRBtn.UseVisualStyleBackColor = true;
            // 
            // moveNum
            // 
            this.moveNum.Location = new System.Drawing.Point(93, 14);
            this.moveNum.Maximum = new decimal(new int[] {
            4194303,
            0,
            0,
            0});
            this.moveNum.Name = "moveNum";
            this.moveNum.Size = new System.Drawing.Size(120, 20);
            this.moveNum.TabIndex = 18;
            this.MainFormTips.SetToolTip(this.moveNum, "Target number of steps");
            this.moveNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.moveNum_KeyDown);
            // 
            // moveBtn
            // 
            this.moveBtn.Location = new System.Drawing.Point(12, 11);
            this.moveBtn.Name = "moveBtn";
            this.moveBtn.Size = new System.Drawing.Size(75, 23);
            this.moveBtn.TabIndex = 19;
            this.moveBtn.Text = "Move";
            this.MainFormTips.SetToolTip(this.moveBtn, "Move of the target number of steps");
            this.moveBtn.UseVisualStyleBackColor = true;
            this.moveBtn.Click += new System.EventHandler(this.moveBtn_Click);
            // 
            // gotoPnl
            // 
            this.gotoPnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gotoPnl.Controls.Add(this.gotoautoRBtn);
            this.gotoPnl.Controls.Add(this.gotobwRBtn);
            this.gotoPnl.Controls.Add(this.gotofwRBtn);
            this.gotoPnl.Controls.Add(this.positionNum);
            this.gotoPnl.Controls.Add(this.gotoBtn);
            this.gotoPnl.Location = new System.Drawing.Point(3, 51);
            this.gotoPnl.Margin = new System.Windows.Forms.Padding(0);
            this.gotoPnl.Name = "gotoPnl";
            this.gotoPnl.Size = new System.Drawing.Size(422, 50);
            this.gotoPnl.TabIndex = 2;
            // 
            // gotoautoRBtn
            // 
            this.gotoautoRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.gotoautoRBtn.AutoSize = true;
            this.gotoautoRBtn.Checked = true;
            this.gotoautoRBtn.Location = new System.Drawing.Point(288, 11);
            this.gotoautoRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.gotoautoRBtn.Name = "gotoautoRBtn";
            this.gotoautoRBtn.Size = new System.Drawing.Size(47, 23);
            this.gotoautoRBtn.TabIndex = 17;
            this.gotoautoRBtn.TabStop = true;
            this.gotoautoRBtn.Text = "AUTO";
            this.gotoautoRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.gotoautoRBtn, "Use the minimum path algorithm");
            this.gotoautoRBtn.UseVisualStyleBackColor = true;
            // 
            // gotobwRBtn
            // 
            this.gotobwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.gotobwRBtn.AutoSize = true;
            this.gotobwRBtn.Location = new System.Drawing.Point(253, 11);
            this.gotobwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.gotobwRBtn.Name = "gotobwRBtn";
            this.gotobwRBtn.Size = new System.Drawing.Size(35, 23);
            this.gotobwRBtn.TabIndex = 16;
            this.gotobwRBtn.TabStop = true;
            this.gotobwRBtn.Text = "BW";
            this.gotobwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.gotobwRBtn, "Force reverse direction");
            this.gotobwRBtn.UseVisualStyleBackColor = true;
            // 
            // gotofwRBtn
            // 
            this.gotofwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.gotofwRBtn.AutoSize = true;
            this.gotofwRBtn.Location = new System.Drawing.Point(219, 11);
            this.gotofwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.gotofwRBtn.Name = "gotofwRBtn";
            this.gotofwRBtn.Size = new System.Drawing.Size(34, 23);
            this.gotofwRBtn.TabIndex = 15;
            this.gotofwRBtn.TabStop = true;
            this.gotofwRBtn.Text = "FW";
            this.gotofwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.gotofwRBtn, "Force forward direction");
            this.gotofwRBtn.UseVisualStyleBackColor = true;
            // 
            // positionNum
            // 
            this.positionNum.Location = new System.Drawing.Point(93, 14);
            this.positionNum.Maximum = new decimal(new int[] {
            2097151,
            0,
            0,
            0});
            this.positionNum.Minimum = new decimal(new int[] {
            2097152,
            0,
            0,
            -2147483648});
            this.positionNum.Name = "positionNum";
            this.positionNum.Size = new System.Drawing.Size(120, 20);
            this.positionNum.TabIndex = 13;
            this.MainFormTips.SetToolTip(this.positionNum, "Target position");
            this.positionNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.positionNum_KeyDown);
            // 
            // gotoBtn
            // 
            this.gotoBtn.Location = new System.Drawing.Point(12, 11);
            this.gotoBtn.Name = "gotoBtn";
            this.gotoBtn.Size = new System.Drawing.Size(75, 23);
            this.gotoBtn.TabIndex = 14;
            this.gotoBtn.Text = "GoTo";
            this.MainFormTips.SetToolTip(this.gotoBtn, "Go to target absolute position");
            this.gotoBtn.UseVisualStyleBackColor = true;
            this.gotoBtn.Click += new System.EventHandler(this.gotoBtn_Click);
            // 
            // speedTab
            // 
            this.speedTab.Controls.Add(this.stckPanel);
            this.speedTab.Controls.Add(this.runPanel);
            this.speedTab.Controls.Add(this.speedAutoRefreshChk);
            this.speedTab.Controls.Add(this.speedRDBtn);
            this.speedTab.Controls.Add(this.label3);
            this.speedTab.Controls.Add(this.speedTxt);
            this.speedTab.Location = new System.Drawing.Point(4, 22);
            this.speedTab.Name = "speedTab";
            this.speedTab.Padding = new System.Windows.Forms.Padding(3);
            this.speedTab.Size = new System.Drawing.Size(428, 158);
            this.speedTab.TabIndex = 1;
            this.speedTab.Text = "Speed";
            this.MainFormTips.SetToolTip(this.speedTab, "Speed commands");
            this.speedTab.UseVisualStyleBackColor = true;
            // 
            // stckPanel
            // 
            this.stckPanel.Controls.Add(this.stckbwRBtn);
            this.stckPanel.Controls.Add(this.stckfwRBtn);
            this.stckPanel.Controls.Add(this.stepClockBtn);
            this.stckPanel.Location = new System.Drawing.Point(2, 105);
            this.stckPanel.Name = "stckPanel";
            this.stckPanel.Size = new System.Drawing.Size(425, 50);
            this.stckPanel.TabIndex = 28;
            // 
            // stckbwRBtn
            // 
            this.stckbwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.stckbwRBtn.AutoSize = true;
            this.stckbwRBtn.Location = new System.Drawing.Point(122, 15);
            this.stckbwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.stckbwRBtn.Name = "stckbwRBtn";
            this.stckbwRBtn.Size = new System.Drawing.Size(35, 23);
            this.stckbwRBtn.TabIndex = 25;
            this.stckbwRBtn.Text = "BW";
            this.stckbwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.stckbwRBtn, "Force the referse direction");
            this.stckbwRBtn.UseVisualStyleBackColor = true;
            // 
            // stckfwRBtn
            // 
            this.stckfwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.stckfwRBtn.AutoSize = true;
            this.stckfwRBtn.Checked = true;
            this.stckfwRBtn.Location = new System.Drawing.Point(88, 15);
            this.stckfwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.stckfwRBtn.Name = "stckfwRBtn";
            this.stckfwRBtn.Size = new System.Drawing.Size(34, 23);
            this.stckfwRBtn.TabIndex = 24;
            this.stckfwRBtn.TabStop = true;
            this.stckfwRBtn.Text = "FW";
            this.stckfwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.stckfwRBtn, "Force the forward direction");
            this.stckfwRBtn.UseVisualStyleBackColor = true;
            // 
            // stepClockBtn
            // 
            this.stepClockBtn.Location = new System.Drawing.Point(13, 15);
            this.stepClockBtn.Name = "stepClockBtn";
            this.stepClockBtn.Size = new System.Drawing.Size(75, 23);
            this.stepClockBtn.TabIndex = 23;
            this.stepClockBtn.Text = "StepClock";
            this.MainFormTips.SetToolTip(this.stepClockBtn, "Switch to step clock mode");
            this.stepClockBtn.UseVisualStyleBackColor = true;
            this.stepClockBtn.Click += new System.EventHandler(this.stepClockBtn_Click);
            // 
            // runPanel
            // 
            this.runPanel.Controls.Add(this.runbwRBtn);
            this.runPanel.Controls.Add(this.runfwRBtn);
            this.runPanel.Controls.Add(this.speedNum);
            this.runPanel.Controls.Add(this.runBtn);
            this.runPanel.Location = new System.Drawing.Point(2, 4);
            this.runPanel.Name = "runPanel";
            this.runPanel.Size = new System.Drawing.Size(425, 50);
            this.runPanel.TabIndex = 28;
            // 
            // runbwRBtn
            // 
            this.runbwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.runbwRBtn.AutoSize = true;
            this.runbwRBtn.Location = new System.Drawing.Point(251, 15);
            this.runbwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.runbwRBtn.Name = "runbwRBtn";
            this.runbwRBtn.Size = new System.Drawing.Size(35, 23);
            this.runbwRBtn.TabIndex = 25;
            this.runbwRBtn.Text = "BW";
            this.runbwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.runbwRBtn, "Reverse direction");
            this.runbwRBtn.UseVisualStyleBackColor = true;
            // 
            // runfwRBtn
            // 
            this.runfwRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.runfwRBtn.AutoSize = true;
            this.runfwRBtn.Checked = true;
            this.runfwRBtn.Location = new System.Drawing.Point(217, 15);
            this.runfwRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.runfwRBtn.Name = "runfwRBtn";
            this.runfwRBtn.Size = new System.Drawing.Size(34, 23);
            this.runfwRBtn.TabIndex = 24;
            this.runfwRBtn.TabStop = true;
            this.runfwRBtn.Text = "FW";
            this.runfwRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.runfwRBtn, "Forward direction");
            this.runfwRBtn.UseVisualStyleBackColor = true;
            // 
            // speedNum
            // 
            this.speedNum.DecimalPlaces = 3;
            this.speedNum.Increment = new decimal(new int[] {
            839070905,
            346944695,
            0,
            1310720});
            this.speedNum.Location = new System.Drawing.Point(94, 18);
            this.speedNum.Maximum = new decimal(new int[] {
            428657479,
            918891388,
            84703,
            1310720});
            this.speedNum.Name = "speedNum";
            this.speedNum.Size = new System.Drawing.Size(120, 20);
            this.speedNum.TabIndex = 22;
            this.MainFormTips.SetToolTip(this.speedNum, "Target speed");
            this.speedNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.speedNum_KeyDown);
            // 
            // runBtn
            // 
            this.runBtn.Location = new System.Drawing.Point(13, 15);
            this.runBtn.Name = "runBtn";
            this.runBtn.Size = new System.Drawing.Size(75, 23);
            this.runBtn.TabIndex = 23;
            this.runBtn.Text = "Run";
            this.MainFormTips.SetToolTip(this.runBtn, "Reach target speed");
            this.runBtn.UseVisualStyleBackColor = true;
            this.runBtn.Click += new System.EventHandler(this.runBtn_Click);
            // 
            // speedAutoRefreshChk
            // 
            this.speedAutoRefreshChk.AutoSize = true;
            this.speedAutoRefreshChk.Location = new System.Drawing.Point(256, 64);
            this.speedAutoRefreshChk.Name = "speedAutoRefreshChk";
            this.speedAutoRefreshChk.Size = new System.Drawing.Size(80, 17);
            this.speedAutoRefreshChk.TabIndex = 27;
            this.speedAutoRefreshChk.Text = "Autorefresh";
            this.MainFormTips.SetToolTip(this.speedAutoRefreshChk, "Enable SPEED register autorefresh");
            this.speedAutoRefreshChk.UseVisualStyleBackColor = true;
            this.speedAutoRefreshChk.CheckedChanged += new System.EventHandler(this.speedAutoRefreshChk_CheckedChanged);
            // 
            // speedRDBtn
            // 
            this.speedRDBtn.Location = new System.Drawing.Point(219, 60);
            this.speedRDBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.speedRDBtn.Name = "speedRDBtn";
            this.speedRDBtn.Size = new System.Drawing.Size(34, 23);
            this.speedRDBtn.TabIndex = 26;
            this.speedRDBtn.Text = "RD";
            this.MainFormTips.SetToolTip(this.speedRDBtn, "Read");
            this.speedRDBtn.UseVisualStyleBackColor = true;
            this.speedRDBtn.Click += new System.EventHandler(this.speedRDBtn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "SPEED";
            // 
            // speedTxt
            // 
            this.speedTxt.Location = new System.Drawing.Point(96, 62);
            this.speedTxt.Name = "speedTxt";
            this.speedTxt.ReadOnly = true;
            this.speedTxt.Size = new System.Drawing.Size(120, 20);
            this.speedTxt.TabIndex = 4;
            this.speedTxt.TabStop = false;
            this.speedTxt.Text = "0 step/s";
            this.MainFormTips.SetToolTip(this.speedTxt, "SPEED value");
            // 
            // advancedTab
            // 
            this.advancedTab.Controls.Add(this.switchCmdsGrp);
            this.advancedTab.Controls.Add(this.goMarkBtn);
            this.advancedTab.Controls.Add(this.goHomeBtn);
            this.advancedTab.Controls.Add(this.markWRBtn);
            this.advancedTab.Controls.Add(this.markNum);
            this.advancedTab.Controls.Add(this.markRDBtn);
            this.advancedTab.Controls.Add(this.label4);
            this.advancedTab.Location = new System.Drawing.Point(4, 22);
            this.advancedTab.Name = "advancedTab";
            this.advancedTab.Padding = new System.Windows.Forms.Padding(3);
            this.advancedTab.Size = new System.Drawing.Size(428, 158);
            this.advancedTab.TabIndex = 2;
            this.advancedTab.Text = "Advanced";
            this.MainFormTips.SetToolTip(this.advancedTab, "Misc commands");
            this.advancedTab.UseVisualStyleBackColor = true;
            // 
            // switchCmdsGrp
            // 
            this.switchCmdsGrp.Controls.Add(this.actPnl);
            this.switchCmdsGrp.Controls.Add(this.dirPnl);
            this.switchCmdsGrp.Controls.Add(this.goUntilSpdNum);
            this.switchCmdsGrp.Controls.Add(this.releaseSWBtn);
            this.switchCmdsGrp.Controls.Add(this.goUntilBtn);
            this.switchCmdsGrp.Location = new System.Drawing.Point(3, 73);
            this.switchCmdsGrp.Name = "switchCmdsGrp";
            this.switchCmdsGrp.Size = new System.Drawing.Size(422, 82);
            this.switchCmdsGrp.TabIndex = 30;
            this.switchCmdsGrp.TabStop = false;
            this.switchCmdsGrp.Text = "Position initalization";
            // 
            // actPnl
            // 
            this.actPnl.AutoSize = true;
            this.actPnl.Controls.Add(this.setHomeRBtn);
            this.actPnl.Controls.Add(this.setMarkRBtn);
            this.actPnl.Location = new System.Drawing.Point(290, 17);
            this.actPnl.Name = "actPnl";
            this.actPnl.Size = new System.Drawing.Size(97, 26);
            this.actPnl.TabIndex = 30;
            // 
            // setHomeRBtn
            // 
            this.setHomeRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.setHomeRBtn.AutoSize = true;
            this.setHomeRBtn.Checked = true;
            this.setHomeRBtn.Location = new System.Drawing.Point(0, 0);
            this.setHomeRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.setHomeRBtn.Name = "setHomeRBtn";
            this.setHomeRBtn.Size = new System.Drawing.Size(49, 23);
            this.setHomeRBtn.TabIndex = 37;
            this.setHomeRBtn.TabStop = true;
            this.setHomeRBtn.Text = "HOME";
            this.setHomeRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.setHomeRBtn, "Set Home position when SW is opened/closed");
            this.setHomeRBtn.UseVisualStyleBackColor = true;
            // 
            // setMarkRBtn
            // 
            this.setMarkRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.setMarkRBtn.AutoSize = true;
            this.setMarkRBtn.Location = new System.Drawing.Point(49, 0);
            this.setMarkRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.setMarkRBtn.Name = "setMarkRBtn";
            this.setMarkRBtn.Size = new System.Drawing.Size(48, 23);
            this.setMarkRBtn.TabIndex = 38;
            this.setMarkRBtn.Text = "MARK";
            this.setMarkRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.setMarkRBtn, "Set Mark position when SW is opened/closed");
            this.setMarkRBtn.UseVisualStyleBackColor = true;
            // 
            // dirPnl
            // 
            this.dirPnl.AutoSize = true;
            this.dirPnl.Controls.Add(this.guFWRBtn);
            this.dirPnl.Controls.Add(this.guBWRBtn);
            this.dirPnl.Location = new System.Drawing.Point(213, 17);
            this.dirPnl.Name = "dirPnl";
            this.dirPnl.Size = new System.Drawing.Size(71, 26);
            this.dirPnl.TabIndex = 30;
            // 
            // guFWRBtn
            // 
            this.guFWRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.guFWRBtn.AutoSize = true;
            this.guFWRBtn.Checked = true;
            this.guFWRBtn.Location = new System.Drawing.Point(0, 0);
            this.guFWRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.guFWRBtn.Name = "guFWRBtn";
            this.guFWRBtn.Size = new System.Drawing.Size(34, 23);
            this.guFWRBtn.TabIndex = 35;
            this.guFWRBtn.TabStop = true;
            this.guFWRBtn.Text = "FW";
            this.guFWRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.guFWRBtn, "Forward direction");
            this.guFWRBtn.UseVisualStyleBackColor = true;
            // 
            // guBWRBtn
            // 
            this.guBWRBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.guBWRBtn.AutoSize = true;
            this.guBWRBtn.Location = new System.Drawing.Point(36, 0);
            this.guBWRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.guBWRBtn.Name = "guBWRBtn";
            this.guBWRBtn.Size = new System.Drawing.Size(35, 23);
            this.guBWRBtn.TabIndex = 36;
            this.guBWRBtn.Text = "BW";
            this.guBWRBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.guBWRBtn, "Reverse direction");
            this.guBWRBtn.UseVisualStyleBackColor = true;
            // 
            // goUntilSpdNum
            // 
            this.goUntilSpdNum.DecimalPlaces = 3;
            this.goUntilSpdNum.Increment = new decimal(new int[] {
            839070905,
            346944695,
            0,
            1310720});
            this.goUntilSpdNum.Location = new System.Drawing.Point(87, 20);
            this.goUntilSpdNum.Maximum = new decimal(new int[] {
            428657479,
            918891388,
            84703,
            1310720});
            this.goUntilSpdNum.Name = "goUntilSpdNum";
            this.goUntilSpdNum.Size = new System.Drawing.Size(120, 20);
            this.goUntilSpdNum.TabIndex = 33;
            this.MainFormTips.SetToolTip(this.goUntilSpdNum, "Target speed of GoUntil command");
            // 
            // releaseSWBtn
            // 
            this.releaseSWBtn.Location = new System.Drawing.Point(6, 46);
            this.releaseSWBtn.Name = "releaseSWBtn";
            this.releaseSWBtn.Size = new System.Drawing.Size(75, 23);
            this.releaseSWBtn.TabIndex = 39;
            this.releaseSWBtn.Text = "ReleaseSW";
            this.MainFormTips.SetToolTip(this.releaseSWBtn, "Perform a ReleaseSW command");
            this.releaseSWBtn.UseVisualStyleBackColor = true;
            this.releaseSWBtn.Click += new System.EventHandler(this.releaseSWBtn_Click);
            // 
            // goUntilBtn
            // 
            this.goUntilBtn.Location = new System.Drawing.Point(6, 17);
            this.goUntilBtn.Name = "goUntilBtn";
            this.goUntilBtn.Size = new System.Drawing.Size(75, 23);
            this.goUntilBtn.TabIndex = 34;
            this.goUntilBtn.Text = "GoUntil";
            this.MainFormTips.SetToolTip(this.goUntilBtn, "Perform a GoUntil command");
            this.goUntilBtn.UseVisualStyleBackColor = true;
            this.goUntilBtn.Click += new System.EventHandler(this.goUntilBtn_Click);
            // 
            // goMarkBtn
            // 
            this.goMarkBtn.Location = new System.Drawing.Point(12, 41);
            this.goMarkBtn.Name = "goMarkBtn";
            this.goMarkBtn.Size = new System.Drawing.Size(75, 23);
            this.goMarkBtn.TabIndex = 31;
            this.goMarkBtn.Text = "GoMark";
            this.MainFormTips.SetToolTip(this.goMarkBtn, "Go to Mark position through the shortest path");
            this.goMarkBtn.UseVisualStyleBackColor = true;
            this.goMarkBtn.Click += new System.EventHandler(this.goMarkBtn_Click);
            // 
            // goHomeBtn
            // 
            this.goHomeBtn.Location = new System.Drawing.Point(93, 41);
            this.goHomeBtn.Name = "goHomeBtn";
            this.goHomeBtn.Size = new System.Drawing.Size(75, 23);
            this.goHomeBtn.TabIndex = 32;
            this.goHomeBtn.Text = "GoHome";
            this.MainFormTips.SetToolTip(this.goHomeBtn, "Go to Home position (ABS_POS = 0) through the shortest path");
            this.goHomeBtn.UseVisualStyleBackColor = true;
            this.goHomeBtn.Click += new System.EventHandler(this.goHomeBtn_Click);
            // 
            // markWRBtn
            // 
            this.markWRBtn.Location = new System.Drawing.Point(212, 12);
            this.markWRBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.markWRBtn.Name = "markWRBtn";
            this.markWRBtn.Size = new System.Drawing.Size(34, 23);
            this.markWRBtn.TabIndex = 30;
            this.markWRBtn.Text = "WR";
            this.MainFormTips.SetToolTip(this.markWRBtn, "Write");
            this.markWRBtn.UseVisualStyleBackColor = true;
            this.markWRBtn.Click += new System.EventHandler(this.markWRBtn_Click);
            // 
            // markNum
            // 
            this.markNum.Location = new System.Drawing.Point(51, 15);
            this.markNum.Maximum = new decimal(new int[] {
            2097151,
            0,
            0,
            0});
            this.markNum.Minimum = new decimal(new int[] {
            2097152,
            0,
            0,
            -2147483648});
            this.markNum.Name = "markNum";
            this.markNum.Size = new System.Drawing.Size(120, 20);
            this.markNum.TabIndex = 28;
            this.MainFormTips.SetToolTip(this.markNum, "MARK value");
            this.markNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.markNum_KeyDown);
            // 
            // markRDBtn
            // 
            this.markRDBtn.Location = new System.Drawing.Point(177, 12);
            this.markRDBtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.markRDBtn.Name = "markRDBtn";
            this.markRDBtn.Size = new System.Drawing.Size(34, 23);
            this.markRDBtn.TabIndex = 29;
            this.markRDBtn.Text = "RD";
            this.MainFormTips.SetToolTip(this.markRDBtn, "Read");
            this.markRDBtn.UseVisualStyleBackColor = true;
            this.markRDBtn.Click += new System.EventHandler(this.markRDBtn_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "MARK";
            // 
            // StatusGroup
            // 
            this.StatusGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusGroup.Controls.Add(this.tableLayoutPanel1);
            this.StatusGroup.Location = new System.Drawing.Point(3, 287);
            this.StatusGroup.Name = "StatusGroup";
            this.StatusGroup.Size = new System.Drawing.Size(436, 222);
            this.StatusGroup.TabIndex = 20;
            this.StatusGroup.TabStop = false;
            this.StatusGroup.Text = "Status";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.Controls.Add(this.statusAutoRefreshChk, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.statusrefreshBtn, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelHiZ, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelUVLO, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelOCD, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelThermal, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelStallA, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelStallB, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelBUSY, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelMotStatus, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelSWEvt, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelSWStatus, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelStepClock, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelCmdErr, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.MotStatusIco, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.HiZLed, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.UVLOLed, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.OCDLed, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ThermalStatusLed, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.StallALed, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.StallBLed, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.BusyLed, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.SWEventLed, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.SWStatusLed, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.StepModeLed, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.CmdErrorLed, 5, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(430, 203);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // statusAutoRefreshChk
            // 
            this.statusAutoRefreshChk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.statusAutoRefreshChk.AutoSize = true;
            this.statusAutoRefreshChk.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.statusAutoRefreshChk.Location = new System.Drawing.Point(287, 159);
            this.statusAutoRefreshChk.Name = "statusAutoRefreshChk";
            this.statusAutoRefreshChk.Size = new System.Drawing.Size(65, 31);
            this.statusAutoRefreshChk.TabIndex = 41;
            this.statusAutoRefreshChk.Text = "Autorefresh";
            this.statusAutoRefreshChk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MainFormTips.SetToolTip(this.statusAutoRefreshChk, "Enable the status autorefresh\r\n(do not clear failure flags)");
            this.statusAutoRefreshChk.UseVisualStyleBackColor = true;
            this.statusAutoRefreshChk.CheckedChanged += new System.EventHandler(this.statusAutoRefreshChk_CheckedChanged);
            // 
            // statusrefreshBtn
            // 
            this.statusrefreshBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.statusrefreshBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statusrefreshBtn.FlatAppearance.BorderSize = 2;
            this.statusrefreshBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.statusrefreshBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusrefreshBtn.Image = global::GUI.Properties.Resources.RepeatHS;
            this.statusrefreshBtn.Location = new System.Drawing.Point(380, 162);
            this.statusrefreshBtn.Name = "statusrefreshBtn";
            this.statusrefreshBtn.Size = new System.Drawing.Size(25, 25);
            this.statusrefreshBtn.TabIndex = 60;
            this.MainFormTips.SetToolTip(this.statusrefreshBtn, "Refresh status and clear flags");
            this.statusrefreshBtn.UseVisualStyleBackColor = true;
            this.statusrefreshBtn.Click += new System.EventHandler(this.statusrefreshBtn_Click);
            // 
            // labelHiZ
            // 
            this.labelHiZ.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelHiZ.AutoSize = true;
            this.labelHiZ.Location = new System.Drawing.Point(23, 51);
            this.labelHiZ.Name = "labelHiZ";
            this.labelHiZ.Size = new System.Drawing.Size(24, 13);
            this.labelHiZ.TabIndex = 42;
            this.labelHiZ.Text = "HiZ";
            this.labelHiZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUVLO
            // 
            this.labelUVLO.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelUVLO.AutoSize = true;
            this.labelUVLO.Location = new System.Drawing.Point(88, 51);
            this.labelUVLO.Name = "labelUVLO";
            this.labelUVLO.Size = new System.Drawing.Size(36, 13);
            this.labelUVLO.TabIndex = 42;
            this.labelUVLO.Text = "UVLO";
            this.labelUVLO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelOCD
            // 
            this.labelOCD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelOCD.AutoSize = true;
            this.labelOCD.Location = new System.Drawing.Point(162, 51);
            this.labelOCD.Name = "labelOCD";
            this.labelOCD.Size = new System.Drawing.Size(30, 13);
            this.labelOCD.TabIndex = 42;
            this.labelOCD.Text = "OCD";
            this.labelOCD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelThermal
            // 
            this.labelThermal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelThermal.AutoSize = true;
            this.labelThermal.Location = new System.Drawing.Point(226, 45);
            this.labelThermal.Name = "labelThermal";
            this.labelThermal.Size = new System.Drawing.Size(45, 26);
            this.labelThermal.TabIndex = 42;
            this.labelThermal.Text = "Thermal status";
            this.labelThermal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStallA
            // 
            this.labelStallA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelStallA.AutoSize = true;
            this.labelStallA.Location = new System.Drawing.Point(301, 51);
            this.labelStallA.Name = "labelStallA";
            this.labelStallA.Size = new System.Drawing.Size(37, 13);
            this.labelStallA.TabIndex = 42;
            this.labelStallA.Text = "Stall A";
            this.labelStallA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStallB
            // 
            this.labelStallB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelStallB.AutoSize = true;
            this.labelStallB.Location = new System.Drawing.Point(374, 51);
            this.labelStallB.Name = "labelStallB";
            this.labelStallB.Size = new System.Drawing.Size(37, 13);
            this.labelStallB.TabIndex = 42;
            this.labelStallB.Text = "Stall B";
            this.labelStallB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelBUSY
            // 
            this.labelBUSY.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelBUSY.AutoSize = true;
            this.labelBUSY.Location = new System.Drawing.Point(17, 124);
            this.labelBUSY.Name = "labelBUSY";
            this.labelBUSY.Size = new System.Drawing.Size(36, 13);
            this.labelBUSY.TabIndex = 42;
            this.labelBUSY.Text = "BUSY";
            this.labelBUSY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMotStatus
            // 
            this.labelMotStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMotStatus.AutoSize = true;
            this.labelMotStatus.Location = new System.Drawing.Point(74, 124);
            this.labelMotStatus.Name = "labelMotStatus";
            this.labelMotStatus.Size = new System.Drawing.Size(65, 13);
            this.labelMotStatus.TabIndex = 42;
            this.labelMotStatus.Text = "Motor status";
            this.labelMotStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSWEvt
            // 
            this.labelSWEvt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSWEvt.AutoSize = true;
            this.labelSWEvt.Location = new System.Drawing.Point(158, 118);
            this.labelSWEvt.Name = "labelSWEvt";
            this.labelSWEvt.Size = new System.Drawing.Size(39, 26);
            this.labelSWEvt.TabIndex = 42;
            this.labelSWEvt.Text = "Switch event";
            this.labelSWEvt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSWStatus
            // 
            this.labelSWStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSWStatus.AutoSize = true;
            this.labelSWStatus.Location = new System.Drawing.Point(229, 118);
            this.labelSWStatus.Name = "labelSWStatus";
            this.labelSWStatus.Size = new System.Drawing.Size(39, 26);
            this.labelSWStatus.TabIndex = 42;
            this.labelSWStatus.Text = "Switch status";
            this.labelSWStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStepClock
            // 
            this.labelStepClock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelStepClock.AutoSize = true;
            this.labelStepClock.Location = new System.Drawing.Point(291, 118);
            this.labelStepClock.Name = "labelStepClock";
            this.labelStepClock.Size = new System.Drawing.Size(56, 26);
            this.labelStepClock.TabIndex = 42;
            this.labelStepClock.Text = "StepClock mode";
            this.labelStepClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCmdErr
            // 
            this.labelCmdErr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelCmdErr.AutoSize = true;
            this.labelCmdErr.Location = new System.Drawing.Point(365, 118);
            this.labelCmdErr.Name = "labelCmdErr";
            this.labelCmdErr.Size = new System.Drawing.Size(54, 26);
            this.labelCmdErr.TabIndex = 42;
            this.labelCmdErr.Text = "Command error";
            this.labelCmdErr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MotStatusIco
            // 
            this.MotStatusIco.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MotStatusIco.ImageList = this.MotStatusImgList;
            this.MotStatusIco.Location = new System.Drawing.Point(87, 76);
            this.MotStatusIco.Name = "MotStatusIco";
            this.MotStatusIco.Size = new System.Drawing.Size(38, 37);
            this.MotStatusIco.TabIndex = 43;
            this.MainFormTips.SetToolTip(this.MotStatusIco, "Motor status");
            this.MotStatusIco.TrasparentColor = System.Drawing.Color.Magenta;
            this.MotStatusIco.Value = 0;
            // 
            // HiZLed
            // 
            this.HiZLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.HiZLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.HiZLed.LEDColor = System.Drawing.Color.Green;
            this.HiZLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.HiZLed.Location = new System.Drawing.Point(19, 5);
            this.HiZLed.Name = "HiZLed";
            this.HiZLed.OnOffModifier = ((byte)(100));
            this.HiZLed.Padding = new System.Windows.Forms.Padding(3);
            this.HiZLed.Size = new System.Drawing.Size(32, 32);
            this.HiZLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.HiZLed, "HiZ status");
            this.HiZLed.Value = false;
            // 
            // UVLOLed
            // 
            this.UVLOLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UVLOLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.UVLOLed.LEDColor = System.Drawing.Color.Red;
            this.UVLOLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.UVLOLed.Location = new System.Drawing.Point(90, 5);
            this.UVLOLed.Name = "UVLOLed";
            this.UVLOLed.OnOffModifier = ((byte)(150));
            this.UVLOLed.Padding = new System.Windows.Forms.Padding(3);
            this.UVLOLed.Size = new System.Drawing.Size(32, 32);
            this.UVLOLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.UVLOLed, "UVLO failure");
            this.UVLOLed.Value = false;
            // 
            // OCDLed
            // 
            this.OCDLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.OCDLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.OCDLed.LEDColor = System.Drawing.Color.Red;
            this.OCDLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.OCDLed.Location = new System.Drawing.Point(161, 5);
            this.OCDLed.Name = "OCDLed";
            this.OCDLed.OnOffModifier = ((byte)(150));
            this.OCDLed.Padding = new System.Windows.Forms.Padding(3);
            this.OCDLed.Size = new System.Drawing.Size(32, 32);
            this.OCDLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.OCDLed, "Over current failure");
            this.OCDLed.Value = false;
            // 
            // ThermalStatusLed
            // 
            this.ThermalStatusLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ThermalStatusLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.ThermalStatusLed.LEDColor = System.Drawing.Color.Gold;
            this.ThermalStatusLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.ThermalStatusLed.Location = new System.Drawing.Point(232, 5);
            this.ThermalStatusLed.Name = "ThermalStatusLed";
            this.ThermalStatusLed.OnOffModifier = ((byte)(150));
            this.ThermalStatusLed.Padding = new System.Windows.Forms.Padding(3);
            this.ThermalStatusLed.Size = new System.Drawing.Size(32, 32);
            this.ThermalStatusLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.ThermalStatusLed, "Thermal status of the device:\r\nOff- no failure\r\nYellow - thermal warning condition\r\nRed - Over temperature failure");
            this.ThermalStatusLed.Value = false;
            // 
            // StallALed
            // 
            this.StallALed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.StallALed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.StallALed.LEDColor = System.Drawing.Color.Red;
            this.StallALed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.StallALed.Location = new System.Drawing.Point(303, 5);
            this.StallALed.Name = "StallALed";
            this.StallALed.OnOffModifier = ((byte)(150));
            this.StallALed.Padding = new System.Windows.Forms.Padding(3);
            this.StallALed.Size = new System.Drawing.Size(32, 32);
            this.StallALed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.StallALed, "Stal detection on phase A");
            this.StallALed.Value = false;
            // 
            // StallBLed
            // 
            this.StallBLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.StallBLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.StallBLed.LEDColor = System.Drawing.Color.Red;
            this.StallBLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.StallBLed.Location = new System.Drawing.Point(376, 5);
            this.StallBLed.Name = "StallBLed";
            this.StallBLed.OnOffModifier = ((byte)(150));
            this.StallBLed.Padding = new System.Windows.Forms.Padding(3);
            this.StallBLed.Size = new System.Drawing.Size(32, 32);
            this.StallBLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.StallBLed, "Stal detection on phase B");
            this.StallBLed.Value = false;
            // 
            // BusyLed
            // 
            this.BusyLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BusyLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.BusyLed.LEDColor = System.Drawing.Color.Gold;
            this.BusyLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.BusyLed.Location = new System.Drawing.Point(19, 78);
            this.BusyLed.Name = "BusyLed";
            this.BusyLed.OnOffModifier = ((byte)(150));
            this.BusyLed.Padding = new System.Windows.Forms.Padding(3);
            this.BusyLed.Size = new System.Drawing.Size(32, 32);
            this.BusyLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.BusyLed, "Motion command under execution");
            this.BusyLed.Value = false;
            // 
            // SWEventLed
            // 
            this.SWEventLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SWEventLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.SWEventLed.LEDColor = System.Drawing.Color.Gold;
            this.SWEventLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.SWEventLed.Location = new System.Drawing.Point(161, 78);
            this.SWEventLed.Name = "SWEventLed";
            this.SWEventLed.OnOffModifier = ((byte)(150));
            this.SWEventLed.Padding = new System.Windows.Forms.Padding(3);
            this.SWEventLed.Size = new System.Drawing.Size(32, 32);
            this.SWEventLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.SWEventLed, "SW input falling edge detected");
            this.SWEventLed.Value = false;
            // 
            // SWStatusLed
            // 
            this.SWStatusLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SWStatusLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.SWStatusLed.LEDColor = System.Drawing.Color.Green;
            this.SWStatusLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.SWStatusLed.Location = new System.Drawing.Point(232, 78);
            this.SWStatusLed.Name = "SWStatusLed";
            this.SWStatusLed.OnOffModifier = ((byte)(100));
            this.SWStatusLed.Padding = new System.Windows.Forms.Padding(3);
            this.SWStatusLed.Size = new System.Drawing.Size(32, 32);
            this.SWStatusLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.SWStatusLed, "SW input status (on when SW is low)");
            this.SWStatusLed.Value = false;
            // 
            // StepModeLed
            // 
            this.StepModeLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.StepModeLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.StepModeLed.LEDColor = System.Drawing.Color.Green;
            this.StepModeLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.StepModeLed.Location = new System.Drawing.Point(303, 78);
            this.StepModeLed.Name = "StepModeLed";
            this.StepModeLed.OnOffModifier = ((byte)(100));
            this.StepModeLed.Padding = new System.Windows.Forms.Padding(3);
            this.StepModeLed.Size = new System.Drawing.Size(32, 32);
            this.StepModeLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.StepModeLed, "Step clock source from STCK input");
            this.StepModeLed.Value = false;
            // 
            // CmdErrorLed
            // 
            this.CmdErrorLed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CmdErrorLed.FrameColor = System.Drawing.SystemColors.ControlDark;
            this.CmdErrorLed.LEDColor = System.Drawing.Color.Gold;
            this.CmdErrorLed.LEDShape = default(UIControls.LEDIndicatorShape);
            this.CmdErrorLed.Location = new System.Drawing.Point(376, 78);
            this.CmdErrorLed.Name = "CmdErrorLed";
            this.CmdErrorLed.OnOffModifier = ((byte)(150));
            this.CmdErrorLed.Padding = new System.Windows.Forms.Padding(3);
            this.CmdErrorLed.Size = new System.Drawing.Size(32, 32);
            this.CmdErrorLed.TabIndex = 44;
            this.MainFormTips.SetToolTip(this.CmdErrorLed, "Wrong or not performable command received");
            this.CmdErrorLed.Value = false;
            // 
            // SHBtn
            // 
            this.SHBtn.Location = new System.Drawing.Point(249, 232);
            this.SHBtn.Name = "SHBtn";
            this.SHBtn.Size = new System.Drawing.Size(75, 40);
            this.SHBtn.TabIndex = 53;
            this.SHBtn.Text = "SoftHiZ";
            this.MainFormTips.SetToolTip(this.SHBtn, "Decelerate to zero speed and then disable the bridges");
            this.SHBtn.UseVisualStyleBackColor = true;
            this.SHBtn.Click += new System.EventHandler(this.SoftHiZBtn_Click);
            // 
            // HSBtn
            // 
            this.HSBtn.Location = new System.Drawing.Point(6, 232);
            this.HSBtn.Name = "HSBtn";
            this.HSBtn.Size = new System.Drawing.Size(75, 40);
            this.HSBtn.TabIndex = 50;
            this.HSBtn.Text = "HardStop";
            this.MainFormTips.SetToolTip(this.HSBtn, "Immediately stop the motor forcing an holding torque");
            this.HSBtn.UseVisualStyleBackColor = true;
            this.HSBtn.Click += new System.EventHandler(this.HardStopBtn_Click);
            // 
            // SSBtn
            // 
            this.SSBtn.Location = new System.Drawing.Point(168, 232);
            this.SSBtn.Name = "SSBtn";
            this.SSBtn.Size = new System.Drawing.Size(75, 40);
            this.SSBtn.TabIndex = 52;
            this.SSBtn.Text = "SoftStop";
            this.MainFormTips.SetToolTip(this.SSBtn, "Decelerate to zero speed");
            this.SSBtn.UseVisualStyleBackColor = true;
            this.SSBtn.Click += new System.EventHandler(this.SoftStopBtn_Click);
            // 
            // HHBtn
            // 
            this.HHBtn.Location = new System.Drawing.Point(87, 232);
            this.HHBtn.Name = "HHBtn";
            this.HHBtn.Size = new System.Drawing.Size(75, 40);
            this.HHBtn.TabIndex = 51;
            this.HHBtn.Text = "HardHiZ";
            this.MainFormTips.SetToolTip(this.HHBtn, "Immediately stop the motor and disable the bridges");
            this.HHBtn.UseVisualStyleBackColor = true;
            this.HHBtn.Click += new System.EventHandler(this.HardHiZBtn_Click);
            // 
            // myStatusStrip
            // 
            this.myStatusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripStatusLabel,
            this.toolStripStatusSeparator,
            this.BUSYlineStatus,
            this.FLAGlineStatus});
            this.myStatusStrip.Location = new System.Drawing.Point(0, 561);
            this.myStatusStrip.Name = "myStatusStrip";
            this.myStatusStrip.Size = new System.Drawing.Size(442, 22);
            this.myStatusStrip.SizingGrip = false;
            this.myStatusStrip.TabIndex = 18;
            // 
            // connectionToolStripStatusLabel
            // 
            this.connectionToolStripStatusLabel.Name = "connectionToolStripStatusLabel";
            this.connectionToolStripStatusLabel.Size = new System.Drawing.Size(126, 17);
            this.connectionToolStripStatusLabel.Text = "Board Connection Status";
            // 
            // toolStripStatusSeparator
            // 
            this.toolStripStatusSeparator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusSeparator.Name = "toolStripStatusSeparator";
            this.toolStripStatusSeparator.Size = new System.Drawing.Size(237, 17);
            this.toolStripStatusSeparator.Spring = true;
            // 
            // BUSYlineStatus
            // 
            this.BUSYlineStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BUSYlineStatus.Name = "BUSYlineStatus";
            this.BUSYlineStatus.Size = new System.Drawing.Size(32, 17);
            this.BUSYlineStatus.Text = "BUSY";
            this.BUSYlineStatus.ToolTipText = "BUSY line";
            // 
            // FLAGlineStatus
            // 
            this.FLAGlineStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FLAGlineStatus.Name = "FLAGlineStatus";
            this.FLAGlineStatus.Size = new System.Drawing.Size(32, 17);
            this.FLAGlineStatus.Text = "FLAG";
            this.FLAGlineStatus.ToolTipText = "FLAG line";
            // 
            // MFopenFileDialog
            // 
            this.MFopenFileDialog.DefaultExt = "dsc";
            this.MFopenFileDialog.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
            this.MFopenFileDialog.InitialDirectory = ".";
            this.MFopenFileDialog.Title = "Load configuration";
            // 
            // MFsaveFileDialog
            // 
            this.MFsaveFileDialog.DefaultExt = "dsc";
            this.MFsaveFileDialog.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
            this.MFsaveFileDialog.InitialDirectory = ".";
            this.MFsaveFileDialog.Title = "Save configuration";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(442, 583);
            this.Controls.Add(this.basePanel);
            this.Controls.Add(this.myStatusStrip);
            this.Controls.Add(this.myMainToolStrip);
            this.Controls.Add(this.myMainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(450, 310);
            this.Name = "MainForm";
            this.Text = "dSpin Evaluation Software";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormClosing);
            this.myMainMenuStrip.ResumeLayout(false);
            this.myMainMenuStrip.PerformLayout();
            this.myMainToolStrip.ResumeLayout(false);
            this.myMainToolStrip.PerformLayout();
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.STLogoPicBox)).EndInit();
            this.commandsTab.ResumeLayout(false);
            this.positioningTab.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absposNum)).EndInit();
            this.movePnl.ResumeLayout(false);
            this.movePnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moveNum)).EndInit();
            this.gotoPnl.ResumeLayout(false);
            this.gotoPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionNum)).EndInit();
            this.speedTab.ResumeLayout(false);
            this.speedTab.PerformLayout();
            this.stckPanel.ResumeLayout(false);
            this.stckPanel.PerformLayout();
            this.runPanel.ResumeLayout(false);
            this.runPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedNum)).EndInit();
            this.advancedTab.ResumeLayout(false);
            this.advancedTab.PerformLayout();
            this.switchCmdsGrp.ResumeLayout(false);
            this.switchCmdsGrp.PerformLayout();
            this.actPnl.ResumeLayout(false);
            this.actPnl.PerformLayout();
            this.dirPnl.ResumeLayout(false);
            this.dirPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.goUntilSpdNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markNum)).EndInit();
            this.StatusGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.myStatusStrip.ResumeLayout(false);
            this.myStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton regmapToolStripButton;
        private System.Windows.Forms.ToolStripButton devcfgToolStripButton;
        private System.Windows.Forms.MenuStrip myMainMenuStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStrip myMainToolStrip;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ImageList MotStatusImgList;
        private System.Windows.Forms.ToolStripButton connectToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Panel basePanel;
        private System.Windows.Forms.GroupBox StatusGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectBoardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.TabControl commandsTab;
        private System.Windows.Forms.TabPage positioningTab;
        private System.Windows.Forms.Button HHBtn;
        private System.Windows.Forms.Button HSBtn;
        private System.Windows.Forms.TabPage speedTab;
        private System.Windows.Forms.RadioButton gotofwRBtn;
        private System.Windows.Forms.NumericUpDown positionNum;
        private System.Windows.Forms.Button gotoBtn;
        private System.Windows.Forms.Button SHBtn;
        private System.Windows.Forms.Button SSBtn;
        private System.Windows.Forms.Panel movePnl;
        private System.Windows.Forms.RadioButton movebwRBtn;
        private System.Windows.Forms.RadioButton movefwRBtn;
        private System.Windows.Forms.NumericUpDown moveNum;
        private System.Windows.Forms.Button moveBtn;
        private System.Windows.Forms.Panel gotoPnl;
        private System.Windows.Forms.RadioButton gotoautoRBtn;
        private System.Windows.Forms.RadioButton gotobwRBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button absposWRBtn;
        private System.Windows.Forms.Button absposRSTBtn;
        private System.Windows.Forms.Button absposRDBtn;
        private System.Windows.Forms.NumericUpDown absposNum;
        private System.Windows.Forms.RadioButton runbwRBtn;
        private System.Windows.Forms.RadioButton runfwRBtn;
        private System.Windows.Forms.NumericUpDown speedNum;
        private System.Windows.Forms.Button runBtn;
        private System.Windows.Forms.Button speedRDBtn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox speedTxt;
        private System.Windows.Forms.PictureBox STLogoPicBox;
        private System.Windows.Forms.Button statusrefreshBtn;
        private System.Windows.Forms.CheckBox statusAutoRefreshChk;
        private System.Windows.Forms.ToolStripMenuItem BEMFcompensation;
        private System.Windows.Forms.ToolStripButton debugToolStripButton;
        private System.Windows.Forms.RadioButton Dev0;
        private System.Windows.Forms.RadioButton Dev7;
        private System.Windows.Forms.RadioButton Dev6;
        private System.Windows.Forms.RadioButton Dev5;
        private System.Windows.Forms.RadioButton Dev4;
        private System.Windows.Forms.RadioButton Dev3;
        private System.Windows.Forms.RadioButton Dev2;
        private System.Windows.Forms.RadioButton Dev1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton BEMFCompToolStripButton;
        private System.Windows.Forms.StatusStrip myStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel connectionToolStripStatusLabel;
        private System.Windows.Forms.CheckBox resetChkBox;
        private System.Windows.Forms.OpenFileDialog MFopenFileDialog;
        private System.Windows.Forms.SaveFileDialog MFsaveFileDialog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusSeparator;
        private System.Windows.Forms.ToolStripStatusLabel BUSYlineStatus;
        private System.Windows.Forms.ToolStripStatusLabel FLAGlineStatus;
        private System.Windows.Forms.CheckBox absposAutoRefreshChk;
        private System.Windows.Forms.CheckBox speedAutoRefreshChk;
        private System.Windows.Forms.ToolTip MainFormTips;
        private System.Windows.Forms.Label labelHiZ;
        private System.Windows.Forms.Label labelUVLO;
        private System.Windows.Forms.Label labelOCD;
        private System.Windows.Forms.Label labelThermal;
        private System.Windows.Forms.Label labelStallA;
        private System.Windows.Forms.Label labelStallB;
        private System.Windows.Forms.Label labelBUSY;
        private System.Windows.Forms.Label labelMotStatus;
        private System.Windows.Forms.Label labelSWEvt;
        private System.Windows.Forms.Label labelSWStatus;
        private System.Windows.Forms.Label labelStepClock;
        private System.Windows.Forms.Label labelCmdErr;
        private UserControlLibrary.LedImgEnum MotStatusIco;
        private UIControls.LedIndicator HiZLed;
        private UIControls.LedIndicator UVLOLed;
        private UIControls.LedIndicator OCDLed;
        private UIControls.LedIndicator ThermalStatusLed;
        private UIControls.LedIndicator StallALed;
        private UIControls.LedIndicator StallBLed;
        private UIControls.LedIndicator BusyLed;
        private UIControls.LedIndicator SWEventLed;
        private UIControls.LedIndicator SWStatusLed;
        private UIControls.LedIndicator StepModeLed;
        private UIControls.LedIndicator CmdErrorLed;
        private System.Windows.Forms.TabPage advancedTab;
        private System.Windows.Forms.Button markWRBtn;
        private System.Windows.Forms.NumericUpDown markNum;
        private System.Windows.Forms.Button markRDBtn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox switchCmdsGrp;
        private System.Windows.Forms.RadioButton setMarkRBtn;
        private System.Windows.Forms.RadioButton guBWRBtn;
        private System.Windows.Forms.RadioButton setHomeRBtn;
        private System.Windows.Forms.RadioButton guFWRBtn;
        private System.Windows.Forms.NumericUpDown goUntilSpdNum;
        private System.Windows.Forms.Button releaseSWBtn;
        private System.Windows.Forms.Button goUntilBtn;
        private System.Windows.Forms.Button goMarkBtn;
        private System.Windows.Forms.Button goHomeBtn;
        private System.Windows.Forms.Panel actPnl;
        private System.Windows.Forms.Panel dirPnl;
        private System.Windows.Forms.Panel stckPanel;
        private System.Windows.Forms.RadioButton stckbwRBtn;
        private System.Windows.Forms.RadioButton stckfwRBtn;
        private System.Windows.Forms.Button stepClockBtn;
        private System.Windows.Forms.Panel runPanel;
    }
}
