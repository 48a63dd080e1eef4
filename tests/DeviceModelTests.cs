/*
 * Checks the chip model classes without hardware: NewDevice wires one device into a chain over a
 * board object, each command call queues bytes, and Queued drains them as a hyphenated hex string.
 * The other tests cover saving and loading register setups, parsing and formatting values in
 * units, and register map consistency. The queue is never sent; tests only read what a command
 * would transmit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using LordaTia.SPI;
using xSpinFamily;
using Xunit;

namespace Tests
{
    public class DeviceModelTests
    {
        static L6472 NewDevice()
        {
            var chain = new xSpinFamilyChain(new BELVITORBoardSPI(true, true, BRPrescaler.BR_4MHz, 0));
            var dev = new L6472(0, "L6472-0");
            chain.Add(dev);
            return dev;
        }

        static string Queued(L6472 dev)
        {
            byte[] b;
            // Asks for all PendingTXBytes at once, so each assertion sees exactly the bytes queued
            // by the preceding command.
            dev.GetTXByte(dev.PendingTXBytes, out b);
            return BitConverter.ToString(b);
        }

        [Fact]
        public void CommandsQueueTheirOpcodesAndArguments()
        {
            var d = NewDevice();
            d.SetParam("ABS_POS", 0x123456 & 0x3FFFFF);
            Assert.Equal("01-12-34-56", Queued(d));
            d.GetParam("ABS_POS");
            Assert.Equal("21-00-00-00", Queued(d));
            d.Move(1000, true);
            // 1000 is 0x3E8, packed into three argument bytes; opcode 0x41 differs from the
            // backward Run's 0x50 in bit 0, the direction.
            Assert.Equal("41-00-03-E8", Queued(d));
            d.GoTo(-1);
            // -1 is stored in 22-bit two's complement as 0x3FFFFF, the same value ABS_POS takes
            // below when parsed from "-1 Step".
            Assert.Equal("60-3F-FF-FF", Queued(d));
            d.Run(Victorinox.SpeedToRegister(1000, 28), false);
            // The argument bytes 01-06-25 are 0x010625 = 67109, the value SpeedToRegister(1000,
            // 28) is asserted to return below.
            Assert.Equal("50-01-06-25", Queued(d));
            d.GetStatus();
            // GetStatus queues its opcode followed by two zero bytes for the reply.
            Assert.Equal("D0-00-00", Queued(d));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Run(xSpinFamilyDevice.MAX_SPEED + 1, true));
        }

        [Fact]
        public void ActStringsOfScriptsMatchTheActFlag()
        {
            var d = NewDevice();
            d.GoUntil(100, "home", "fw");
            Assert.Equal("83-00-00-64", Queued(d));        // ACT 0: ABS_POS reset (HOME)
            d.ReleaseSW("MARK", "bw");
            // ReleaseSW queues only its opcode. Bit 3 carries ACT (clear in 0x83, set in 0x9A) and
            // bit 0 the direction.
            Assert.Equal("9A", Queued(d));                 // ACT 1: ABS_POS copied into MARK
            Assert.Throws<FormatException>(() => d.ReleaseSW("nowhere", "fw"));
        }

        [Fact]
        public void SetupSavedLoadsIntoAnotherDeviceAndBadFileIsRefused()
        {
            var a = NewDevice();
            a["ACC"].Value = 0x123;
            a["MARK"].Value = 0x3FFFFF;
            var ms = new MemoryStream();
            a.SaveDeviceSetup(ms);
            ms.Position = 0;
            var b = NewDevice();
            b.LoadDeviceSetup(ms);
            Assert.Equal(0x123, b["ACC"].Value);
            Assert.Equal(0x3FFFFF, b["MARK"].Value);

            var bad = new MemoryStream(Encoding.UTF8.GetBytes("<root><x>1</x></root>"));
            var e = Assert.Throws<ApplicationException>(() => b.LoadDeviceSetup(bad));
            Assert.Equal("Bad file format", e.Message);
        }

        [Fact]
        public void ValuesFormatAndParseInTheirUnits()
        {
            Assert.Equal(67109, Victorinox.SpeedToRegister(1000, 28));
            var d = NewDevice();
            // The register indexer returns a field that shares the register's storage, so parsing
            // into the field changes the register's Value.
            var pos = d["ABS_POS"]["ABS_POS"];
            Assert.True(pos.Parse("-1 Step"));
            Assert.Equal(0x3FFFFF, d["ABS_POS"].Value);
            Assert.Equal("-1 Step", pos.ToString("U", CultureInfo.InvariantCulture));
            Assert.False(pos.Parse("xyz"));

            var mode = d["STEP_MODE"]["STEP_MODE"];
            mode.Value = 1;
            Assert.True(mode.Parse(mode.ToString(0)));                     // "Full-step" reads back
            Assert.Equal(0, mode.Value);
            Assert.True(mode.Parse("full"));

            // The slope is set to 25, formatted in units and parsed back from that text, which
            // must restore 25 exactly.
            var slope = new L6470(0, "a")["ST_SLP"];
            slope.Value = 25;
            string text = slope["ST_SLP"].ToString("U", CultureInfo.InvariantCulture);
            slope.Value = 0;
            Assert.True(slope["ST_SLP"].Parse(text), text);               // a shown slope reads back
            Assert.Equal(25, slope.Value);

            Assert.Equal("", new xSpinRegister(0x30, 1, 255, 0, "X", "no fields", true, true, true).RegValueStr());
        }

        [Fact]
        public void EveryChipModelHasAConsistentRegisterMap()
        {
            Assert.True(new L6470(0, "a").CheckRegisterListIntegrity());
            Assert.True(new L6472(0, "b").CheckRegisterListIntegrity());
            Assert.True(new L6480(0, "c").CheckRegisterListIntegrity());
            var th = new L6480(0, "c")["STALL_TH"];
            Assert.Equal(th.Value, th["STALL_TH"].Value);                   // the default fits its five-bit field

            // The device is created with a null register list and receives its registers later;
            // AddRegisters must pass the DrivingMode already set on the device to each new
            // register.
            var bare = new xSpinFamilyDevice(0, "bare", null);             // registers come later
            bare.DrivingMode = DrivingMode.CM;
            bare.AddRegisters(new[] { new xSpinRegister(0x30, 1, 255, 0, "X", "x", true, true, true) });
            Assert.Equal(DrivingMode.CM, bare["X"].DrivingMode);
        }
    }
}
