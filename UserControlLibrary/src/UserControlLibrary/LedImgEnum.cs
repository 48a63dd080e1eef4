/*
 * Shows one image from an ImageList, chosen by the integer Value and stretched over the whole
 * client area. Changing Value or ImageList copies the selected image into a private Bitmap, keys
 * out TrasparentColor, repaints and raises that property's event. The Paint handler draws the
 * copy, or nothing while no copy exists. Changing the color re-keys the current copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlLibrary
{
    public class LedImgEnum : UserControl
    {
        /// <summary>
        /// Pixels of this color become transparent in the displayed copy.
        /// </summary>
        private Color tColor = Color.Magenta;
        /// <summary>
        /// Private copy of the selected image; the control disposes it before each replacement.
        /// </summary>
        private Bitmap ledImg;
        private ImageList ledImgList;
        private int ledval;
        private System.ComponentModel.IContainer components = null;

        #region Constructors and support functions

        public LedImgEnum()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LedImgEnum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LedImgEnum";
            this.Size = new System.Drawing.Size(32, 32);
            this.Load += new System.EventHandler(this.LedImgEnum_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LedImgEnum_Paint);
            this.Resize += new System.EventHandler(this.LedImgEnum_Resize);
            this.ResumeLayout(false);
        }

        private void LedImgEnum_Load(object sender, EventArgs e)
        {
            // Makes a resize trigger a full repaint, so the stretched image is redrawn at the new
            // size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        private void LedImgEnum_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            DrawImage(g);
        }

        private void DrawImage(Graphics g)
        {
            if (ledImg == null)
                return;
            Rectangle r = this.ClientRectangle;

            // Drawing into the client rectangle scales the image to fill it, without keeping the
            // aspect ratio.
            g.DrawImage(ledImg, r);
        }

        private void LedImgEnum_Resize(object sender, EventArgs e)
        {
        }

        private void LedPicBox_SizeChanged(object sender, EventArgs e)
        {
        }
        
        #endregion

        #region Public Properties
        public Color TrasparentColor
        {
            get
            {
                return tColor;
            }
            set
            {
                tColor = value;
                OnTrasparentColorChange();
            }
        }
        public ImageList ImageList
        {
            get
            {
                return ledImgList;
            }
            set
            {
                ledImgList = value;
                OnImageListChange();
            }
        }
        public int Value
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
        public event EventHandler ValueChange;
        public event EventHandler OnImageChange;

        private void OnTrasparentColorChange()
        {
            // Keys the new color out of the existing copy; pixels already made transparent for an
            // earlier color stay transparent.
            if (ledImg != null)
                ledImg.MakeTransparent(tColor);
            this.Refresh();
            if (TrasparentColorChange != null)
                TrasparentColorChange(this, EventArgs.Empty);
        }

        private void OnValueChange()
        {
            // With no list, or an empty one, the copy is dropped and the control paints nothing.
            if (ledImgList != null && ledImgList.Images.Empty == false)
            {
                if (ledImg != null) ledImg.Dispose();
                // A new Bitmap is built so that MakeTransparent changes only the copy, never the
                // image held by the list. Value is used directly as the index.
                ledImg = new Bitmap(ledImgList.Images[ledval]);
                ledImg.MakeTransparent(tColor);
            }
            else
            {
                ledImg = null;
            }
            this.Refresh();
            if (ValueChange != null)
                ValueChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Follows the same steps as OnValueChange, but raises OnImageChange.
        /// </summary>
        private void OnImageListChange()
        {
            if (ledImgList != null && ledImgList.Images.Empty == false)
            {
                if (ledImg != null) ledImg.Dispose();
                ledImg = new Bitmap(ledImgList.Images[ledval]);
                ledImg.MakeTransparent(tColor);
            }
            else
            {
                ledImg = null;
            }
            this.Refresh();
            if (OnImageChange != null)
                OnImageChange(this, EventArgs.Empty);
        }

        #endregion
    }
}
