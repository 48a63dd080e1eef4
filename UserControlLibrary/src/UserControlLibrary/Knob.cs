/*
 * Draws a rotary knob: a scale arc with tick marks, a gradient-filled disc, and a red line
 * pointing at the current value. Each resize or padding change recomputes a centered square paint
 * area, and OnPaint shrinks that square twice, once for the scale and once for the knob. Angles
 * are in degrees from Orientation and grow clockwise on screen, because GDI+ y grows downward.
 * Value maps linearly from the minimum to the maximum onto the sweep. Setting SweepAngle,
 * Orientation or Value repaints at once, and setting Value also raises ValueChanged.
 */
using System;
using System.Runtime;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UserControlLibrary
{
    public class Knob : UserControl
    {
        #region Declarations
        /// <summary>
        /// Arc length of the scale in degrees; the setter keeps it within 1..359.
        /// </summary>
        private decimal _sweepangle = 300;
        private decimal _maxval = 100;
        private decimal _inc = 1;
        private decimal _Value = 50;
        /// <summary>
        /// Start angle of the scale in degrees: 0 points right, and 90 points down.
        /// </summary>
        private decimal _orientation;
        private Color _knobcolor;
        private KnobIndicatorType _indtype;
        /// <summary>
        /// Left at 0, so the default range is 0..100 and the default value of 50 sits mid-sweep.
        /// </summary>
        private decimal _minval;
        private Color _scalecolor;
        private bool _tick = true;
        /// <summary>
        /// Spacing in value units between short ticks; _tockscale is the spacing for the long ones.
        /// </summary>
        private decimal _tickscale = 1;
        private bool _tock = true;
        private decimal _tockscale = 10;
        /// <summary>
        /// Square the knob is drawn in, centered inside the padding; setActiveArea sets it.
        /// </summary>
        private Rectangle controlArea;

        /// <summary>
        /// Amount subtracted from and added to each RGB channel of the knob color to get the two
        /// gradient colors.
        /// </summary>
        private const byte DARKMOD = 50;
        private const byte LIGHTMOD = 50;
        private const float _pensize = 1.8f;
        /// <summary>
        /// Dash lengths in pixels, measured outward from the scale circle.
        /// </summary>
        private const int _ticklen = 7;
        private const int _tocklen = 12;

        // Required designer variable.
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor and Destructors

        public Knob()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // InitializeComponent sets Size and Padding before it attaches the handlers, so those
            // changes don't reach Knob_Resize and controlArea must be computed here.
            setActiveArea();
            // Knob and scale colors are captured once, from the BackColor and ForeColor the
            // control has at construction.
            _knobcolor = base.BackColor;
            _scalecolor = base.ForeColor;
            this.ResizeRedraw = true;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        // Required method for Designer support do not
        // modify the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Knob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Knob";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(120, 120);
            this.PaddingChanged += new System.EventHandler(this.Knob_Resize);
            this.Resize += new System.EventHandler(this.Knob_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        #region Class Defination

        #region Properties

        public decimal SweepAngle
        {
            get
            {
                return _sweepangle;
            }
            set
            {

                // Clamps the sweep so the scale never becomes a full circle or vanishes: 400
                // becomes 359, and 0 or -5 becomes 1.
                decimal val = value;
                val = val < 360 ? val : 359;
                val = val > 0 ? val : 1;

                _sweepangle = val;
                this.Refresh();

            }
        }

        public decimal Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                _orientation = value;
                this.Refresh();
            }
        }

        public decimal Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // The value is not clamped, so a value outside min..max puts the indicator beyond
                // the ends of the scale. Refresh runs before the event, so handlers see the
                // control already repainted.
                _Value = value;
                this.Refresh();
                OnValueChanged(this);
            }
        }

        #endregion

        #region Functions

        private void setActiveArea()
        {
            int h = this.Height - this.Padding.Top - this.Padding.Bottom;
            int w = this.Width - this.Padding.Left - this.Padding.Right;
            // The smaller side sets the square. At 200x120 with the 3-pixel padding: h=114, w=194,
            // box=114, and the square lands at (43,3).
            int box = (h > w) ? w : h;
            controlArea = new Rectangle((w - box) / 2 + this.Padding.Left, (h - box) / 2 + this.Padding.Top, box, box);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The 12-pixel inset leaves room for the 12-pixel long dashes outside the scale
            // circle. A 114 square gives a scale box of 90 and a knob box of 80.
            Rectangle totalPaintBox = Rectangle.Inflate(controlArea, -12, -12);
            Rectangle knobBox = Rectangle.Inflate(totalPaintBox, -5, -5);

            Color darkColor = DarkColor(_knobcolor, DARKMOD);
            Color lightColor = LightColor(_knobcolor, LIGHTMOD);

            Pen p = new Pen(_scalecolor, _pensize);
            Pen knobPen = new Pen(darkColor, 1);
            Pen indPen = new Pen(Color.Red, 3);

            // ForwardDiagonal runs from upper-left to lower-right, so the knob is dark at top-left
            // and light at bottom-right.
            LinearGradientBrush knobFill = new LinearGradientBrush(knobBox, darkColor, lightColor, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.Clear(this.BackColor);

            // The scale must be drawn first, because drawScale fills its own circle with BackColor
            // and would cover a knob drawn before it.
            drawScale(g, totalPaintBox, p);
            drawKnob(g, knobBox, knobPen, knobFill);
            drawIndicator(g, knobBox, indPen);

            p.Dispose();
            indPen.Dispose();
            knobPen.Dispose();
            knobFill.Dispose();
        }

        private void drawIndicator(Graphics g, Rectangle knobbox, Pen indPen)
        {
            Point p1 = getIndicatorPoint(knobbox);
            // Draws a line from the knob rim 10 pixels inward, along the value's angle.
            Point p2 = getIndicatorPoint(Rectangle.Inflate(knobbox, -10, -10));
            g.DrawLine(indPen, p1, p2);
        }

        private void drawKnob(Graphics g, Rectangle knobbox, Pen knobPen, LinearGradientBrush knobFill)
        {
            g.FillEllipse(knobFill, knobbox);
            g.DrawEllipse(knobPen, knobbox);
        }

        private void drawScale(Graphics g, Rectangle box, Pen p)
        {
            Point center = new Point(box.Left + box.Width / 2, box.Top + box.Height / 2);
            int radius = box.Width / 2;
            float start = (float)_orientation;
            float end = (float)(_orientation + _sweepangle);
            // Degrees per value unit. With the defaults, 300/(100-0) = 3, so long ticks fall every
            // 30 degrees.
            float degperval = (float)(_sweepangle / (_maxval - _minval));

            if (_tock)
            {
                // The loops start one step in and stop before the full range, so the two end
                // dashes are drawn separately below. Where long and short ticks coincide, the
                // short one is drawn over the long one.
                for (float scale=(float)_tockscale;scale<(float)(_maxval - _minval);scale+=(float)_tockscale)
                    drawDash(g, p, center, radius, degperval * scale + (float)_orientation, _tocklen);
            }

            if (_tick)
            {
                for (float scale=(float)_tickscale;scale<(float)(_maxval - _minval);scale+=(float)_tickscale)
                    drawDash(g, p, center, radius, degperval * scale + (float)_orientation, _ticklen);
            }

            // Fills the scale circle with the background color, so only the parts of the dashes
            // outside the circle stay visible.
            SolidBrush b = new SolidBrush(this.BackColor);
            g.FillEllipse(b, box);
            b.Dispose();

            g.DrawArc(p, box, (float)_orientation, (float)(_sweepangle));
            drawDash(g, p, center, radius, start, _tocklen);
            drawDash(g, p, center, radius, end, _tocklen);
        }

        /// <summary>
        /// Draws a radial segment around center c, from radius d to d+l, at angle a in degrees. For
        /// c=(60,60), d=45, a=0 and l=7, it runs from (105,60) to (112,60); coordinates are
        /// truncated to int.
        /// </summary>
        private void drawDash(Graphics g, Pen p, Point c, int d, float a, int l)
        {
            double cosA = Math.Cos(a * Math.PI / 180);
            double sinA = Math.Sin(a * Math.PI / 180);
            Point s = new System.Drawing.Point(c.X + (int)(cosA * d), c.Y + (int)(sinA * d));
            Point e = new System.Drawing.Point(c.X + (int)(cosA * (d + l)), c.Y + (int)(sinA * (d + l)));
            g.DrawLine(p, s, e);
        }

        private Point getIndicatorPoint(Rectangle box)
        {
            float a = (float)_orientation;
            // With the defaults (orientation 0, value 50, range 0..100, sweep 300), a = 150
            // degrees.
            a += (float)((Value - _minval) / (_maxval - _minval) * _sweepangle);

            int x = box.Left + box.Width / 2;
            int y = box.Top + box.Height / 2;
            // Gives a point on the ellipse inscribed in the box. For an 80 box at (17,17) and 150
            // degrees: the center is (57,57), the offsets are -34 and 20, and the point is
            // (23,77).
            int x_dif = (int)(Math.Cos((a * Math.PI) / 180) * (box.Width) / 2);
            int y_dif = (int)(Math.Sin((a * Math.PI) / 180) * (box.Height) / 2);

            x += x_dif;
            y += y_dif;

            Point p = new Point(x, y);
            return p;
        }

        private void Knob_Resize(object sender, EventArgs e)
        {
            setActiveArea();
        }

        private static Color DarkColor(Color c, byte d)
        {
            // Any channel at or below d becomes 0: R=30 gives 0, and R=200 gives 150. The result
            // is always opaque.
            byte r = 0, g = 0, b = 0;
            if (c.R > d) r = (byte)(c.R - d);
            if (c.G > d) g = (byte)(c.G - d);
            if (c.B > d) b = (byte)(c.B - d);
            Color res = Color.FromArgb(r, g, b);
            return res;
        }

        private static Color LightColor(Color c, byte d)
        {
            // Any channel that would reach 255 stays at 255: 230+50 gives 255, and 100+50 gives
            // 150. The result is opaque.
            byte r = 255, g = 255, b = 255;
            if (c.R + d < 255) r = (byte)(c.R + d);
            if (c.G + d < 255) g = (byte)(c.G + d);
            if (c.B + d < 255) b = (byte)(c.B + d);
            Color res = Color.FromArgb(r, g, b);
            return res;
        }
        #endregion

        #region Events and Delegates Definitions

        public event EventHandler ValueChanged;
        /// <summary>
        /// Virtual, so subclasses can extend it; the Value setter passes the control itself as the
        /// sender.
        /// </summary>
        protected virtual void OnValueChanged(object sender)
        {
            if (ValueChanged != null)
                ValueChanged(sender, EventArgs.Empty);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Kind of pointer the knob draws; it draws a line.
    /// </summary>
    public enum KnobIndicatorType { Line }
}
