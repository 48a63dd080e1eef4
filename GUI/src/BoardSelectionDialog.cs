/*
 * Shows a board picker whose picture clicks store the chosen board in SelectedBoard and close with
 * DialogResult.OK. The caller reads SelectedBoard and ShowNextTime after it closes.
 */
namespace GUI
{
    using System;
    using System.Windows.Forms;

    public partial class BoardSelectionDialog : Form
    {
        public BoardSelectionDialog(bool cancanc, bool nexttime)
        {
            InitializeComponent();
            ShowNextTime = nexttime;
            this.showagainChkBox.Checked = ShowNextTime;
            // With cancanc false the Cancel button is hidden and disabled, and the form has no
            // control box.
            this.cancelBtn.Enabled = cancanc;
            this.cancelBtn.Visible = cancanc;
        }

        private void ibuuiPic_Click(object sender, EventArgs e)
        {
            SelectedBoard = xSpinFamily.BoardType.IBUUI_BOARD;
            // Setting DialogResult before Close makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void uusciPic_Click(object sender, EventArgs e)
        {
            // The uusci picture maps to BoardType.LEGACY_BOARD, not to a member named after its
            // panel.
            SelectedBoard = xSpinFamily.BoardType.LEGACY_BOARD;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void showagainChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Tracking every change keeps ShowNextTime current even when Cancel closes the dialog.
            ShowNextTime = this.showagainChkBox.Checked;
        }
    }
}
