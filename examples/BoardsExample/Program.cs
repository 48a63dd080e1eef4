/*
 * Runs each board class in turn. For every board it connects, initialises the bus, writes the
 * three bytes in Data, reads as many back, drives and reads GPIO 3, and disconnects. The I2C and
 * UART helpers receive one object twice: once as the board for connect, GPIO and disconnect, and
 * once as its bus interface. The SPI board is handled inline because it uses InitBoard and a
 * loop-back read instead of a bus interface.
 */
using System;
using LordaTia;
using LordaTia.I2C;
using LordaTia.SPI;
using LordaTia.UART;

namespace BoardsExample
{
    /// <summary>
    /// Connects each of the library's I2C, UART and 30-pin SPI boards, writes and reads a few bytes
    /// and a GPIO, and prints what came back.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Data is the payload for every transfer, and its Length also sizes every read-back.
        /// Changing it changes the write and the read of all boards together.
        /// </summary>
        static readonly byte[] Data = { 0x12, 0x34, 0x56 };

        /// <summary>
        /// Pin 3 is set to output before it is written, then read back into v. The value read is
        /// only printed and is never compared with the 0 written.
        /// </summary>
        static void Gpio(BELVITORBoard b)
        {
            int v;
            b.WriteGPIOSettings(3, GPIOMode.OUTPUT);
            b.WriteGPIO(3, 0);
            b.ReadGPIO(3, out v);
            Console.WriteLine("  GPIO 3 written 0, read {0}", v);
        }

        static void I2C(string name, BELVITORBoard board, II2CInterface i2c)
        {
            byte[] back;
            // C# evaluates arguments left to right, so ConnectBoard runs before InitI2C, and both
            // results are printed as returned.
            Console.WriteLine("{0}: connect {1}, init {2}", name, board.ConnectBoard(), i2c.InitI2C());
            i2c.WriteI2CSettings(1, 0x50, 100);
            // Write and read use the same four-byte buffer starting with 0x10 and the same
            // argument 1, so the read targets the place just written, which is what the printed
            // "at 0x10" describes.
            i2c.WriteI2C(new byte[] { 0x10, 0, 0, 0 }, 1, Data, Data.Length);
            i2c.ReadI2C(new byte[] { 0x10, 0, 0, 0 }, 1, out back, Data.Length);
            Console.WriteLine("  wrote {0} at 0x10, read {1}", BitConverter.ToString(Data), BitConverter.ToString(back));
            Gpio(board);
            // Disconnect comes last, so the GPIO calls above still run on a connected board.
            board.DisconnectBoard();
        }

        static void Uart(string name, BELVITORBoard board, IUARTInterface uart)
        {
            byte[] back;
            Console.WriteLine("{0}: connect {1}, init {2}", name, board.ConnectBoard(), uart.InitUART());
            // Serial settings are 115200 baud, eight data bits, no parity, one stop bit and no
            // flow control, set before any transfer.
            uart.WriteUARTSettings(115200, UARTnbit.EIGHT, UARTParity.NONE, UARTStopBits.ONE, UARTFlowControl.NONE);
            uart.WriteUART(new byte[4], 0, Data, Data.Length);
            uart.ReadUART(new byte[4], 0, out back, Data.Length);
            Console.WriteLine("  sent {0}, received {1}", BitConverter.ToString(Data), BitConverter.ToString(back));
            Gpio(board);
            board.DisconnectBoard();
        }

        static void Main()
        {
            var i2c = new BELVITORBoardI2C();
            // The board class implements both roles, so one instance is passed as board and as
            // interface.
            I2C("I2C board", i2c, i2c);
            var i2c30 = new BELVITORBoardI2C30p();
            I2C("I2C 30-pin board", i2c30, i2c30);
            var uart = new BELVITORBoardUART();
            Uart("UART board", uart, uart);
            var uart30 = new BELVITORBoardUART30p();
            Uart("UART 30-pin board", uart30, uart30);
            var uart30two = new BELVITORBoardUART30pTwo();
            Uart("UART 30-pin board (two)", uart30two, uart30two);

            // SPI 30-pin: one device, a three-byte transfer; with no chip on the chain (the
            // stand-in's BOARDSTUB_CHIPS=0) MISO is a wire from MOSI, so the bytes come back.
            var spi = new BELVITORBoardSPI30p(true, true, BRPrescaler.BR_4MHz, 1);
            byte[] back;
            Console.WriteLine("SPI 30-pin board: connect {0}, init {1}", spi.ConnectBoard(), spi.InitBoard());
            spi.WriteSPI(Data, Data.Length);
            // Collects Data.Length bytes returned by the transfer just written, so it follows
            // WriteSPI.
            spi.ReadLoopBackData(out back, Data.Length);
            Console.WriteLine("  sent {0}, received {1}", BitConverter.ToString(Data), BitConverter.ToString(back));
            // The SPI board is also a BELVITORBoard, so the same GPIO routine applies to it.
            Gpio(spi);
            spi.DisconnectBoard();
        }
    }
}
