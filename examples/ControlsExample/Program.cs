/*
 * Builds one form holding one of each control. The image-based controls get solid-colour bitmaps,
 * and a sine data source is registered with the plotter. A 500 ms Windows Forms timer, which ticks
 * on the UI thread, then advances a counter and derives every control's value from it. It rebuilds
 * the sine samples shifted by the counter so the curve moves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using UIControls;
using UserControlLibrary;

namespace ControlsExample
{
    /// <summary>
    /// Hosts one of each control of UserControlLibrary and changes their values from a timer.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Makes a 16x16 bitmap of one colour. Only the Graphics is disposed; the bitmap is
        /// returned and stays in use by the control or image list that receives it.
        /// </summary>
        static Bitmap Solid(Color c)
        {
            var b = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        [STAThread]
        static void Main()
        {
            var form = new Form { Text = "Controls example", ClientSize = new Size(620, 200) };
            var led = new LedIndicator { Location = new Point(10, 10), LEDColor = Color.Lime };
            var images = new ImageList();
            images.Images.Add(Solid(Color.Red));
            images.Images.Add(Solid(Color.Yellow));
            images.Images.Add(Solid(Color.Blue));
            // Three images are added above, and the tick handler sets Value to tick % 3, so it
            // always stays in 0..2.
            var ledEnum = new LedImgEnum { Location = new Point(60, 10), ImageList = images };
            var lamp = new LedImgIndicator { Location = new Point(110, 10), Size = new Size(60, 60), Label = "Lamp",
                OnImage = Solid(Color.Orange), OffImage = Solid(Color.Gray) };
            var knob = new Knob { Location = new Point(220, 10), Size = new Size(120, 120) };
            var curves = new SelectCurvesForm { Location = new Point(10, 140), Size = new Size(200, 40), BorderStyle = BorderStyle.FixedSingle };
            // XD1 = 49 equals the largest x of the 50 samples built in the tick handler, where x
            // runs from 0 to 49.
            var plot = new PlotterGraphPaneEx { Location = new Point(350, 10), Size = new Size(260, 180), XD1 = 49 };
            var sine = new DataSource { Name = "sine", GraphColor = Color.Blue };
            // The range -1.2 to 1.2 leaves a margin around the sine's -1 to 1.
            sine.SetDisplayRangeY(-1.2f, 1.2f);
            plot.Sources.Add(sine);
            form.Controls.AddRange(new Control[] { led, ledEnum, lamp, knob, curves, plot });

            // The tick handler captures tick and increments it on every call.
            int tick = 0;
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                tick++;
                led.Value = !led.Value;
                ledEnum.Value = tick % 3;
                lamp.Value = !lamp.Value;
                // Steps the knob by 10 and wraps at 100. For example, tick 12 gives 120 % 100 =
                // 20.
                knob.Value = (tick * 10) % 100;
                var samples = new cPoint[50];
                // Each sample is y = sin((i + tick) / 5). For example, tick 1 and i 0 give
                // sin(0.2) ≈ 0.199, so each tick shifts the curve by one sample.
                for (int i = 0; i < samples.Length; i++) { samples[i].x = i; samples[i].y = (float)Math.Sin((i + tick) / 5.0); }
                sine.Samples = samples;
                // The plot is repainted explicitly after the new samples are assigned.
                plot.Invalidate();
            };
            timer.Start();
            Application.Run(form);
        }
    }
}
