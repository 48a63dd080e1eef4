/*
 * Shows and edits a Parameter as text in an up-down control. The up and down buttons step the
 * value by one, clamped at Max or Min, write it to the parameter and rewrite the text from
 * Parameter.ToString(). Typed text goes to Parameter.Parse on validation and when focus leaves.
 * Register-change notifications refresh the text through UIThread. _doNotValidateMe is set while
 * UpdateEditText writes Text, so any ValidateEditText call made during that write skips parsing.
 */
using System;
using xSpinFamily;
using System.Windows.Forms;

namespace GUI
{
    public class ParameterNumericUpDown : UpDownBase
    {
        // Fields
        private bool _doNotValidateMe;
        private Parameter _par;

        // Properties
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
                    // The text is not refreshed on assignment; it changes on the next register
                    // notification, button press, validation or UpdateText call.
                    this.LinkPar();
                }
            }
        }

        // Methods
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
                this.UpdateEditText();
            });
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

        public virtual void UpdateText()
        {
            this.UpdateEditText();
        }

        // Override methods
        public override void DownButton()
        {
            if (this.Parameter != null)
            {
                int newValue = this.Parameter.Value;
                int imin = this.Parameter.Min;
                // At the bound the value is still written: with Value = Min = 0, newValue becomes
                // -1, is clamped back to 0, and 0 is assigned again.
                newValue--;
                if (newValue < imin)
                {
                    newValue = imin;
                }

                this.Parameter.Value = newValue;
                this.UpdateEditText();
            }
        }

        public override void UpButton()
        {
            if (this.Parameter != null)
            {
                int newValue = this.Parameter.Value;
                int imax = this.Parameter.Max;
                newValue++;
                if (newValue > imax)
                {
                    newValue = imax;
                }
                this.Parameter.Value = newValue;
                this.UpdateEditText();
            }
        }
        protected override void OnLeave(EventArgs e)
        {
            if (this.Parameter != null)
            {
                // Parse's result is ignored here, and the text is then rewritten from the
                // parameter. Rejected input is therefore replaced by the parameter's current text.
                this.Parameter.Parse(this.Text);
                this.UpdateEditText();
            }
            base.OnLeave(e);
        }
        protected override void ValidateEditText()
        {
           
            if (this.Parameter != null)
            {
                if (!this._doNotValidateMe)
                {
                    if (!this.Parameter.Parse(this.Text))
                    {
                        // A failed parse leaves the typed text in place and selects all of it so
                        // the next keystrokes replace it.
                        base.Select(0, this.Text.Length);
                    }
                    else
                    {
                        this.UpdateEditText();
                    }
                }
                // The base validation runs only when a parameter is linked.
                base.ValidateEditText();
            }
        }

        protected override void UpdateEditText()
        {
            if (this.Parameter != null)
            {
                // This guard stops the Text write below from being parsed back into the parameter.
                this._doNotValidateMe = true;
                this.Text = this.Parameter.ToString();
                this._doNotValidateMe = false;
            }
        }


    }
}
