using System.Drawing;
using System.Windows.Forms;

namespace InstTools
{
    /// <summary>
    /// Small modeless window that shows a message while the installer works.
    /// </summary>
    public class infoMessage : Form
    {
        public infoMessage(string message)
        {
            Label text = new Label();
            text.Text = message;
            text.Dock = DockStyle.Fill;
            text.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(text);
            this.Text = "Setup";
            this.ClientSize = new Size(300, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
