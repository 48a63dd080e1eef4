/*
 * Draws a chart control in two steps. OnPaint fills a vertical gradient into _buffer, calls
 * DrawPane once for all sources (or once per source in equal strips when stacked), then renders
 * the buffer onto the screen. DrawPane maps data to pixels through the px and py lambdas, built
 * from the first source's ranges or from the control's x window. Only Layout and the mouse wheel
 * repaint by themselves; changes to Sources, colors or ranges show after the caller invalidates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UserControlLibrary
{
    /// <summary>
    /// Plots DataSource curves over a grid: all in one pane (SIMPLE) or one pane per source, one
    /// above the other (STACKED). The x range shown is XD0..XD1 moved by off_X, with a vertical
    /// grid line every grid_distance_x; each source gives its own y range and y grid step.
    /// </summary>
    public class PlotterGraphPaneEx : UserControl
    {
        public enum LayoutMode { SIMPLE, STACKED }

        #region Declarations
        private const int MARGIN_LEFT = 40;
        private const int MARGIN_RIGHT = 8;
        private const int MARGIN_BOTTOM = 16;
        private readonly BackBuffer _buffer = new BackBuffer();
        private LayoutMode _layout = LayoutMode.SIMPLE;
        #endregion

        #region Properties
        /// <summary>
        /// This hides the inherited Layout member. Setting it repaints at once, unlike the
        /// auto-properties below.
        /// </summary>
        public new LayoutMode Layout
        {
            get { return _layout; }
            set { _layout = value; Invalidate(); }
        }

        /// <summary>
        /// Order matters: in a shared pane the first source sets the scale for every curve.
        /// </summary>
        public List<DataSource> Sources { get; } = new List<DataSource>();

        public SmoothingMode smoothing { get; set; } = SmoothingMode.HighSpeed;
        public bool hasBoundingBox { get; set; } = true;
        /// <summary>
        /// When true the vertical grid lines stay on their x values as the view moves with off_X;
        /// when false they stay on the pane, starting at its left edge.
        /// </summary>
        public bool hasMovingGrid { get; set; }
        /// <summary>
        /// When true the mouse wheel moves the view along x by one grid step (off_X).
        /// </summary>
        public bool ScrollableGraph { get; set; }

        public Color LabelColor { get; set; } = Color.Empty;
        public Color GraphBoxColor { get; set; } = Color.Empty;
        public Color GraphColor { get; set; } = Color.Red;
        public Color BackgroundColorTop { get; set; } = Color.White;
        public Color BackgroundColorBottom { get; set; } = Color.White;
        public Color MajorGridColor { get; set; } = Color.DarkGray;
        public Color MinorGridColor { get; set; } = Color.LightGray;
        public Font LegendFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8.25F);

        public float grid_distance_x { get; set; } = 10;
        public float XD0 { get; set; } = 0;
        public float XD1 { get; set; } = 100;
        public float off_X { get; set; } = 0;
        #endregion

        public PlotterGraphPaneEx()
        {
            // ResizeRedraw repaints the whole control on resize, so the panes and grid rescale to
            // the new size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        #region Drawing
        /// <summary>
        /// Left empty so nothing clears the control before OnPaint, which covers every pixel with
        /// the gradient.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // When Init returns false, nothing is drawn at all, not even the background.
            if (!_buffer.Init(e.Graphics, ClientSize.Width, ClientSize.Height)) return;
            Graphics g = _buffer.g;
            g.SmoothingMode = smoothing;
            Rectangle all = new Rectangle(Point.Empty, ClientSize);
            using (var bg = new LinearGradientBrush(all, BackgroundColorTop, BackgroundColorBottom, LinearGradientMode.Vertical))
                g.FillRectangle(bg, all);

            if (_layout == LayoutMode.STACKED && Sources.Count > 0)
            {
                // Integer division leaves spare rows at the bottom with only the background. For
                // example, 301 px and 3 sources give three 100 px strips. With no sources, the
                // else branch draws one pane with an empty array.
                int h = all.Height / Sources.Count;
                for (int i = 0; i < Sources.Count; i++)
                    DrawPane(g, new Rectangle(0, i * h, all.Width, h), new[] { Sources[i] });
            }
            else
                DrawPane(g, all, Sources.ToArray());
            _buffer.Render(e.Graphics);
        }

        /// <summary>
        /// One pane: legend on top, grid, curves, labels; the first source gives the y scale.
        /// </summary>
        private void DrawPane(Graphics g, Rectangle pane, DataSource[] sources)
        {
            // One legend line is reserved per source, and one even with no sources, plus 4 px. For
            // example, a 13 px font with 2 sources reserves 30 px.
            int legendH = LegendFont.Height * Math.Max(1, sources.Length) + 4;
            Rectangle box = Rectangle.FromLTRB(pane.Left + MARGIN_LEFT, pane.Top + legendH,
                pane.Right - MARGIN_RIGHT, pane.Bottom - MARGIN_BOTTOM);
            // A pane too small for the margins is skipped entirely, including its legend and box.
            if (box.Width <= 0 || box.Height <= 0) return;

            DataSource first = sources.Length > 0 ? sources[0] : null;
            // Without a source, x uses the scrolled window, y runs from 0 to 1, and a stepY of 0
            // skips the horizontal grid.
            float x0 = XD0 + off_X, x1 = XD1 + off_X, y0 = 0, y1 = 1, stepY = 0;
            if (first != null)
            {
                // AutoScaleX replaces the window, so off_X and the wheel no longer move this pane.
                if (first.AutoScaleX) { x0 = first.XMin; x1 = first.XMax; }
                y0 = first.AutoScaleY ? first.YMin : first.DY0;
                y1 = first.AutoScaleY ? first.YMax : first.DY1;
                stepY = first.GridDistanceY > 0 ? first.GridDistanceY : Utilities.MostSignificantDigit(y1 - y0);
            }
            // This keeps the px and py divisors positive. For example, YMin = YMax = 5 becomes
            // 5..6.
            if (x1 <= x0) x1 = x0 + 1;
            if (y1 <= y0) y1 = y0 + 1;
            // A linear map puts x0 at box.Left and x1 at box.Right. For example, with Left 40,
            // Width 200 and range 0..100, x = 25 maps to 90. py is flipped so y0 lands on
            // box.Bottom.
            Func<float, float> px = x => box.Left + (x - x0) * box.Width / (x1 - x0);
            Func<float, float> py = y => box.Bottom - (y - y0) * box.Height / (y1 - y0);

            Color labelColor = LabelColor.IsEmpty ? ForeColor : LabelColor;
            using (var major = new Pen(MajorGridColor))
            using (var minor = new Pen(MinorGridColor) { DashStyle = DashStyle.Dot })
            using (var label = new SolidBrush(labelColor))
            using (var font = new Font(Font.FontFamily, 7F))
            {
                float stepX = grid_distance_x > 0 ? grid_distance_x : Utilities.MostSignificantDigit(x1 - x0);
                // With a moving grid, lines start at the first multiple of stepX at or above x0.
                // For example, x0 = 13 and step 10 give 20, 30, and so on. Otherwise they start at
                // x0 (13, 23, …), fixed to the pane.
                float gx = hasMovingGrid ? (float)Math.Ceiling(x0 / stepX) * stepX : x0;
                for (; gx <= x1 && stepX > 0; gx += stepX)
                {
                    g.DrawLine(major, px(gx), box.Top, px(gx), box.Bottom);
                    // The dotted minor line halfway to the next step is dropped when it falls at
                    // or past the right edge.
                    if (px(gx + stepX / 2) < box.Right)
                        g.DrawLine(minor, px(gx + stepX / 2), box.Top, px(gx + stepX / 2), box.Bottom);
                    g.DrawString(gx.ToString("0.##"), font, label, px(gx) - 8, box.Bottom + 2);
                }
                // Horizontal lines always sit on multiples of stepY. For example, y0 = -3 with
                // step 2 starts at -2.
                float gy = (float)Math.Ceiling(y0 / stepY) * stepY;
                for (; gy <= y1 && stepY > 0; gy += stepY)
                {
                    g.DrawLine(major, box.Left, py(gy), box.Right, py(gy));
                    g.DrawString(gy.ToString("0.##"), font, label, pane.Left + 2, py(gy) - 6);
                }
            }

            // Clipping keeps curves that leave the range out of the margins and legend. The old
            // clip is restored before the legend is drawn above the box.
            Region clip = g.Clip;
            g.SetClip(box);
            for (int i = 0; i < sources.Length; i++)
            {
                Color c = sources[i].GraphColor.IsEmpty ? GraphColor : sources[i].GraphColor;
                // Every source here is scaled by the first source's ranges. A source with fewer
                // than two samples draws no line.
                PointF[] pts = Array.ConvertAll(sources[i].Samples, p => new PointF(px(p.x), py(p.y)));
                using (var pen = new Pen(c, 2))
                    if (pts.Length > 1) g.DrawLines(pen, pts);
            }
            g.Clip = clip;
            // Names stack from pane.Top + 2, one font line each, inside the space reserved by
            // legendH.
            for (int i = 0; i < sources.Length; i++)
                using (var brush = new SolidBrush(sources[i].GraphColor.IsEmpty ? GraphColor : sources[i].GraphColor))
                    g.DrawString(sources[i].Name, LegendFont, brush, pane.Left + MARGIN_LEFT, pane.Top + 2 + i * LegendFont.Height);

            // The box is drawn last so it sits over the grid and curve ends.
            if (hasBoundingBox)
                using (var pen = new Pen(GraphBoxColor.IsEmpty ? ForeColor : GraphBoxColor))
                    g.DrawRectangle(pen, box);
        }
        #endregion

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!ScrollableGraph) return;
            // Math.Sign makes every wheel event move exactly one grid step. Scrolling up increases
            // off_X; for example, with a step of 10 the view moves from 0..100 to 10..110.
            off_X += Math.Sign(e.Delta) * grid_distance_x;
            Invalidate();
        }
    }
}
