/*
 * Gives the tests one way to open a chain on a board whose behaviour follows the BOARDSTUB_ABSENT
 * and BOARDSTUB_CHIPS environment variables. The tests check enumeration with several, zero,
 * absent and legacy chips, then version, ADC and the PWM pin. They also cover the polling thread's
 * stop and error events, per-chip register access, moves and runs, and latched flags with the
 * FLAG, BUSY and RESET lines. Environment variables are process-wide, so test parallelization is
 * disabled for the whole assembly. Read subscribes before queuing its request and returns the
 * device's cached value once the matching update arrives.
 */
using System;
using System.Threading;
using LordaTia;
using LordaTia.SPI;
using xSpinFamily;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Opens a chain on the board stand-in as the program does.</summary>
    public static class StandIn
    {
        /// <summary>
        /// With polling false no polling thread is started, for tests that only talk to the board
        /// directly.
        /// </summary>
        public static xSpinFamilyChain Connect(int chips, bool polling = true)
        {
            // ABSENT is cleared and the chip count set before the board is constructed and opened,
            // so a value left by another test cannot change this connection.
            Environment.SetEnvironmentVariable("BOARDSTUB_ABSENT", null);
            Environment.SetEnvironmentVariable("BOARDSTUB_CHIPS", chips.ToString());
            var chain = new xSpinFamilyChain(new BELVITORBoardSPI(true, true, BRPrescaler.BR_4MHz, 0));
            // The open must return 0 and the enumeration must find exactly the requested chip
            // count, or the helper fails the calling test.
            Assert.Equal(0, chain.OpenConnection());
            Assert.Equal(chips, chain.EnumChain(BoardType.IBUUI_BOARD, DeviceType.L6472));
            chain.RESET = true;   // a 1->0->1 pulse on STBY puts the chips back to their reset state
            chain.RESET = false;
            if (polling) chain.StartPolling();
            return chain;
        }

        /// <summary>Queues a read of the register and waits until the answer is in the device.</summary>
        public static int Read(xSpinFamilyDevice dev, string reg, bool getStatus = false)
        {
            var done = new ManualResetEventSlim();
            // Filtering by name matters because updates of other registers, for example from
            // polling, raise the same event.
            DeviceRegisterEventHandler h = (s, e) => { if (e.Register.Name == reg) done.Set(); };
            dev.RegisterUpdated += h;
            // With getStatus the answer comes from GetStatus, whose STATUS read clears latched
            // flags. Otherwise a plain GetParam is queued.
            if (getStatus) dev.GetStatus(); else dev.GetParam(reg);
            // The wait gives up after 3 s and fails with the register's name.
            Assert.True(done.Wait(3000), "no answer for " + reg);
            // The handler is removed, so repeated reads do not accumulate handlers on the device.
            dev.RegisterUpdated -= h;
            return dev[reg].Value;
        }

        /// <summary>Reads STATUS until the chip is no longer busy (BUSY bit 1 is active low).</summary>
        public static int WaitIdle(xSpinFamilyDevice dev)
        {
            int st = 0;
            // st starts at 0, so STATUS is always read at least once. The loop stops once bit 1 is
            // set or after 20 reads, and a still-busy value can be returned.
            for (int i = 0; i < 20 && (st & 2) == 0; i++) st = Read(dev, "STATUS");
            return st;
        }
    }

    public class BoardStandInTests
    {
        [Fact]
        public void ConnectAndEnumerate()
        {
            var chain = StandIn.Connect(3, false);
            Assert.Equal(3, chain.DevCount);
            Assert.True(chain.Initializated);
            chain.CloseConnection();

            // Zero chips still opens and enumerates, returning a count of 0.
            StandIn.Connect(0, false).CloseConnection();

            Environment.SetEnvironmentVariable("BOARDSTUB_ABSENT", "1");
            var absent = new xSpinFamilyChain(new BELVITORBoardSPI(true, true, BRPrescaler.BR_4MHz, 0));
            // With ABSENT set, OpenConnection returns a negative value; the variable is cleared
            // right after.
            Assert.True(absent.OpenConnection() < 0);
            Environment.SetEnvironmentVariable("BOARDSTUB_ABSENT", null);

            // The legacy board is built here, since Connect only creates the other board class, so
            // its chip count is set directly.
            Environment.SetEnvironmentVariable("BOARDSTUB_CHIPS", "1");
            var legacy = new xSpinFamilyChain(new LEGACYBoardSPI(true, true, BRPrescaler.BR_4MHz, 1));
            Assert.Equal(0, legacy.OpenConnection());
            Assert.Equal(1, legacy.EnumChain(BoardType.LEGACY_BOARD, DeviceType.L6472));
            legacy.CloseConnection();
        }

        [Fact]
        public void BoardVersionAdcAndPwmPin()
        {
            var chain = StandIn.Connect(1, false);
            try
            {
                var board = (BELVITORBoardSPI)chain.Board;
                byte[] ver;
                Assert.Equal(0, board.ReadFWVersion(out ver));
                Assert.Equal(new byte[] { 1, 0, 1, 0 }, ver);                // filled by the board
                byte[] adc;
                Assert.Equal(0, board.ReadADCData(0, 30, out adc));           // more than 20 bytes
                Assert.Equal(30, adc.Length);
                // PWM settings made on the chain must appear on board pin 3 and not on pin 2.
                chain.PWMFrequency = 1000;
                chain.PWMDutyCycle = 40;
                Assert.Equal(1000, board[3].PWMFrequency);                     // the PWM pin, not FLAG
                Assert.Equal(40, board[3].PWMDutyCycle);
                Assert.NotEqual(1000, board[2].PWMFrequency);
            }
            finally { chain.CloseConnection(); }
        }

        [Fact]
        public void PollingThreadReportsItsStopAndItsError()
        {
            var chain = StandIn.Connect(1);
            try
            {
                object stopped = null, failed = null;
                chain.CommunicationThreadStopped += (s, e) => stopped = s;
                chain.CommunicationThreadError += (s, e) => failed = s;
                // The stopped event is checked right after StopPolling, so it must be raised
                // before StopPolling returns, with the chain as sender.
                chain.StopPolling();
                Assert.Same(chain, stopped);
                chain.StartPolling();
                ((BELVITORBoardSPI)chain.Board).ClockSpeed = BRPrescaler.BR_2MHz;   // the board needs a new init
                // The NOP forces a send on the board that now needs a new init. That send fails,
                // and the polling thread raises its error event with the chain as sender.
                chain[0].NOP();
                Gui.WaitUntil(() => failed == chain);                              // the failed send ends the thread
            }
            finally { chain.StopPolling(); chain.CloseConnection(); }
        }

        [Fact]
        public void SetParamReachesTheRightChipAndReadsBack()
        {
            var chain = StandIn.Connect(3);
            try
            {
                // Writing the middle chip of three and reading all three shows the value lands in
                // chip 1 only.
                chain[1].SetParam("MARK", 0x12345);
                Assert.Equal(0x12345, StandIn.Read(chain[1], "MARK"));
                Assert.Equal(0, StandIn.Read(chain[0], "MARK"));
                Assert.Equal(0, StandIn.Read(chain[2], "MARK"));
                // An untouched register of chip 2 still reads 0x0F after Connect's reset pulse.
                Assert.Equal(0x0F, StandIn.Read(chain[2], "STEP_MODE"));
            }
            finally { chain.StopPolling(); chain.CloseConnection(); }
        }

        [Fact]
        public void MoveEndsAtTargetAndRunStops()
        {
            var chain = StandIn.Connect(3);
            try
            {
                // The test waits until chip 2 is idle before checking its status bits and final
                // position.
                chain[2].Move(500, true);
                int st = StandIn.WaitIdle(chain[2]);
                Assert.Equal(0x10, st & 0x71);                 // forward, stopped, bridges on
                Assert.Equal(500, StandIn.Read(chain[2], "ABS_POS"));
                Assert.Equal(0, StandIn.Read(chain[0], "ABS_POS"));

                // The speed 200 is converted to register form with the helper's argument 28, and
                // false is passed as the direction.
                chain[0].Run(Victorinox.SpeedToRegister(200, 28), false);
                Assert.Equal(0x60, StandIn.Read(chain[0], "STATUS") & 0x60);   // constant speed
                Assert.NotEqual(0, StandIn.Read(chain[0], "SPEED"));
                chain[0].Stop(true, true);
                st = StandIn.Read(chain[0], "STATUS");
                Assert.Equal(0x01, st & 0x61);                  // stopped, HiZ
                Assert.Equal(0, StandIn.Read(chain[0], "SPEED"));
                // A non-zero ABS_POS after the stop shows chip 0 did turn while running.
                Assert.NotEqual(0, StandIn.Read(chain[0], "ABS_POS"));
            }
            finally { chain.StopPolling(); chain.CloseConnection(); }
        }

        [Fact]
        public void StatusClearsLatchedFlagsAndLinesFollowTheChips()
        {
            var chain = StandIn.Connect(2);
            try
            {
                // The counters record how often each line event fires over the whole test.
                int flags = 0, busy = 0;
                chain.ReadFLAG += (s, e) => flags++;
                chain.ReadBUSY += (s, e) => busy++;
                Assert.False(chain.FLAG);
                chain[0].SetParam("SPEED", 5);                 // read-only: NOTPERF_CMD
                Assert.Equal(0x80, StandIn.Read(chain[0], "STATUS") & 0x80);
                Assert.True(chain.FLAG);
                Assert.Equal(0x80, StandIn.Read(chain[0], "STATUS", true) & 0x80);   // GetStatus clears
                Assert.Equal(0, StandIn.Read(chain[0], "STATUS") & 0x80);
                Assert.False(chain.FLAG);

                chain[1].Move(100, true);
                // The ABS_POS read makes one round trip to chip 1 after the Move before the BUSY
                // line is checked.
                StandIn.Read(chain[1], "ABS_POS");
                Assert.True(chain.BUSY);
                StandIn.WaitIdle(chain[1]);
                Assert.False(chain.BUSY);
                // Exact counts of 3 FLAG and 2 BUSY events pin down the notifications over the
                // steps above, so an extra or missing event fails.
                Assert.Equal(3, flags);
                Assert.Equal(2, busy);

                Assert.False(chain.RESET);
                chain.RESET = true;
                Assert.True(chain.RESET);
                chain.RESET = false;
                // After the RESET pulse the full STATUS of chip 1 must equal the value the test
                // expects.
                Assert.Equal(0x7E03, StandIn.Read(chain[1], "STATUS"));
            }
            finally { chain.StopPolling(); chain.CloseConnection(); }
        }
    }
}
