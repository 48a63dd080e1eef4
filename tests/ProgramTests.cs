/*
 * Starts the GUI through the Gui helper and checks the window and chain built from saved settings.
 * It then exercises DevicePolling and the scripting Engine against a chain from StandIn.Connect.
 * Settings a test changes are put back at its end, so later tests start from the same state. The
 * chain-based tests close the connection in finally, so a failed assertion does not leave it open.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GUI;
using LordaTia.SPI;
using xSpinFamily;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartShowsBoardSelectionThenTheMainWindowWithSavedSettings()
        {
            // Saved before start, so the main window's status auto-refresh box should come up
            // checked.
            Gui.Set("PollingSTATUS", true);
            using (var g = Gui.Start(1, 1, "ibuuiPic_Click"))
            {
                Assert.Equal("dSPIN Evaluation Software - L6472 version", g.Main.Text);
                Assert.Equal(0, Gui.Setting("BoardType"));
                Assert.IsType<BELVITORBoardSPI>(g.Get<xSpinFamilyChain>("_chain").Board);
                Assert.True(g.Ui(() => g.Get<CheckBox>("statusAutoRefreshChk").Checked));
                // Before any connect, device selection is disabled while the connect button is
                // enabled.
                Assert.False(g.Ui(() => g.Get<RadioButton>("Dev0").Enabled));
                Assert.True(g.Ui(() => g.Get<ToolStripButton>("connectToolStripButton").Enabled));
            }
            // Reset so that windows started by other tests come up without status polling.
            Gui.Set("PollingSTATUS", false);
        }

        [Fact]
        public void WithoutTheSelectionDialogTheSavedBoardTypeBuildsTheChain()
        {
            // The two starts differ only in Start's second argument, yet they must produce
            // different board classes.
            using (var g = Gui.Start(1, 0))
                Assert.IsType<BELVITORBoardSPI>(g.Get<xSpinFamilyChain>("_chain").Board);
            using (var g = Gui.Start(1, 1))
                Assert.IsType<LEGACYBoardSPI>(g.Get<xSpinFamilyChain>("_chain").Board);
        }

        [Fact]
        public void DevicePollingQueuesTheEnabledReadsAndReadsTheLines()
        {
            var chain = StandIn.Connect(2);
            try
            {
                int status = 0, abspos = 0, speed = 0, other = 0, flag = 0, busy = 0;
                // Only chip 1 is polled, so its handler counts reads per register while chip 0's
                // handler must never fire.
                chain[1].RegisterUpdated += (s, e) =>
                {
                    if (e.Register.Name == "STATUS") status++;
                    else if (e.Register.Name == "ABS_POS") abspos++;
                    else if (e.Register.Name == "SPEED") speed++;
                };
                chain[0].RegisterUpdated += (s, e) => other++;
                chain.ReadFLAG += (s, e) => flag++;
                chain.ReadBUSY += (s, e) => busy++;
                // The counts below show which reads the flags enable: STATUS, ABS_POS and FLAG are
                // expected, while SPEED and BUSY are not.
                var p = new DevicePolling(chain, 1, 30, true, false, true, true, false);
                Assert.True(p.isPollingNeeded);
                // StartPolling and StopPolling are each called twice; repeated calls must neither
                // start a second loop nor fail.
                p.StartPolling();
                p.StartPolling();
                Gui.WaitUntil(() => status >= 2 && abspos >= 2 && flag >= 2);
                p.StopPolling();
                p.StopPolling();
                // The first pause lets a read already in flight finish; after that, the counts
                // must not move during the next 200 ms.
                Thread.Sleep(100);
                int s0 = status, f0 = flag;
                Thread.Sleep(200);
                Assert.Equal(s0, status);
                Assert.Equal(f0, flag);
                Assert.Equal(0, speed + other + busy);

                // With every enabled read turned off, isPollingNeeded reports false.
                p.STATUSpolling = p.ABS_POSpolling = p.FLAGpolling = false;
                Assert.False(p.isPollingNeeded);
            }
            finally { chain.StopPolling(); chain.CloseConnection(); }
        }

        [Fact]
        public void EngineRunsAScriptOnTheChainAndReturnsErrorsAsText()
        {
            var chain = StandIn.Connect(1, false);
            try
            {
                // SetParam only queues the write; Send and Receive carry it to the chip, so the
                // script's GetParam reads 321 back.
                chain[0].SetParam("MARK", 321);
                chain.Send(); chain.Receive();
                var log = new TextBox();
                var engine = new GUI.ScriptingEnvironment.Engine(log, chain);
                engine.Code = "d = chain[0]; d.GetParam('MARK'); chain.Send(); chain.Receive()\nprint(d['MARK'].Value)";
                string result = engine.Evaluate();
                Assert.Contains("321", log.Text);
                Assert.DoesNotContain("Error", result);

                engine.Code = "chain[0].NoSuchCommand()";
                // An unknown method comes back as error text naming it, not as an exception.
                Assert.Contains("NoSuchCommand", engine.Evaluate());
            }
            finally { chain.CloseConnection(); }
        }
    }
}
