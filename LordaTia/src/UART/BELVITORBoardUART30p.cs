/*
 * Drives a board through the SCI_30pinSDK.dll native library using the same calling scheme as the
 * SCI_SDK board. Each hardware method makes one SCI2_ call and negates the unsigned status, so
 * success returns 0 and a nonzero code up to int.MaxValue returns negative. Connect, disconnect
 * and reset also store that result in _lastError and raise the base events that update Connected
 * and Initialized. This board defaults to 20 GPIOs and tags itself UART_30. Its GPIO mode bytes,
 * PWM packet and address copy differ from the SCI_SDK board, so changes to one class do not carry
 * over unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace LordaTia.UART
{
    public class BELVITORBoardUART30p : BELVITORBoard, IUARTInterface
    {
        #region SDK FUNCTIONS  

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_Connect();

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_Disconnect();

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_Reset();

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_ConnectivityTest(byte[] bFirmwareVersion, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_InitSCICommunication();

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_ReadSCIStatus(byte[] bCommand, byte[] bRegisterData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_WriteSCISettings(byte[] bSettingData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_WriteGPIOSetting(byte[] bGPIOSettingData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_WriteSCIPWMSetting(byte bGPIONumber, byte[] bCommand, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_WriteSCIGPIO(byte bGPIONumber, byte[] bGPIOData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_ReadSCIGPIO(byte bGPIONumber, byte[] bGPIOData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_WriteRegisterAddress(byte[] bCommand, byte[] bRegisterData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_ReadRegisterAddress(byte[] bCommand, byte[] bRegisterData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_30pinSDK.dll")]
        public static extern UInt32 SCI2_ReadInterrupt(byte bGPIONumber, byte[] bGPIOData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        #endregion

        /// <summary>
        /// Only the getter is overridden, and it returns the base value; the inherited setter still
        /// applies.
        /// </summary>
        public override CommInterface CommunicationInterface
        {
            get
            {
                return base.CommunicationInterface;
            }
        }

        /// <summary>
        /// Creates pins numbered 1 to nGPIO, each in INPUT mode, so _gpiolist[i] holds pin i + 1.
        /// With nGPIO 0 every indexer lookup throws, and a negative nGPIO makes the allocation
        /// throw.
        /// </summary>
        public BELVITORBoardUART30p(int ID, int nGPIO) : base(ID)
        {
            _interface = CommInterface.UART_30;
            _gpiolist = new GPIO[nGPIO];
            for (int i = 0; i < nGPIO; i++)
            {
                _gpiolist[i] = new GPIO(this, i + 1, GPIOMode.INPUT);
            }
        }

        /// <summary>
        /// Default board: ID 0 with twenty GPIOs.
        /// </summary>
        public BELVITORBoardUART30p()
            : this(0, 20)
        {

        }

        /// <summary>
        /// _lastError is set before either event; a zero status raises BoardConnection and returns
        /// 0, while a nonzero status raises BoardConnectionFail and returns the negative code.
        /// </summary>
        public override int ConnectBoard()
        {
            int result = -(int)BELVITORBoardUART30p.SCI2_Connect();
            _lastError = result;
            if (result < 0)
            {
                onBoardConnectionFail();
                return result;
            }
            else
            {
                onBoardConnection();
            }
            return result;

        }

        /// <summary>
        /// On success both flags are cleared; on failure they keep their values and
        /// BoardDisconnectionFail carries the code.
        /// </summary>
        public override int DisconnectBoard()
        {
            int result = -(int)BELVITORBoardUART30p.SCI2_Disconnect();
            _lastError = result;
            if (result < 0)
            {
                onBoardDisconnectionFail();
                return result;
            }
            else
            {
                onBoardDisconnection();
            }
            return result;

        }

        /// <summary>
        /// Success clears Initialized but keeps Connected; failure changes neither flag and raises
        /// BoardResetFail.
        /// </summary>
        public override int ResetBoard()
        {
            int result = -(int)BELVITORBoardUART30p.SCI2_Reset();
            _lastError = result;
            if (result < 0)
            {
                onBoardResetFail();
                return result;
            }
            else
            {
                onBoardReset();
            }
            return result;

        }

        public override int ReadFWVersion(out byte[] fwver)
        {
            fwver = null;
            return 0;
        }

        public override int InitBoard()
        {
            return this._ID;
        }

        /// <summary>
        /// Sends the pin as a byte plus three mode bytes. Here OUTPUT is 1,1,0 and OPEN_DRAIN is
        /// 1,0,0. PWM has no case, so it falls to default and is sent as 0,0,0, the same as INPUT
        /// or any other unlisted mode.
        /// </summary>
        public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
        {
            byte[] bgpiosetting = new byte[4];
            bgpiosetting[0] = (byte)GPIO;
            switch (mode)
            {
                case GPIOMode.INPUT:
                    {
                        bgpiosetting[1] = 0x00;
                        bgpiosetting[2] = 0x00;
                        bgpiosetting[3] = 0x00;
                        break;
                    }
                case GPIOMode.INPUT_PULLUPPED:
                    {
                        bgpiosetting[1] = 0x00;
                        bgpiosetting[2] = 0x00;
                        bgpiosetting[3] = 0x01;
                        break;
                    }
                case GPIOMode.OUTPUT:
                    {
                        bgpiosetting[1] = 0x01;
                        bgpiosetting[2] = 0x01;
                        bgpiosetting[3] = 0x00;
                        break;
                    }
                case GPIOMode.INTERRUPT_FALLINGEDGE:
                    {
                        bgpiosetting[1] = 0x00;
                        bgpiosetting[2] = 0x01;
                        bgpiosetting[3] = 0x00;
                        break;
                    }
                case GPIOMode.INTERRUPT_RISINGEDGE:
                    {
                        bgpiosetting[1] = 0x00;
                        bgpiosetting[2] = 0x01;
                        bgpiosetting[3] = 0x01;
                        break;
                    }
                case GPIOMode.OPEN_DRAIN:
                    {
                        bgpiosetting[1] = 0x01;
                        bgpiosetting[2] = 0x00;
                        bgpiosetting[3] = 0x00;
                        break;
                    }
                default:
                    {
                        bgpiosetting[1] = 0x00;
                        bgpiosetting[2] = 0x00;
                        bgpiosetting[3] = 0x00;
                        break;
                    }
            }
            return -(int)SCI2_WriteGPIOSetting(bgpiosetting, 0, 0);
        }

        /// <summary>
        /// Sends four bytes, frequency then duty cycle, each two-byte pair in reverse of
        /// toByteArray's returned order. The pin number travels only as the separate byte argument,
        /// not inside the array.
        /// </summary>
        public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
        {
            byte[] pfreq = myByteConverter.toByteArray(freq, 2);
            byte[] pdutyc = myByteConverter.toByteArray(dutycycle, 2);
            byte[] parameters = new byte[4] {  pfreq[1], pfreq[0], pdutyc[1], pdutyc[0] };
            return -(int)SCI2_WriteSCIPWMSetting((byte)GPIO, parameters, 0, 0);
        }

        /// <summary>
        /// Positive values send 1, while zero and negatives send 0; for example, 2 sends 1 and -1
        /// sends 0.
        /// </summary>
        public override int WriteGPIO(int GPIO, int value)
        {
            byte[] data = new byte[1];
            data[0] = (byte)((value > 0) ? 0x01 : 0x00);
            return -(int)SCI2_WriteSCIGPIO((byte)GPIO, data, 0x01, 0x00);
        }

        /// <summary>
        /// value is the raw byte left in a buffer that starts at 0, so it can be any value from 0
        /// to 255.
        /// </summary>
        public override int ReadGPIO(int GPIO, out int value)
        {
            byte[] data = new byte[1];
            int result = -(int)SCI2_ReadSCIGPIO((byte)GPIO, data, 0x01, 0x00);
            value = data[0];
            return result;
        }

        /// <summary>
        /// Any nonzero returned byte counts as a pending interrupt.
        /// </summary>
        public override int ReadGPIOInterrupt(int GPIO, out bool interrupt)
        {
            byte[] data = new byte[1];
            int result = -(int)SCI2_ReadInterrupt((byte)GPIO, data, 0x01, 00);
            interrupt = data[0] > 0;
            return result;
        }

        public override int WriteADCSettings(ADCNbit nbit, ADCSamplingTime st)
        {
            return 0;
        }

        public override int ReadADCData(int channel, int nbyte, out byte[] data)
        {
            data = null;
            return 0;
        }

        /// <summary>
        /// Returns the negated SCI2 status without updating _lastError or raising events.
        /// </summary>
        public int InitUART()
        {
            return -(int)SCI2_InitSCICommunication();
        }

        /// <summary>
        /// Seven bytes: the three BaudRate bytes from toByteArray in reverse of their returned
        /// order, then databits, parity, stopbits and flowcontrol as single bytes.
        /// </summary>
        public int WriteUARTSettings(int BaudRate, UARTnbit databits, UARTParity parity, UARTStopBits stopbits, UARTFlowControl flowcontrol)
        {
            byte[] baudarray = new byte[7];
            byte[] baudrate = myByteConverter.toByteArray(BaudRate, 3);
            baudarray[0] = baudrate[2];
            baudarray[1] = baudrate[1];
            baudarray[2] = baudrate[0];
            baudarray[3] = (byte)databits;
            baudarray[4] = (byte)parity;
            baudarray[5] = (byte)stopbits;
            baudarray[6] = (byte)flowcontrol;

            return -(int)SCI2_WriteSCISettings(baudarray, 0, 0);
        }

        /// <summary>
        /// The one-byte command buffer ic is sent fresh, and status receives the data byte
        /// regardless of the result code.
        /// </summary>
        public int ReadUARTStatus(out byte status)
        {
            int result;
            byte[] data = new byte[1];
            byte[] ic = new byte[1];

            result = -(int)SCI2_ReadSCIStatus(ic, data, 1, 0);
            status = data[0];
            return result;

        }

        /// <summary>
        /// Counts address bytes by shifting right 8 bits until the value is gone. For example, 0xAB
        /// gives 1 and 0xABCDEF gives 3; 0 or a negative Addr gives 0 and sends no address.
        /// </summary>
        public int WriteUART(int Addr, byte[] bData, int nByteData)
        {
            int numAddress = 0;
            int tempAddr = Addr;
            while (tempAddr > 0)
            {
                tempAddr >>= 8;
                numAddress++;
            }
            return WriteUART(Addr, numAddress, bData, nByteData);
        }

        public int WriteUART(int Addr, int nByteAddr, byte[] bData)
        {
            return WriteUART(Addr, nByteAddr, bData, bData.Length);
        }

        /// <summary>
        /// Sends data with address 0 and width 0, so no address bytes are counted.
        /// </summary>
        public int WriteUART(byte[] bData, int nByteData)
        {
            return WriteUART(0, 0, bData, nByteData);
        }

        public int WriteUART(byte[] bData)
        {
            return WriteUART(0, 0, bData, bData.Length);
        }

        /// <summary>
        /// Hands the converted Addr bytes on; the byte-array overload packs four of them and sends
        /// nByteAddr as the width.
        /// </summary>
        public int WriteUART(int Addr, int nByteAddr, byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return WriteUART(bAddr, nByteAddr, bData, nByteData);
        }

        /// <summary>
        /// Rejects null arrays, an nByteData outside 0 to bData.Length and an nByteAddr outside 0
        /// to 4 before any bytes are packed. The header is nByteAddr followed by the bAddr bytes in
        /// reverse order.
        /// </summary>
        public int WriteUART(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData)
        {
            if (bAddr == null)
            {
                throw new ArgumentNullException("bAddr");
            }

            if (bData == null)
            {
                throw new ArgumentNullException("bData");
            }
            if (nByteData < 0 | nByteData > bData.Length)
            {
                throw new ArgumentOutOfRangeException("nByteData");
            }
            if (nByteAddr < 0 | nByteAddr > 4)
            {
                throw new ArgumentOutOfRangeException("nByteAddr");
            }

            byte[] uartParams = new byte[5];
            byte[] paddr, pData;
            paddr = new byte[4];
            // CopyTo throws ArgumentException when bAddr has more than four elements, and the
            // indexing below needs at least four, so bAddr must have exactly four elements.
            bAddr.CopyTo(paddr, 0);

            uartParams[0] = (byte)nByteAddr;
            uartParams[1] = bAddr[3]; //LSB
            uartParams[2] = bAddr[2];
            uartParams[3] = bAddr[1];
            uartParams[4] = bAddr[0]; //MSB

            pData = new byte[nByteData];
            Buffer.BlockCopy(bData, 0, pData, 0, nByteData);
            return -(int)SCI2_WriteRegisterAddress(uartParams, bData, (UInt32)nByteData, 0);
        }

        /// <summary>
        /// Uses the same byte-counting rule as WriteUART, so a read from 0x1234 sends width 2.
        /// </summary>
        public int ReadUART(int Addr, out byte[] bData, int nByteData)
        {
            int numAddress = 0;
            int tempAddr = Addr;
            while (tempAddr > 0)
            {
                tempAddr >>= 8;
                numAddress++;
            }
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return ReadUART(bAddr, numAddress, out bData, nByteData);
        }

        /// <summary>
        /// Reads with no address: a four-element zero array fills the header, and the width is 0.
        /// </summary>
        public int ReadUART(out byte[] bData, int nByteData)
        {

            byte[] bAddr, pAddr;
            pAddr = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            bAddr = pAddr;
            return ReadUART(bAddr, 0, out bData, nByteData);
        }

        public int ReadUART(int Addr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return ReadUART(bAddr, nByteAddr, out bData, nByteData);
        }

        /// <summary>
        /// bAddr must be non-null with at least four elements for the header indexing to succeed.
        /// </summary>
        public int ReadUART(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
        {

            byte[] uartParams = new byte[5];
            uartParams[0] = (byte)nByteAddr;
            uartParams[1] = bAddr[3]; //LSB
            uartParams[2] = bAddr[2];
            uartParams[3] = bAddr[1];
            uartParams[4] = bAddr[0]; //MSB

            // A count of zero becomes one, so the caller always gets at least one byte back. A
            // negative count throws when the array is allocated.
            nByteData = (nByteData == 0) ? 1 : nByteData;
            bData = new byte[nByteData];
            return -(int)SCI2_ReadRegisterAddress(uartParams, bData, (UInt32)nByteData, 0);
        }

    }
}
