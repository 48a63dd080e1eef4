/*
 * Drives each non-SPI board class and the 30-pin SPI board over a connection opened by Connected,
 * which removes BOARDSTUB_ABSENT and sets BOARDSTUB_CHIPS before calling ConnectBoard. Each test
 * then initialises its bus interface, writes and reads back, and runs the shared GPIO check. Each
 * ends with an out-of-range length or setting that must throw rather than return an error code,
 * and then disconnects.
 */
using System;
using LordaTia;
using LordaTia.I2C;
using LordaTia.SPI;
using LordaTia.UART;
using Xunit;

namespace Tests
{
    public class OtherBoardsTests
    {
        /// <summary>
        /// Three payload bytes shared by the bus checks; the I2C test expects only its last two
        /// back, the UART test all three.
        /// </summary>
        static readonly byte[] Data = { 0xA5, 0x01, 0x7E };

        /// <summary>
        /// Generic so that callers keep the concrete type, which the SPI test needs for
        /// BELVITORBoardSPI30p-only methods; chips defaults to one.
        /// </summary>
        static T Connected<T>(T board, int chips = 1) where T : BELVITORBoard
        {
            // Setting a variable to null deletes it, so an absent-board setting left by another
            // test cannot leak into this connect.
            Environment.SetEnvironmentVariable("BOARDSTUB_ABSENT", null);
            Environment.SetEnvironmentVariable("BOARDSTUB_CHIPS", chips.ToString());
            Assert.Equal(0, board.ConnectBoard());
            Assert.True(board.Connected);
            return board;
        }

        /// <summary>
        /// Pin 3 is switched to output, then a written 0 and a written 1 must each read back; the
        /// second write and read leave their return codes unchecked.
        /// </summary>
        static void GpioRoundTrip(BELVITORBoard b)
        {
            int v;
            Assert.Equal(0, b.WriteGPIOSettings(3, GPIOMode.OUTPUT));
            Assert.Equal(0, b.WriteGPIO(3, 0));
            Assert.Equal(0, b.ReadGPIO(3, out v));
            Assert.Equal(0, v);
            b.WriteGPIO(3, 1);
            b.ReadGPIO(3, out v);
            Assert.Equal(1, v);
        }

        [Theory]
        [InlineData(typeof(BELVITORBoardI2C))]
        [InlineData(typeof(BELVITORBoardI2C30p))]
        public void I2CBoardWritesAndReadsAtAnAddress(Type type)
        {
            // Activator.CreateInstance needs a public parameterless constructor on every type
            // listed in the InlineData attributes.
            var board = Connected((BELVITORBoard)Activator.CreateInstance(type));
            var i2c = (II2CInterface)board;
            Assert.Equal(0, i2c.InitI2C());
            Assert.Equal(0, i2c.WriteI2CSettings(1, 0x50, 100));
            // Only 2 of the 4 header bytes are passed as the header length, followed by all of
            // Data.
            Assert.Equal(0, i2c.WriteI2C(new byte[] { 0x34, 0x12, 0, 0 }, 2, Data, Data.Length));
            byte[] back;
            Assert.Equal(0, i2c.ReadI2C(new byte[] { 0x35, 0x12, 0, 0 }, 2, out back, 2));
            // The expected reply is Data's last two bytes, not its first two.
            Assert.Equal(new byte[] { 0x01, 0x7E }, back);
            GpioRoundTrip(board);
            // A header length of 5 is longer than the 4-byte array, so the call must throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => i2c.WriteI2C(new byte[4], 5, Data, 1));
            board.DisconnectBoard();
        }

        [Theory]
        [InlineData(typeof(BELVITORBoardUART))]
        [InlineData(typeof(BELVITORBoardUART30p))]
        [InlineData(typeof(BELVITORBoardUART30pTwo))]
        public void UartBoardLoopsBackWhatIsSent(Type type)
        {
            var board = Connected((BELVITORBoard)Activator.CreateInstance(type));
            var uart = (IUARTInterface)board;
            Assert.Equal(0, uart.InitUART());
            Assert.Equal(0, uart.WriteUARTSettings(9600, UARTnbit.EIGHT, UARTParity.NONE, UARTStopBits.ONE, UARTFlowControl.NONE));
            // A header length of 0 means no header bytes precede the payload.
            Assert.Equal(0, uart.WriteUART(new byte[4], 0, Data, Data.Length));
            byte[] back;
            Assert.Equal(0, uart.ReadUART(new byte[4], 0, out back, Data.Length));
            Assert.Equal(Data, back);
            Assert.True(uart.ReadUART(new byte[4], 0, out back, 1) < 0);        // nothing left to read
            GpioRoundTrip(board);
            Assert.Throws<ArgumentOutOfRangeException>(() => uart.WriteUART(new byte[4], 5, Data, 1));
            board.DisconnectBoard();
        }

        [Fact]
        public void Spi30PinBoardTransfersThroughTheChain()
        {
            var spi = Connected(new BELVITORBoardSPI30p(true, true, BRPrescaler.BR_4MHz, 1));
            Assert.Equal(0, spi.InitBoard());
            Assert.Equal(0, spi.WriteSPI(new byte[] { 0x38, 0, 0 }, 3));        // GetParam(CONFIG) of the one chip
            byte[] back;
            Assert.Equal(0, spi.ReadLoopBackData(out back, 3));
            Assert.Equal(new byte[] { 0x00, 0x2E, 0x88 }, back);                  // its answer follows the command byte
            GpioRoundTrip(spi);
            // One of these values is out of range, so the setting must be refused with an
            // exception.
            Assert.Throws<ArgumentOutOfRangeException>(() => spi.WriteGPIOPWMSettings(5, 1000, 101));
            spi.DisconnectBoard();
        }
    }
}
