/*
 * Renders each custom control off screen and checks its pixels: the helpers paint a control
 * through DrawToBitmap or build solid 16x16 images, and each test sets properties, repaints and
 * compares colours at chosen points. Colour checks use margins, such as one channel 100 above the
 * others or 40 brighter, except where a solid source image is shown unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UIControls;
using UserControlLibrary;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        static Bitmap Paint(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        static Bitmap Solid(Color c)
        {
            var b = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        static Color Center(Control c) { return Paint(c).GetPixel(c.Width / 2, c.Height / 2); }

        [Fact]
        public void LedIndicatorLightsInItsColour()
        {
            var led = new LedIndicator { Size = new Size(32, 32), LEDColor = Color.FromArgb(0, 200, 0) };
            // Read before Value is set, so this is the unlit colour that the lit one must beat by
            // more than 40 in green.
            Color off = Center(led);
            led.Value = true;
            Color on = Center(led);
            Assert.True(on.G > on.R + 100 && on.G > on.B + 100, "green when on: " + on);
            Assert.True(on.G > off.G + 40, "brighter on than off");

            // With 64 pixels of left padding in a 96-wide control, x=16 falls inside the padding
            // and x=80 is the middle of the remaining 32-pixel area, so only the right sample may
            // be green.
            var padded = new LedIndicator { Size = new Size(96, 32), Padding = new Padding(64, 0, 0, 0), LEDColor = Color.FromArgb(0, 200, 0), Value = true };
            Color left = Paint(padded).GetPixel(16, 16), right = Paint(padded).GetPixel(80, 16);
            Assert.True(right.G > right.R + 100 && !(left.G > left.R + 100), "drawn right of the left padding: " + left + " " + right);
        }

        [Fact]
        public void PaintingLeavesTheCallersGraphicsUsable()
        {
            foreach (Control c in new Control[] { new LedIndicator { Size = new Size(32, 32) }, new Knob { Size = new Size(120, 120) } })
                using (var bmp = new Bitmap(c.Width, c.Height))
                using (var g = Graphics.FromImage(bmp))
                {
                    // OnPaint is protected, so it is called by reflection with a Graphics the test
                    // owns. Afterwards a one-pixel fill at the origin must land, which fails if
                    // painting leaves a transform or clip in force on g.
                    c.GetType().GetMethod("OnPaint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(c, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, c.Width, c.Height)) });
                    g.FillRectangle(Brushes.Red, 0, 0, 1, 1);                   // the framework paints on after the control
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                }
        }

        [Fact]
        public void LedImgEnumShowsTheImageOfItsValue()
        {
            var list = new ImageList();
            list.Images.Add(Solid(Color.Red));
            list.Images.Add(Solid(Color.Blue));
            var led = new LedImgEnum { Size = new Size(32, 32), ImageList = list };
            // With no Value set the control shows image 0, the red one; Value 1 selects the blue
            // image at index 1.
            Assert.Equal(Color.Red.ToArgb(), Center(led).ToArgb());
            led.Value = 1;
            Assert.Equal(Color.Blue.ToArgb(), Center(led).ToArgb());
        }

        [Fact]
        public void LedImgIndicatorSwitchesItsImageAndRaisesValueChange()
        {
            var led = new LedImgIndicator { Size = new Size(80, 32), OnImage = Solid(Color.Lime), OffImage = Solid(Color.Blue), Label = "Lamp" };
            int changes = 0;
            led.ValueChange += (s, e) => changes++;
            // The picture box is a private field, read by reflection so the shown image can be
            // sampled directly; (8,8) is the middle of the 16x16 solid images.
            var box = (PictureBox)led.GetType().GetField("LedPicBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(led);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)box.Image).GetPixel(8, 8).ToArgb());
            led.Value = true;
            Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)box.Image).GetPixel(8, 8).ToArgb());
            Assert.Equal(1, changes);
        }

        /// <summary>Mean position of the knob's red pointer.</summary>
        static PointF Pointer(Knob k)
        {
            // Averages the coordinates of every strongly red pixel and subtracts the bitmap
            // centre, so the result is the pointer's offset from the knob centre, with y growing
            // downward.
            var b = Paint(k);
            float sx = 0, sy = 0; int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.R > 200 && c.G < 80 && c.B < 80) { sx += x; sy += y; n++; }
                }
            Assert.True(n > 0, "pointer drawn");
            return new PointF(sx / n - b.Width / 2f, sy / n - b.Height / 2f);
        }

        [Fact]
        public void KnobPointerFollowsItsValueOverTheSweep()
        {
            // The white background keeps the red test in Pointer from picking up anything but the
            // pointer.
            var k = new Knob { Size = new Size(120, 120), BackColor = Color.White };
            k.Value = 0;                       // orientation 0: pointing right
            PointF p0 = Pointer(k);
            Assert.True(p0.X > 20 && Math.Abs(p0.Y) < 6, "right: " + p0);
            k.Value = 50;                      // 150 degrees clockwise (screen y down): left and below
            PointF p50 = Pointer(k);
            // Traced: at 150 degrees a pixel at radius r sits near (-0.87r, +0.5r), so both
            // thresholds hold once the pointer's mean radius exceeds about 17 pixels.
            Assert.True(p50.X < -15 && p50.Y > 5, "left, below: " + p50);
        }
    }
}
