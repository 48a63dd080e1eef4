using System;
using System.Windows.Forms;
using xSpinFamily;

namespace GUI
{
    /// <summary>
    /// A check box linked to a parameter
    /// </summary>
    public class ParameterCheckBox : CheckBox
    {
        /// <summary>
        /// True if the check box is checked when the register value is 1, else if the check box is checked when the register value is 0.
        /// </summary>
        public bool ActiveHigh { set; get; }
        /// <summary>
        /// Set while the box is updated from the parameter, so the resulting CheckedChanged is not
        /// written back.
        /// </summary>
        private bool _changedFromInside;
        private Parameter _par;
        /// <summary>
        /// The parameter linked to this check box
        /// </summary>
        public Parameter Parameter
        {
            get
            {
                return this._par;
            }
            set
            {
                if (value != this._par)
                {
                    this.UnLinkPar();
                    this._par = value;
                    this.LinkPar();
                    if (this._par != null) this.UpdateCheckStatus();
                }
            }
        }

        private void LinkPar()
        {
            if (this._par != null)
            {
                this._par.ParentRegisterValueChanged += new EventHandler(this.onParentRegisterValueChanged);
            }
        }

        private void onParentRegisterValueChanged(object sender, EventArgs e)
        {
            this.UIThread(delegate
            {
                this.UpdateCheckStatus();
            });
        }

        private void UpdateCheckStatus()
        {
            this._changedFromInside = true;
            int val = this._par.Value;
            // Any value above zero counts as set; with ActiveHigh false the sense is inverted, so
            // 0 checks the box.
            this.Checked = ((val > 0) && this.ActiveHigh) | ((val <= 0) && !this.ActiveHigh);
            this._changedFromInside = false;
        }

        /// <summary>
        /// The parameter outlives the control, so it is unhooked here; otherwise its register
        /// changes would still reach the disposed control from the communication thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.UnLinkPar();
            base.Dispose(disposing);
        }

        private void UnLinkPar()
        {
            if (this._par != null)
            {
                this._par.ParentRegisterValueChanged -= new EventHandler(this.onParentRegisterValueChanged);
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (!_changedFromInside && this._par != null)
            {
                // This writes only 0 or 1, even when the register held a larger positive value.
                this._par.Value = (this.Checked == ActiveHigh) ? 1 : 0;
            }
            base.OnCheckedChanged(e);
        }
    }
}
