using System.Windows.Forms;
using System.ComponentModel;

namespace ClassLibrary1
{
    /// <summary>
    /// InitializeComponent creates only the designer container, which Dispose releases when
    /// disposing is true. The control has no child controls or behaviour of its own.
    /// </summary>
    public class SelectCurvesForm : UserControl
    {
        private System.ComponentModel.IContainer components;

        public SelectCurvesForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
