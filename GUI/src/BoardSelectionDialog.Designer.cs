namespace GUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    partial class BoardSelectionDialog
    {
        public xSpinFamily.BoardType SelectedBoard;
        public bool ShowNextTime;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoardSelectionDialog));
            this.ibuuiPic = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ibuuiLabel = new System.Windows.Forms.Label();
            this.showagainChkBox = new System.Windows.Forms.CheckBox();
            this.ibuuiPanel = new System.Windows.Forms.Panel();
            this.uusciPanel = new System.Windows.Forms.Panel();
            this.uusciLabel = new System.Windows.Forms.Label();
            this.uusciPic = new System.Windows.Forms.PictureBox();
            this.cancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ibuuiPic)).BeginInit();
            this.ibuuiPanel.SuspendLayout();
            this.uusciPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uusciPic)).BeginInit();
            this.SuspendLayout();
            // 
            // ibuuiPic
            // 
            this.ibuuiPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ibuuiPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ibuuiPic.Image = global::GUI.Properties.Resources.image_steval_pcc009v2;
            this.ibuuiPic.Location = new System.Drawing.Point(8, 5);
            this.ibuuiPic.Name = "ibuuiPic";
            this.ibuuiPic.Size = new System.Drawing.Size(176, 112);
            this.ibuuiPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ibuuiPic.TabIndex = 0;
            this.ibuuiPic.TabStop = false;
            this.ibuuiPic.Click += new System.EventHandler(this.ibuuiPic_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(286, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please select your interface board type:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(225, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "(Click on board picture to make your selection)";
            // 
            // ibuuiLabel
            // 
            this.ibuuiLabel.AutoSize = true;
            this.ibuuiLabel.Location = new System.Drawing.Point(44, 120);
            this.ibuuiLabel.Name = "ibuuiLabel";
            this.ibuuiLabel.Size = new System.Drawing.Size(103, 13);
            this.ibuuiLabel.TabIndex = 2;
            this.ibuuiLabel.Text = "STEVAL-PCC009V2";
            // 
            // showagainChkBox
            // 
            this.showagainChkBox.AutoSize = true;
            this.showagainChkBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showagainChkBox.Location = new System.Drawing.Point(155, 243);
            this.showagainChkBox.Name = "showagainChkBox";
            this.showagainChkBox.Size = new System.Drawing.Size(267, 17);
            this.showagainChkBox.TabIndex = 3;
            this.showagainChkBox.Text = "Show this dialog box next time application is started";
            this.showagainChkBox.UseVisualStyleBackColor = true;
            this.showagainChkBox.CheckedChanged += new System.EventHandler(this.showagainChkBox_CheckedChanged);
            // 
            // ibuuiPanel
            // 
            this.ibuuiPanel.AutoSize = true;
            this.ibuuiPanel.Controls.Add(this.ibuuiLabel);
            this.ibuuiPanel.Controls.Add(this.ibuuiPic);
            this.ibuuiPanel.Location = new System.Drawing.Point(229, 59);
            this.ibuuiPanel.Name = "ibuuiPanel";
            this.ibuuiPanel.Padding = new System.Windows.Forms.Padding(6);
            this.ibuuiPanel.Size = new System.Drawing.Size(193, 139);
            this.ibuuiPanel.TabIndex = 4;
            // 
            // uusciPanel
            // 
            this.uusciPanel.AutoSize = true;
            this.uusciPanel.Controls.Add(this.uusciLabel);
            this.uusciPanel.Controls.Add(this.uusciPic);
            this.uusciPanel.Location = new System.Drawing.Point(12, 59);
            this.uusciPanel.Name = "uusciPanel";
            this.uusciPanel.Padding = new System.Windows.Forms.Padding(6);
            this.uusciPanel.Size = new System.Drawing.Size(193, 139);
            this.uusciPanel.TabIndex = 5;
            // 
            // uusciLabel
            // 
            this.uusciLabel.AutoSize = true;
            this.uusciLabel.Location = new System.Drawing.Point(44, 120);
            this.uusciLabel.Name = "uusciLabel";
            this.uusciLabel.Size = new System.Drawing.Size(103, 13);
            this.uusciLabel.TabIndex = 2;
            this.uusciLabel.Text = "STEVAL-PCC009V1";
            // 
            // uusciPic
            // 
            this.uusciPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uusciPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uusciPic.Image = global::GUI.Properties.Resources.image_steval_pcc009v1;
            this.uusciPic.Location = new System.Drawing.Point(8, 5);
            this.uusciPic.Name = "uusciPic";
            this.uusciPic.Size = new System.Drawing.Size(176, 112);
            this.uusciPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uusciPic.TabIndex = 0;
            this.uusciPic.TabStop = false;
            this.uusciPic.Click += new System.EventHandler(this.uusciPic_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(180, 204);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 6;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // BoardSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(434, 272);
            this.ControlBox = false;
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.uusciPanel);
            this.Controls.Add(this.ibuuiPanel);
            this.Controls.Add(this.showagainChkBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BoardSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Interface board selection";
            ((System.ComponentModel.ISupportInitialize)(this.ibuuiPic)).EndInit();
            this.ibuuiPanel.ResumeLayout(false);
            this.ibuuiPanel.PerformLayout();
            this.uusciPanel.ResumeLayout(false);
            this.uusciPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uusciPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox ibuuiPic;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label ibuuiLabel;
        private System.Windows.Forms.CheckBox showagainChkBox;
        private System.Windows.Forms.Panel ibuuiPanel;
        private System.Windows.Forms.Panel uusciPanel;
        private System.Windows.Forms.Label uusciLabel;
        private System.Windows.Forms.PictureBox uusciPic;

        private System.Windows.Forms.Button cancelBtn;

    }
}
