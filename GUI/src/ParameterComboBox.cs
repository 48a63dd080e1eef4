/*
 * Keeps a drop-down list in step with a Parameter. Assigning the parameter fills the list with one
 * item for each integer from Min to Max, labelled by the parameter's ToString(int), then selects
 * the item for the current value and subscribes to register-change notifications. Those
 * notifications reselect the matching item inside the delegate passed to UIThread. A user
 * selection writes the chosen item's integer back to Parameter.Value. _changedFromInside is set
 * while the list or selection changes in code, so the selection overrides do not echo those
 * changes back into the parameter.
 */
using System;
using xSpinFamily;
using System.Windows.Forms;

namespace GUI
{
    public class ParameterComboBox : ComboBox
    {
        // Fields
        private bool _changedFromInside;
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
                    // Assigning null only unhooks the old parameter; the existing items stay in
                    // the list.
                    if (this._par != null)
                    {
                        this.PopulateList();
                    }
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
                this.UpdateSelectedItem();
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

        private void UpdateSelectedItem()
        {
            int parval = this._par.Value;
            this._changedFromInside = true;
            // If no item holds the current value, for example a value outside Min..Max, the
            // previous selection is left as it is.
            foreach (ParameterComboBoxItem item in this.Items)
            {
                if (item.Value == parval)
                {
                    this.SelectedItem = item;
                    break;
                }
            }
            this._changedFromInside = false;
        }

        protected void PopulateList()
        {
            this._changedFromInside = true;
            this.BeginUpdate();
            this.Items.Clear();
            // Both bounds are inclusive: Min 0 and Max 3 give four items with values 0, 1, 2 and
            // 3.
            for (int i = Parameter.Min; i <= Parameter.Max; i++)
            {
                Items.Add(new ParameterComboBoxItem(Parameter.ToString(i), i));
            }

            this.EndUpdate();
            // The flag is cleared before UpdateSelectedItem because that method sets and clears
            // the flag itself.
            this._changedFromInside = false;
            this.UpdateSelectedItem();
        }

        // Override methods
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!this._changedFromInside)
            {
                // The item's stored Value is written, not the index, because index 0 holds Min:
                // with Min 2, index 0 writes 2.
                ParameterComboBoxItem item = (ParameterComboBoxItem)Items[this.SelectedIndex];
                this.Parameter.Value = item.Value;
            }
            base.OnSelectedIndexChanged(e);
        }
        protected override void OnSelectedItemChanged(EventArgs e)
        {
            if (!this._changedFromInside)
            {
                ParameterComboBoxItem item = (ParameterComboBoxItem)SelectedItem;
                this.Parameter.Value = item.Value;
               
                base.OnSelectedItemChanged(e);
            }
        }

        // Nested Types
        protected struct ParameterComboBoxItem
        {
            // Fields
            private string _Text;
            private int _Value;

            // Properties
            public string Text
            {
                get
                {
                    return this._Text;
                }
            }

            public int Value
            {
                get
                {
                    return this._Value;
                }
            }

            // Constructors
            public ParameterComboBoxItem(string t, int val)
            {
                this._Text = t;
                this._Value = val;
            }

            // Override methods
            public override string ToString()
            {
                // The ComboBox displays each item through ToString, so the label shown is the
                // parameter's text for that value.
                return this._Text;
            }
        }


    }
}
