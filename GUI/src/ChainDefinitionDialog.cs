/*
 * Shows a fixed-size dialog for picking a device count from 1 to 8. The OK and Cancel buttons
 * close it through their DialogResult values, and the caller then reads devCount.
 */
namespace GUI
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks how many devices are on the daisy chain (1..8, the chain's limit).
    /// </summary>
    public class ChainDefinitionDialog : Form
    {
        private NumericUpDown devCountNum = new NumericUpDown();

        public int devCount
        {
            // The control holds Value between Minimum and Maximum, so the cast gives a count from
            // 1 to 8.
            get { return (int)devCountNum.Value; }
        }

        public ChainDefinitionDialog()
        {
            Label info = new Label();
            Button okBtn = new Button();
            Button cancelBtn = new Button();
            info.AutoSize = true;
            info.Location = new Point(12, 14);
            info.Text = "Number of devices on the daisy chain:";
            // Raising Minimum to 1 also lifts the control's default Value of 0 to 1, so the dialog
            // opens at one device. Maximum stays above it at every step.
            devCountNum.Minimum = 1;
            devCountNum.Maximum = 8;
            devCountNum.Location = new Point(12, 51);
            devCountNum.Width = 50;
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(114, 50);
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(195, 50);
            this.Text = "Daisy chain definition";
            this.ClientSize = new Size(284, 85);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Enter presses OK and Esc presses Cancel, so the keyboard closes the dialog with the
            // same results as the buttons.
            this.AcceptButton = okBtn;
            this.CancelButton = cancelBtn;
            this.Controls.AddRange(new Control[] { info, devCountNum, okBtn, cancelBtn });
        }
    }
}
