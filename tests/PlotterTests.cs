/*
 * Checks the plotting control by painting it into a bitmap and finding curve pixels by their
 * colour. Curve builds a straight-line DataSource, Paint renders the pane offscreen, and Row
 * averages the rows of matching pixels in one column. This lets positions be compared without
 * knowing the pane's margins. The layout test paints the same sources twice, once in the default
 * layout and once stacked.
 */
using System.Drawing;
using UserControlLibrary;
using Xunit;

namespace Tests
{
    public class PlotterTests
    {
        /// <summary>A rising line from y0 with the given slope, 100 samples spaced 10 apart, as the BEMF form builds its curves.</summary>
        static DataSource Curve(string name, Color c, float y0, float slope)
        {
            // With x = i * 10 the last of the 100 samples lies at 990, the XMax the test expects.
            var p = new cPoint[100];
            for (int i = 0; i < p.Length; i++) { p[i].x = i * 10; p[i].y = y0 + slope * p[i].x; }
            var ds = new DataSource { Name = name, GraphColor = c, Samples = p };
            // Five units of margin on each side keep the lowest and highest samples inside the
            // plotted range.
            ds.SetDisplayRangeY(-5, ds.YMax + 5);
            ds.SetGridDistanceY(10);
            return ds;
        }

        [Fact]
        public void GridStepIsThePlaceOfTheLeadingDigit()
        {
            // 350 gives 100 because its leading digit 3 sits in the hundreds place.
            Assert.Equal(100f, Utilities.MostSignificantDigit(350));
            Assert.Equal(100f, Utilities.MostSignificantDigit(100));           // an exact power of ten
        }

        static Bitmap Paint(PlotterGraphPaneEx pane)
        {
            var bmp = new Bitmap(pane.Width, pane.Height);
            pane.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        /// <summary>Mean row of the pixels of colour c in column x, or -1.</summary>
        static double Row(Bitmap b, int x, Color c, int top = 0, int bottom = int.MaxValue)
        {
            double sum = 0; int n = 0;
            // bottom is exclusive; the default int.MaxValue scans the whole column below top.
            for (int y = top; y < b.Height && y < bottom; y++)
                if (b.GetPixel(x, y).ToArgb() == c.ToArgb()) { sum += y; n++; }
            // -1 cannot be confused with a real mean, since rows are never negative.
            return n == 0 ? -1 : sum / n;
        }

        [Fact]
        public void CurvesArePaintedWhereTheSamplesLieAndStackedSplitsThePanes()
        {
            var pane = new PlotterGraphPaneEx { Size = new Size(400, 300), XD0 = 0, grid_distance_x = 100 };
            var acc = Curve("acc", Color.Blue, 10, 0.05f);
            pane.XD1 = acc.XMax;
            Assert.Equal(990, acc.XMax);
            Assert.Equal(10 + 0.05f * 990, acc.YMax, 3);
            pane.Sources.Add(acc);
            pane.Sources.Add(Curve("dec", Color.DarkGreen, 30, 0.02f));

            var simple = Paint(pane);
            // Bitmap rows grow downward, so a rising curve lands on smaller rows further right.
            double a = Row(simple, 100, Color.Blue), b = Row(simple, 200, Color.Blue), c = Row(simple, 300, Color.Blue);
            Assert.True(a > b && b > c, "a rising curve goes up the pane");
            // Equal x steps along a straight line give equal row steps; the difference of the two
            // steps may vary by 2 pixels to allow for rounding.
            Assert.InRange((a - b) - (b - c), -2, 2);      // a straight line stays straight
            Assert.True(Row(simple, 300, Color.DarkGreen) > 0);

            pane.Layout = PlotterGraphPaneEx.LayoutMode.STACKED;
            var stacked = Paint(pane);
            // Stacked, the 300-pixel pane splits at row 150: the first source must appear only in
            // the top half and the second only in the bottom half.
            Assert.True(Row(stacked, 200, Color.Blue, 0, 150) > 0);
            Assert.Equal(-1, Row(stacked, 200, Color.Blue, 150));
            Assert.True(Row(stacked, 200, Color.DarkGreen, 150) > 0);
            Assert.Equal(-1, Row(stacked, 200, Color.DarkGreen, 0, 150));
        }
    }
}
