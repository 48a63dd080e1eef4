/*
 * Drives the script window of a program connected to one chip. Open clicks the debug button, then
 * waits for the window, for its start button and for the chain to have no pending bytes. Run puts
 * a script in the editor, starts it and waits until the exit status box is filled. RunEndless
 * starts a script that never returns, so that stopping and closing can be tested. Every control is
 * read and written through Invoke, because the tests run outside the window's thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GUI;
using xSpinFamily;
using Xunit;

namespace Tests
{
    public class ScriptWindowTests
    {
        /// <summary>The program connected to one chip, with the script window open and its engine built.</summary>
        static Form Open(Gui g)
        {
            g.Click("debugToolStripButton");
            Form w = Gui.WaitForm(f => f is IPYScriptForm && f.Visible);
            // The wait is long because the start button is enabled only after the engine is built.
            Gui.WaitUntil(() => w.Invoke((Func<bool>)(() => ((ToolStripButton)Gui.Get(w, "startToolStripBtn")).Enabled)).Equals(true), 60000);
            Gui.WaitUntil(() => g.Get<xSpinFamilyChain>("_chain").PendingBytesCount == 0);     // the connect's writes are out
            return w;
        }

        static string Text(Form w, string box) { return (string)w.Invoke((Func<string>)(() => ((TextBox)Gui.Get(w, box)).Text)); }

        static string Run(Gui g, Form w, string script, bool wait = true)
        {
            w.Invoke((Action)(() => ((TextBox)Gui.Get(w, "scriptTxtBox")).Text = script));
            g.Click("startToolStripBtn", w);
            // The exit status box stays empty until the script ends.
            if (wait) Gui.WaitUntil(() => Text(w, "exitStatusTxtBox") != "", 20000);
            return Text(w, "exitStatusTxtBox");
        }

        /// <summary>Opens the script window and starts a script that runs chip 0 and then loops for ever.</summary>
        static Form RunEndless(Gui g)
        {
            Form w = Open(g);
            // wait is false because this script never ends; the half-second sleep lets it start
            // the chip before the test acts.
            Run(g, w, "chain[0].Run(20000, True); chain.Send(); chain.Receive()\nwhile True:\n    pass\n", false);
            System.Threading.Thread.Sleep(500);
            return w;
        }

        [Fact]
        public void ScriptMovesTheChipAndPrintsThePosition()
        {
            using (var g = MainWindowTests.Connected(1))
            {
                Form w = Open(g);
                var chain = g.Get<xSpinFamilyChain>("_chain");
                string status = Run(g, w,
                    "d = chain[0]\n" +
                    "d.ResetPos()\nd.Move(1234, True)\nchain.Send()\nchain.Receive()\n" +
                    "for i in range(5):\n    d.NOP()\n    chain.Send()\n    chain.Receive()\n" +
                    "d.GetParam('ABS_POS')\nchain.Send()\nchain.Receive()\n" +
                    "print('pos', d['ABS_POS'].Value)\n");
                // Script errors appear in the exit status, while printed output goes to the log
                // box.
                Assert.DoesNotContain("Error", status);
                Assert.Contains("pos 1234", Text(w, "logTxtBox"));
                Gui.WaitUntil(() => chain.CommunicationThreadEnabled);          // polling restored
                // The chip's own register must agree with the position the script printed.
                Assert.Equal(1234, StandIn.Read(chain[0], "ABS_POS"));

                // The name error must be reported by name, and the main window must stay up.
                status = Run(g, w, "chain[0].Move(10, True)\nundefined_name\n");    // a script error
                Assert.Contains("undefined_name", status);
                Assert.True(g.Main.Visible);
            }
        }

        [Fact]
        public void StopAbortsAnEndlessScriptAndHaltsTheChips()
        {
            using (var g = MainWindowTests.Connected(1))
            {
                Form w = RunEndless(g);
                var chain = g.Get<xSpinFamilyChain>("_chain");
                g.Click("stopToolStripBtn", w);
                // Stop asks for confirmation in a dialog titled Script execution; answering Yes
                // aborts the script.
                Gui.Answer("Script execution", DialogResult.Yes);
                Gui.WaitUntil(() => Text(w, "exitStatusTxtBox") == "Script execution aborted by user.", 10000);
                int st = StandIn.Read(chain[0], "STATUS");
                Assert.Equal(0x01, st & 0x61);                          // HiZ, stopped
                Assert.Equal(0, StandIn.Read(chain[0], "SPEED"));
            }
        }

        [Fact]
        public void ClosingTheWindowDuringAScriptHaltsTheChipsAndTheProgramGoesOn()
        {
            using (var g = MainWindowTests.Connected(1))
            {
                Form w = RunEndless(g);
                var chain = g.Get<xSpinFamilyChain>("_chain");
                // BeginInvoke runs the close on the window's thread without blocking the test
                // while the window deals with the running script.
                w.BeginInvoke((Action)(() => w.Close()));
                Gui.WaitUntil(() => chain.CommunicationThreadEnabled, 10000);   // the script ended, polling restored
                // Once the script has ended, the main window is visible and its move button is
                // enabled again.
                Assert.True(g.Ui(() => g.Main.Visible && g.Get<Button>("moveBtn").Enabled));
                Assert.Equal(0x01, StandIn.Read(chain[0], "STATUS") & 0x61);       // HiZ, stopped
                Assert.Equal(0, StandIn.Read(chain[0], "SPEED"));
            }
        }

        [Fact]
        public void SavedScriptOpensBackUnchanged()
        {
            // A random six-character name in the temp folder keeps repeated runs from colliding.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").Substring(0, 6) + ".py");
            // CRLF line ends and a non-ASCII character check that saving and reopening preserve
            // both.
            string script = "# test script\r\nprint('héllo')\r\nchain[0].GetParam('MARK')";
            using (var g = MainWindowTests.Connected(1))
            {
                Form w = Open(g);
                w.Invoke((Action)(() => ((TextBox)Gui.Get(w, "scriptTxtBox")).Text = script));
                g.Click("saveasFileMenuItem", w);
                Gui.ChooseFile((FileDialog)Gui.Get(w, "saveScriptFileDialog"), file);
                Gui.WaitUntil(() => File.Exists(file) && w.Text.Contains(Path.GetFileName(file)));
                // The first two bytes must be the UTF-16 little-endian byte order mark.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { File.ReadAllBytes(file)[0], File.ReadAllBytes(file)[1] });   // UTF-16
                // New comes before Open, so the comparison is against text loaded from the file
                // rather than text left in the editor.
                g.Click("newFileMenuItem", w);
                g.Click("openFileMenuItem", w);
                Gui.ChooseFile((FileDialog)Gui.Get(w, "openScriptFileDialog"), file);
                // Joining Lines with | compares the text line by line, whatever the box uses as
                // its line separator.
                Gui.WaitUntil(() => string.Join("|", (string[])w.Invoke((Func<string[]>)(() => ((TextBox)Gui.Get(w, "scriptTxtBox")).Lines)))
                    == script.Replace("\r\n", "|"));
            }
            File.Delete(file);
        }
    }
}
