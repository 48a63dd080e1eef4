/*
 * Shows an LED indicator made of a PictureBox and a Label. The boolean Value picks an on image or
 * an off image, and TextAlign picks where the label sits relative to the picture. Each assigned
 * image is copied into a private Bitmap with TrasparentColor keyed out, and the picture box shows
 * the copy that matches Value. ControlLayout recomputes the label size and both positions when the
 * control resizes, when the picture box resizes, or when TextAlign changes. Each property setter
 * that does work raises its own change event afterward.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace UserControlLibrary
{
    public class LedImgIndicator : UserControl
    {
        #region Declarations
        /// <summary>
        /// Key color removed from both image copies.
        /// </summary>
        Color _tColor = Color.Magenta;
        /// <summary>
        /// Images as assigned by the caller; bledonImg and bledoffImg are the keyed copies actually
        /// displayed.
        /// </summary>
        Image _ledonImg, _ledoffImg;
        Bitmap bledonImg, bledoffImg;
        /// <summary>
        /// Starts false, so the off image is the one shown first.
        /// </summary>
        private bool ledval = false;
        /// <summary>
        /// BottomCenter matches no explicit case in ControlLayout, so by default the label goes
        /// below the picture.
        /// </summary>
        private ContentAlignment labelAlign = ContentAlignment.BottomCenter;

        private System.ComponentModel.IContainer components = null;
        private PictureBox LedPicBox;
        private Label LedLabel;
        #endregion

        #region Constructors and support functions

        public LedImgIndicator()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposes only the keyed copies this control made, not the images the caller
            // assigned.
            if (disposing && (bledonImg != null)) bledonImg.Dispose();
            if (disposing && (bledoffImg != null)) bledoffImg.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LedPicBox = new System.Windows.Forms.PictureBox();
            this.LedLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.LedPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LedPicBox
            // 
            this.LedPicBox.Location = new System.Drawing.Point(3, 3);
            this.LedPicBox.Name = "LedPicBox";
            this.LedPicBox.Size = new System.Drawing.Size(32, 32);
            this.LedPicBox.TabIndex = 0;
            this.LedPicBox.TabStop = false;
            this.LedPicBox.SizeChanged += new System.EventHandler(this.LedPicBox_SizeChanged);
            // 
            // LedLabel
            // 
            this.LedLabel.AutoEllipsis = true;
            this.LedLabel.Location = new System.Drawing.Point(3, 38);
            this.LedLabel.Name = "LedLabel";
            this.LedLabel.Size = new System.Drawing.Size(32, 13);
            this.LedLabel.TabIndex = 1;
            this.LedLabel.Text = "text";
            this.LedLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LedIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LedLabel);
            this.Controls.Add(this.LedPicBox);
            this.Name = "LedIndicator";
            this.Size = new System.Drawing.Size(38, 51);
            this.Load += new System.EventHandler(this.LedImgIndicator_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LedImgIndicator_Paint);
            this.Resize += new System.EventHandler(this.LedImgIndicator_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.LedPicBox)).EndInit();
            this.ResumeLayout(false);
        }

        private void LedImgIndicator_Load(object sender, EventArgs e)
        {
            // Makes a resize trigger a full repaint of the control surface.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        private void LedImgIndicator_Paint(object sender, PaintEventArgs e)
        {
        }

        private void LedImgIndicator_Resize(object sender, EventArgs e)
        {
            ControlLayout();
        }

        private void LedPicBox_SizeChanged(object sender, EventArgs e)
        {
            // Changing LEDSize resizes the picture box and lands here, so the label is refitted
            // around the new picture size.
            ControlLayout();
        }

        /// <summary>
        /// Sizes the label to fill all the space the picture leaves, then places both controls for
        /// the chosen alignment. Defaults trace as follows: at 38x51 with no padding and 3-pixel
        /// margins, the label is 32x13 at (3,38) and the picture sits at (3,3), which matches the
        /// designer layout.
        /// </summary>
        private void ControlLayout()
        {
            int checkWidth = this.Width;
            int checkheight = this.Height;
            int labelWidth = LedLabel.Width;
            int labelHeight = LedLabel.Height;
            int matrixWidth = LedPicBox.Width;
            int matrixHeight = LedPicBox.Height;
            int x = 0, y = 0, mx = 0, my = 0;

            // BottomLeft, BottomRight and the default put the label below a picture that is
            // centered at the top. MiddleLeft and MiddleRight put the label beside the picture.
            // TopCenter, MiddleCenter, TopLeft and TopRight put the label above a picture that is
            // centered at the bottom. In every case the label's text is aligned toward the
            // picture.
            switch (labelAlign)
            {
                case ContentAlignment.BottomLeft:
                    LedLabel.TextAlign = ContentAlignment.TopLeft;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right);
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom) -
                        (LedPicBox.Margin.Top + LedPicBox.Margin.Bottom) -
                        matrixHeight;
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = checkheight - labelHeight - this.Padding.Bottom;
                    mx = (checkWidth - matrixWidth) / 2;
                    my = LedPicBox.Margin.Top + this.Padding.Top;
                    break;
                case ContentAlignment.BottomRight:
                    LedLabel.TextAlign = ContentAlignment.TopRight;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right);
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom) -
                        (LedPicBox.Margin.Top + LedPicBox.Margin.Bottom) -
                        matrixHeight;
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = checkheight - labelHeight - this.Padding.Bottom;
                    mx = (checkWidth - matrixWidth) / 2;
                    my = LedPicBox.Margin.Top + this.Padding.Top;
                    break;
                case ContentAlignment.MiddleLeft:
                    // The label takes the left side and the picture sits against the right edge,
                    // so the text is aligned right, next to the picture.
                    LedLabel.TextAlign = ContentAlignment.MiddleRight;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedPicBox.Margin.Left + LedPicBox.Margin.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right) -
                        matrixWidth;
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom);
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = this.Padding.Top;
                    mx = checkWidth - (LedPicBox.Margin.Right + this.Padding.Right) - matrixWidth;
                    my = (checkheight - matrixHeight) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    LedLabel.TextAlign = ContentAlignment.MiddleLeft;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedPicBox.Margin.Left + LedPicBox.Margin.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right) -
                        matrixWidth;
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom);
                    // Uses the labelWidth computed just above, so the label's right edge meets the
                    // right padding and margin.
                    x = checkWidth - (LedLabel.Margin.Right + this.Padding.Right) - labelWidth;
                    y = this.Padding.Top;
                    // The picture sits against the left edge, and the label fills the rest to its
                    // right.
                    mx = LedPicBox.Margin.Left + this.Padding.Left;
                    my = (checkheight - matrixHeight) / 2;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                    LedLabel.TextAlign = ContentAlignment.BottomCenter;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right);
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom) -
                        (LedPicBox.Margin.Top + LedPicBox.Margin.Bottom) -
                        matrixHeight;
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = this.Padding.Top;
                    mx = (checkWidth - matrixWidth) / 2;
                    // The picture's bottom edge sits on the bottom margin and padding, below a
                    // label anchored at the top.
                    my = checkheight -
                        (LedPicBox.Margin.Bottom + this.Padding.Bottom) -
                        matrixHeight;
                    break;
                case ContentAlignment.TopLeft:
                    LedLabel.TextAlign = ContentAlignment.BottomLeft;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right);
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom) -
                        (LedPicBox.Margin.Top + LedPicBox.Margin.Bottom) -
                        matrixHeight;
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = this.Padding.Top;
                    mx = (checkWidth - matrixWidth) / 2;
                    my = checkheight -
                        (LedPicBox.Margin.Bottom + this.Padding.Bottom) -
                        matrixHeight;
                    break;
                case ContentAlignment.TopRight:
                    LedLabel.TextAlign = ContentAlignment.BottomRight;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right);
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom) -
                        (LedPicBox.Margin.Top + LedPicBox.Margin.Bottom) -
                        matrixHeight;
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = this.Padding.Top;
                    mx = (checkWidth - matrixWidth) / 2;
                    my = checkheight -
                        (LedPicBox.Margin.Bottom + this.Padding.Bottom) -
                        matrixHeight;
                    break;
                default:
                    LedLabel.TextAlign = ContentAlignment.TopCenter;
                    labelWidth = checkWidth -
                        (this.Padding.Left + this.Padding.Right) -
                        (LedLabel.Margin.Left + LedLabel.Margin.Right);
                    labelHeight = checkheight -
                        (this.Padding.Top + this.Padding.Bottom) -
                        (LedPicBox.Margin.Top + LedPicBox.Margin.Bottom) -
                        matrixHeight;
                    x = LedLabel.Margin.Left + this.Padding.Left;
                    y = checkheight - labelHeight - this.Padding.Bottom;
                    mx = (checkWidth - matrixWidth) / 2;
                    my = LedPicBox.Margin.Top + this.Padding.Top;
                    break;
            }
            // Negative sizes are possible when the control is smaller than the picture plus
            // padding and margins.
            LedLabel.Width = labelWidth;
            LedLabel.Height = labelHeight;
            LedLabel.Location = new Point(x, y);
            LedPicBox.Location = new Point(mx, my);
        }
        #endregion

        #region Public Properties
        public string Label
        {
            get
            {
                return LedLabel.Text;
            }
            set
            {
                // Sets the text only; the label box is not resized here.
                LedLabel.Text = value;
                OnLabelChange();
            }
        }
        public ContentAlignment TextAlign
        {
            get
            {
                return labelAlign;
            }
            set
            {
                labelAlign = value;
                OnTextAlignChange();
            }
        }
        public Size LEDSize
        {
            get
            {
                return LedPicBox.Size;
            }
            set
            {
                // Resizing the picture box raises its SizeChanged, which reruns ControlLayout.
                LedPicBox.Size = value;
            }
        }
        public PictureBoxSizeMode LEDSizeMode
        {
            get
            {
                return LedPicBox.SizeMode;
            }
            set
            {
                LedPicBox.SizeMode = value;
            }
        }
        public Color TrasparentColor
        {
            get
            {
                return _tColor;
            }
            set
            {
                // The new color is applied to the existing copies now, and to any images assigned
                // later.
                _tColor = value;
                OnTrasparentColorChange();
            }
        }
        public Image OnImage
        {
            get
            {
                return _ledonImg;
            }
            set
            {
                // Assigning null leaves the previous keyed copy in place and on screen.
                _ledonImg = value;
                OnOnImageChange();
            }
        }
        public Image OffImage
        {
            get
            {
                return _ledoffImg;
            }
            set
            {
                _ledoffImg = value;
                OnOffImageChange();
            }
        }
        public bool Value
        {
            get
            {
                return ledval;
            }
            set
            {
                ledval = value;
                OnValueChange();
            }

        }
        #endregion

        #region Events and Delegates managment
        public event EventHandler TrasparentColorChange;
        public event EventHandler LabelChange;
        public event EventHandler TextAlignChange;
        public event EventHandler ValueChange;
        public event EventHandler OnImageChange;
        public event EventHandler OffImageChange;

        private void OnTrasparentColorChange()
        {
            // Re-keys each existing copy in place, without replacing the Bitmap objects.
            if (bledonImg != null)
                bledonImg.MakeTransparent(_tColor);
            if (bledoffImg != null)
                bledoffImg.MakeTransparent(_tColor);

            if (TrasparentColorChange != null)
                TrasparentColorChange(this, EventArgs.Empty);
        }

        private void OnLabelChange()
        {
            if (LabelChange != null)
                LabelChange(this, EventArgs.Empty);
        }

        private void OnTextAlignChange()
        {
            ControlLayout();

            if (TextAlignChange != null)
                TextAlignChange(this, EventArgs.Empty);
        }

        private void OnValueChange()
        {
            // The matching copy may still be null if that image was never set, which leaves the
            // picture box empty.
            if (ledval == true)
            {
                LedPicBox.Image = bledonImg;
            }
            else
            {
                LedPicBox.Image = bledoffImg;
            }

            if (ValueChange != null)
                ValueChange(this, EventArgs.Empty);
        }

        private void OnOnImageChange()
        {
            if (_ledonImg != null)
            {
                if (bledonImg != null) bledonImg.Dispose();
                // Builds a new Bitmap so that keying out the color changes only the copy, not the
                // caller's image.
                bledonImg = new Bitmap(_ledonImg);
                bledonImg.MakeTransparent(_tColor);
                // The picture box is switched only while the on state is showing; otherwise the
                // copy waits until Value becomes true.
                if (ledval == true)
                {
                    LedPicBox.Image = bledonImg;
                }
            }

            if (OnImageChange != null)
                OnImageChange(this, EventArgs.Empty);
        }

        private void OnOffImageChange()
        {
            if (_ledoffImg != null)
            {
                if (bledoffImg != null) bledoffImg.Dispose();
                bledoffImg = new Bitmap(_ledoffImg);
                bledoffImg.MakeTransparent(_tColor);
                // The copy is shown right away only while the LED is off.
                if (ledval == false)
                {
                    LedPicBox.Image = bledoffImg;
                }
            }
            if (OffImageChange != null)
                OffImageChange(this, EventArgs.Empty);
        }


        #endregion
    }
}
