namespace GUI
{
    partial class RegMapForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegMapForm));
            this.regmapToolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.RDAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.WRAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DEFAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.devToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.RegMapDataGridView = new System.Windows.Forms.DataGridView();
            this.RegName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Default = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AutoWRen = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.WriteButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ReadButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.DefaultButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Fresh = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ReadOnly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RMFsaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.RMFopenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.regmapToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegMapDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // regmapToolStrip
            // 
            this.regmapToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.regmapToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator,
            this.RDAllToolStripButton,
            this.WRAllToolStripButton,
            this.DEFAllToolStripButton,
            this.devToolStripComboBox,
            this.toolStripLabel1});
            this.regmapToolStrip.Location = new System.Drawing.Point(0, 0);
            this.regmapToolStrip.Name = "regmapToolStrip";
            this.regmapToolStrip.Padding = new System.Windows.Forms.Padding(6, 0, 2, 0);
            this.regmapToolStrip.Size = new System.Drawing.Size(717, 25);
            this.regmapToolStrip.TabIndex = 0;
            this.regmapToolStrip.Text = "toolStrip1";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = global::GUI.Properties.Resources.OpenFolder;
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.ToolTipText = "Open configuration file.";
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
            this.saveToolStripButton.ToolTipText = "Save current configuration.";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // RDAllToolStripButton
            // 
            this.RDAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RDAllToolStripButton.Enabled = false;
            this.RDAllToolStripButton.Image = global::GUI.Properties.Resources.Read_Configuration;
            this.RDAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RDAllToolStripButton.Name = "RDAllToolStripButton";
            this.RDAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.RDAllToolStripButton.Text = "&Read All";
            this.RDAllToolStripButton.ToolTipText = "Read all registers.";
            this.RDAllToolStripButton.Click += new System.EventHandler(this.RDAllToolStripButton_Click);
            // 
            // WRAllToolStripButton
            // 
            this.WRAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.WRAllToolStripButton.Enabled = false;
            this.WRAllToolStripButton.Image = global::GUI.Properties.Resources.Write_Configuration;
            this.WRAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.WRAllToolStripButton.Name = "WRAllToolStripButton";
            this.WRAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.WRAllToolStripButton.Text = "&Write All";
            this.WRAllToolStripButton.ToolTipText = "Write all registers.";
            this.WRAllToolStripButton.Click += new System.EventHandler(this.WRAllToolStripButton_Click);
            // 
            // DEFAllToolStripButton
            // 
            this.DEFAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DEFAllToolStripButton.Enabled = false;
            this.DEFAllToolStripButton.Image = global::GUI.Properties.Resources.reset_configuration;
            this.DEFAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DEFAllToolStripButton.Name = "DEFAllToolStripButton";
            this.DEFAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.DEFAllToolStripButton.Text = "Rese&t All";
            this.DEFAllToolStripButton.ToolTipText = "Reset all registers to default value.";
            this.DEFAllToolStripButton.Click += new System.EventHandler(this.DEFAllToolStripButton_Click);
            // 
            // devToolStripComboBox
            // 
            this.devToolStripComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.devToolStripComboBox.AutoSize = false;
            this.devToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.devToolStripComboBox.DropDownWidth = 45;
            this.devToolStripComboBox.Name = "devToolStripComboBox";
            this.devToolStripComboBox.Size = new System.Drawing.Size(45, 21);
            this.devToolStripComboBox.ToolTipText = "Select current device index.";
            this.devToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.devToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(39, 22);
            this.toolStripLabel1.Text = "Device";
            // 
            // RegMapDataGridView
            // 
            this.RegMapDataGridView.AllowUserToAddRows = false;
            this.RegMapDataGridView.AllowUserToDeleteRows = false;
            this.RegMapDataGridView.AllowUserToResizeRows = false;
            this.RegMapDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.RegMapDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RegMapDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RegName,
            this.Addr,
            this.Desc,
            this.Val,
            this.Hex,
            this.Default,
            this.AutoWRen,
            this.WriteButtonColumn,
            this.ReadButtonColumn,
            this.DefaultButtonColumn,
            this.Fresh,
            this.ReadOnly});
            this.RegMapDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegMapDataGridView.Location = new System.Drawing.Point(0, 25);
            this.RegMapDataGridView.MultiSelect = false;
            this.RegMapDataGridView.Name = "RegMapDataGridView";
            this.RegMapDataGridView.RowHeadersVisible = false;
            this.RegMapDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.RegMapDataGridView.ShowCellErrors = false;
            this.RegMapDataGridView.ShowEditingIcon = false;
            this.RegMapDataGridView.ShowRowErrors = false;
            this.RegMapDataGridView.Size = new System.Drawing.Size(717, 355);
            this.RegMapDataGridView.TabIndex = 1;
            this.RegMapDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.RegMapDataGridView_CellValueChanged);
            this.RegMapDataGridView.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.RegMapDataGridView_CellParsing);
            this.RegMapDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.RegMapDataGridView_CellValidating);
            this.RegMapDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.RegMapDataGridView_CellContentClick);
            // 
            // RegName
            // 
            this.RegName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.RegName.DataPropertyName = "RegName";
            this.RegName.HeaderText = "Name";
            this.RegName.Name = "RegName";
            this.RegName.ReadOnly = true;
            this.RegName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RegName.ToolTipText = "Register name.";
            this.RegName.Width = 41;
            // 
            // Addr
            // 
            this.Addr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Addr.DataPropertyName = "Addr";
            dataGridViewCellStyle1.Format = "X2";
            dataGridViewCellStyle1.NullValue = null;
            this.Addr.DefaultCellStyle = dataGridViewCellStyle1;
            this.Addr.HeaderText = "Address";
            this.Addr.Name = "Addr";
            this.Addr.ReadOnly = true;
            this.Addr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Addr.ToolTipText = "Register address (hex).";
            this.Addr.Width = 51;
            // 
            // Desc
            // 
            this.Desc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc.DataPropertyName = "Desc";
            this.Desc.FillWeight = 70F;
            this.Desc.HeaderText = "Description";
            this.Desc.MinimumWidth = 100;
            this.Desc.Name = "Desc";
            this.Desc.ReadOnly = true;
            this.Desc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Desc.ToolTipText = "Register description.";
            // 
            // Val
            // 
            this.Val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Val.DataPropertyName = "Val";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Val.DefaultCellStyle = dataGridViewCellStyle2;
            this.Val.FillWeight = 30F;
            this.Val.HeaderText = "Value";
            this.Val.MinimumWidth = 60;
            this.Val.Name = "Val";
            this.Val.ReadOnly = true;
            this.Val.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Val.ToolTipText = "Register value.";
            // 
            // Hex
            // 
            this.Hex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Hex.CellTemplate = new HexCell();
            this.Hex.DataPropertyName = "Hex";
            dataGridViewCellStyle3.Format = "X";
            dataGridViewCellStyle3.NullValue = null;
            this.Hex.DefaultCellStyle = dataGridViewCellStyle3;
            this.Hex.HeaderText = "Hex";
            this.Hex.Name = "Hex";
            this.Hex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Hex.ToolTipText = "Register value (hex)";
            this.Hex.Width = 32;
            // 
            // Default
            // 
            this.Default.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Default.DataPropertyName = "Default";
            dataGridViewCellStyle4.Format = "X";
            dataGridViewCellStyle4.NullValue = null;
            this.Default.DefaultCellStyle = dataGridViewCellStyle4;
            this.Default.HeaderText = "Default";
            this.Default.Name = "Default";
            this.Default.ReadOnly = true;
            this.Default.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Default.ToolTipText = "Default register value (hex)";
            this.Default.Width = 47;
            // 
            // AutoWRen
            // 
            this.AutoWRen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AutoWRen.DataPropertyName = "AWR";
            this.AutoWRen.HeaderText = "AWR";
            this.AutoWRen.Name = "AutoWRen";
            this.AutoWRen.ToolTipText = "Automatically write regiser when value is changed.";
            this.AutoWRen.Visible = false;
            this.AutoWRen.Width = 39;
            // 
            // WriteButtonColumn
            // 
            this.WriteButtonColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.WriteButtonColumn.HeaderText = "WR";
            this.WriteButtonColumn.Name = "WriteButtonColumn";
            this.WriteButtonColumn.Text = "WR";
            this.WriteButtonColumn.ToolTipText = "Write register.";
            this.WriteButtonColumn.UseColumnTextForButtonValue = true;
            this.WriteButtonColumn.Visible = false;
            this.WriteButtonColumn.Width = 32;
            // 
            // ReadButtonColumn
            // 
            this.ReadButtonColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ReadButtonColumn.HeaderText = "RD";
            this.ReadButtonColumn.Name = "ReadButtonColumn";
            this.ReadButtonColumn.Text = "RD";
            this.ReadButtonColumn.ToolTipText = "Read register.";
            this.ReadButtonColumn.UseColumnTextForButtonValue = true;
            this.ReadButtonColumn.Visible = false;
            this.ReadButtonColumn.Width = 32;
            // 
            // DefaultButtonColumn
            // 
            this.DefaultButtonColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DefaultButtonColumn.HeaderText = "DEF";
            this.DefaultButtonColumn.Name = "DefaultButtonColumn";
            this.DefaultButtonColumn.Text = "DEF";
            this.DefaultButtonColumn.ToolTipText = "Set register value to default.";
            this.DefaultButtonColumn.UseColumnTextForButtonValue = true;
            this.DefaultButtonColumn.Visible = false;
            this.DefaultButtonColumn.Width = 32;
            // 
            // Fresh
            // 
            this.Fresh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Fresh.DataPropertyName = "Fresh";
            this.Fresh.HeaderText = "Fresh";
            this.Fresh.Name = "Fresh";
            this.Fresh.ReadOnly = true;
            this.Fresh.Visible = false;
            this.Fresh.Width = 39;
            // 
            // ReadOnly
            // 
            this.ReadOnly.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ReadOnly.DataPropertyName = "ReadOnly";
            this.ReadOnly.HeaderText = "ReadOnly";
            this.ReadOnly.Name = "ReadOnly";
            this.ReadOnly.ReadOnly = true;
            this.ReadOnly.Visible = false;
            this.ReadOnly.Width = 60;
            // 
            // RMFsaveFileDialog
            // 
            this.RMFsaveFileDialog.DefaultExt = "dsc";
            this.RMFsaveFileDialog.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
            this.RMFsaveFileDialog.InitialDirectory = ".";
            this.RMFsaveFileDialog.Title = "Save configuration";
            // 
            // RMFopenFileDialog
            // 
            this.RMFopenFileDialog.DefaultExt = "dsc";
            this.RMFopenFileDialog.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
            this.RMFopenFileDialog.InitialDirectory = ".";
            this.RMFopenFileDialog.Title = "Load configuration";
            // 
            // RegMapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 380);
            this.Controls.Add(this.RegMapDataGridView);
            this.Controls.Add(this.regmapToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegMapForm";
            this.Text = "Register Map";
            this.Load += new System.EventHandler(this.RegMapForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegMapForm_FormClosing);
            this.regmapToolStrip.ResumeLayout(false);
            this.regmapToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegMapDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip regmapToolStrip;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton RDAllToolStripButton;
        private System.Windows.Forms.ToolStripButton WRAllToolStripButton;
        private System.Windows.Forms.ToolStripComboBox devToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DataGridView RegMapDataGridView;
        private System.Windows.Forms.ToolStripButton DEFAllToolStripButton;
        private System.Windows.Forms.SaveFileDialog RMFsaveFileDialog;
        private System.Windows.Forms.OpenFileDialog RMFopenFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn RegName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Val;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hex;
        private System.Windows.Forms.DataGridViewTextBoxColumn Default;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AutoWRen;
        private System.Windows.Forms.DataGridViewButtonColumn WriteButtonColumn;
        private System.Windows.Forms.DataGridViewButtonColumn ReadButtonColumn;
        private System.Windows.Forms.DataGridViewButtonColumn DefaultButtonColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Fresh;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ReadOnly;
    }
}
