/*
 * Drives the installer's Commit step the way a setup run would, pointing it at temporary driver
 * folders through the SETUPAPI_DRIVER_STORE environment variable. Commit runs on its own STA
 * thread while the test thread answers any error box. A failed driver copy therefore shows a
 * message instead of throwing, and the thread must end within ten seconds with no exception.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using InstTools;
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        /// <summary>Runs Commit as an installer does, with the parameters of its command line (Mono's InstallContext keeps a leading '/' in the key, so they are given without it).</summary>
        static void Commit(string dir, params string[] drivers)
        {
            // Each driver becomes a numbered parameter after DriverPath; for "a.inf", "b.inf" the
            // arguments are DriverPath=dir, Driver1=a.inf, Driver2=b.inf.
            var args = new string[drivers.Length + 1];
            args[0] = "DriverPath=" + dir;
            for (int i = 0; i < drivers.Length; i++) args[i + 1] = string.Format("Driver{0}={1}", i + 1, drivers[i]);
            Exception error = null;
            var t = new Thread(() =>
            {
                try
                {
                    var installer = new DeviceInstaller { Context = new InstallContext(null, args) };
                    installer.Commit(new Hashtable());
                }
                catch (Exception e) { error = e; }
            });
            // Commit shows message boxes, so it runs on an STA thread while this thread stays free
            // to answer them.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // An error box appears only when a named driver is absent; the helper expects it to
            // name missing.inf, the only absent file the tests use.
            if (Array.Exists(drivers, d => !File.Exists(Path.Combine(dir, d))))
                Assert.Contains("missing.inf", Gui.Answer("Error", DialogResult.OK));
            Assert.True(t.Join(10000));
            Assert.Null(error);
        }

        [Fact]
        public void CommitCopiesEachDriverIntoTheStoreAndStopsAtTheFirstFailure()
        {
            string root = Path.Combine(Path.GetTempPath(), "dspin-inst-" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "drivers"), store = Path.Combine(root, "store");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "a.inf"), "[Version]\nClass=USB\n");
            File.WriteAllText(Path.Combine(src, "b.inf"), "[Version]\nClass=Ports\n");
            File.WriteAllText(Path.Combine(src, "c.inf"), "[Version]\nClass=Ports\n");
            Environment.SetEnvironmentVariable("SETUPAPI_DRIVER_STORE", store);

            Commit(src, "a.inf", "b.inf");
            Assert.Equal("[Version]\nClass=Ports\n", File.ReadAllText(Path.Combine(store, "b.inf")));
            Assert.True(File.Exists(Path.Combine(store, "a.inf")));

            // missing.inf comes first, so copying stops before c.inf is reached.
            Commit(src, "missing.inf", "c.inf");
            Assert.False(File.Exists(Path.Combine(store, "c.inf")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void NoticeIsOnTheScreenWhileTheDriversAreCopied()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dspin-inst-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string pipe = Path.Combine(dir, "slow.inf");
            // A named pipe blocks its reader until a writer opens it, so the driver copy hangs on
            // slow.inf until the test writes to it.
            System.Diagnostics.Process.Start("mkfifo", pipe).WaitForExit();   // the copy waits until the test writes it
            Environment.SetEnvironmentVariable("SETUPAPI_DRIVER_STORE", Path.Combine(dir, "store"));
            var commit = System.Threading.Tasks.Task.Run(() => Commit(dir, "slow.inf"));
            var open = System.Threading.Tasks.Task.Run(() => new FileStream(pipe, FileMode.Open, FileAccess.Write));
            // Opening the pipe for writing completes only once the copy has opened it for reading,
            // which proves the copy is under way.
            Assert.True(open.Wait(10000), "the copy did not start");
            Form notice = Gui.WaitForm(f => f is infoMessage && f.Visible);
            Rectangle r = notice.Controls[0].RectangleToScreen(notice.Controls[0].ClientRectangle);
            var colours = new System.Collections.Generic.HashSet<int>();
            using (var shot = new Bitmap(r.Width, r.Height))
            {
                using (var gr = Graphics.FromImage(shot)) gr.CopyFromScreen(r.Location, Point.Empty, r.Size);
                // The notice's first control is captured from the screen while the copy is still
                // blocked; more than one distinct colour means it was drawn.
                for (int x = 0; x < r.Width; x++) for (int y = 0; y < r.Height; y++) colours.Add(shot.GetPixel(x, y).ToArgb());
            }
            // Writing one byte and closing the writer ends the pipe's data, which lets the blocked
            // copy finish so commit can be awaited.
            using (var w = open.Result) w.WriteByte((byte)'x');
            commit.Wait();
            Assert.True(colours.Count > 1, "the notice is blank");                     // its background and its text
            Directory.Delete(dir, true);
        }
    }
}
