using System.Drawing;
using System.Windows.Forms;

namespace InstTools
{
    /// <summary>
    /// Small modeless window that shows a message while the installer works.
    /// </summary>
    public class infoMessage : Form
    {
        private bool drawn;

        public infoMessage(string message)
        {
            Label text = new Label();
            text.Paint += delegate { drawn = true; };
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

        /// <summary>
        /// Paints the message now. Under Mono the window can be painted only once its map event
        /// is handled, so events are handled until the text is drawn.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            while (!drawn && Visible)
                Application.DoEvents();
        }
    }
}
