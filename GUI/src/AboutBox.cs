/*
 * Builds a small fixed-size dialog that shows the program title and the running assembly's
 * version, and closes through a single OK button.
 */
namespace GUI
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Modal box with the program's name and version.
    /// </summary>
    public class AboutBox : Form
    {
        /// <summary>
        /// All controls are created and placed in code, at fixed pixel positions inside a 284 by 95
        /// client area.
        /// </summary>
        public AboutBox()
        {
            Label info = new Label();
            Button okBtn = new Button();
            info.AutoSize = true;
            info.Location = new Point(12, 12);
            // The version is read from the executing assembly's metadata at run time, so it
            // follows the assembly's version attribute rather than a literal in this text.
            info.Text = string.Format("dSPIN Evaluation Software - L6472 version\nVersion {0}",
                Assembly.GetExecutingAssembly().GetName().Version);
            okBtn.Text = "OK";
            // With DialogResult set, a click closes the modal dialog and returns OK; AcceptButton
            // lets the Enter key do the same.
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(197, 60);
            this.Text = "About";
            this.ClientSize = new Size(284, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = okBtn;
            this.Controls.Add(info);
            this.Controls.Add(okBtn);
        }
    }
}
