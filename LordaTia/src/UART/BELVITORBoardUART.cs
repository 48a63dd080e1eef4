/*
 * Drives a board through the SCI_SDK.dll native library; each method that reaches the hardware
 * makes a single P/Invoke call. Those wrappers negate the unsigned SDK status after casting it to
 * int, so 0 stays 0 and a nonzero code up to int.MaxValue comes back negative. Only connect,
 * disconnect and reset also store that result in _lastError and raise the base-class events; the
 * GPIO and UART methods just return it. Arguments are packed into small byte arrays with a fixed
 * layout per call, and the WriteUART and ReadUART overloads all end in the byte-array forms that
 * build a five-byte address header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace LordaTia.UART
{
    public class BELVITORBoardUART : BELVITORBoard, IUARTInterface
    {
        #region SDK FUNCTIONS  

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_Connect();

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_Disconnect();

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_Reset();

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_ConnectivityTest(byte[] bFirmwareVersion, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_InitSCICommunication();

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_ReadSCIStatus(byte[] bCommand, byte[] bRegisterData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_WriteSCISettings(byte[] bSettingData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_WriteGPIOSetting(byte[] bGPIOSettingData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_WriteSCIPWMSetting(byte bGPIONumber, byte[] bCommand, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_WriteSCIGPIO(byte bGPIONumber, byte[] bGPIOData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_ReadSCIGPIO(byte bGPIONumber, byte[] bGPIOData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_WriteRegisterAddress(byte[] bCommand, byte[] bRegisterData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_ReadRegisterAddress(byte[] bCommand, byte[] bRegisterData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport(@"SCI_SDK.dll")]
        public static extern UInt32 SCI_ReadInterrupt(byte bGPIONumber, byte[] bGPIOData, UInt32 uiLengthOfData, UInt32 uiResidueData);

        #endregion

        /// <summary>
        /// Only the getter is overridden, and it returns the base value; the setter inherited from
        /// BELVITORBoard still applies.
        /// </summary>
        public override CommInterface CommunicationInterface
        {
            get
            {
                return base.CommunicationInterface;
            }
        }

        /// <summary>
        /// Numbers the pins 1 to nGPIO in array order, each starting in INPUT mode: for nGPIO 4,
        /// _gpiolist[0] is pin 1 and _gpiolist[3] is pin 4. A negative nGPIO makes the allocation
        /// throw OverflowException, and 0 leaves an empty table on which every indexer lookup
        /// throws.
        /// </summary>
        public BELVITORBoardUART(int ID, int nGPIO):base(ID)
        {
            _interface = CommInterface.UART;
            _gpiolist = new GPIO[nGPIO];
            for (int i = 0; i < nGPIO; i++)
            {
                _gpiolist[i] = new GPIO(this, i + 1, GPIOMode.INPUT);
            }
        }

        /// <summary>
        /// Default board: ID 0 with four GPIOs.
        /// </summary>
        public BELVITORBoardUART()
            :this(0,4)
        {

        }

        /// <summary>
        /// A zero SDK status gives result 0 and raises BoardConnection; a nonzero status gives a
        /// negative result, raises BoardConnectionFail and is returned at once. _lastError is
        /// assigned before either event, so failure handlers receive this call's code.
        /// </summary>
        public override int ConnectBoard()
        {
            int result = -(int)BELVITORBoardUART.SCI_Connect();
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
        /// Same pattern as ConnectBoard: success clears both flags through onBoardDisconnection,
        /// while failure leaves them unchanged and raises BoardDisconnectionFail.
        /// </summary>
        public override int DisconnectBoard()
        {
            int result = -(int)BELVITORBoardUART.SCI_Disconnect();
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
        /// Success clears only the initialized flag; a failed reset leaves both flags as they were
        /// and raises BoardResetFail.
        /// </summary>
        public override int ResetBoard()
        {
            int result = -(int)BELVITORBoardUART.SCI_Reset();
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
        /// Sends four bytes: the pin number cast to a byte, so pin 257 becomes 1, then three flag
        /// bytes chosen by mode. INPUT and any mode without a case here, such as OPEN_DRAIN, reach
        /// default and send 0,0,0, so they configure the pin the same way. Both length arguments
        /// are passed as 0.
        /// </summary>
        public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
        {
            byte[] bgpiosetting = new byte[4];
            bgpiosetting[0] = (byte)GPIO;
            // In this table the second byte is 1 for OUTPUT and PWM, the third for both interrupt
            // modes and PWM, and the fourth for INPUT_PULLUPPED and INTERRUPT_RISINGEDGE.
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
                        bgpiosetting[2] = 0x00;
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
                case GPIOMode.PWM:
                    {
                        bgpiosetting[1] = 0x01;
                        bgpiosetting[2] = 0x01;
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
            return -(int)SCI_WriteGPIOSetting(bgpiosetting, 0, 0);
        }

        /// <summary>
        /// Packs five bytes: the pin number, then the two bytes of freq and then of dutycycle, each
        /// pair in reverse of the order toByteArray returns them. The pin is also passed to the SDK
        /// as its own byte argument.
        /// </summary>
        public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
        {
            byte[] pfreq = myByteConverter.toByteArray(freq, 2);
            byte[] pdutyc = myByteConverter.toByteArray(dutycycle, 2);
            byte[] parameters = new byte[5] { (byte)GPIO, pfreq[1], pfreq[0], pdutyc[1], pdutyc[0] };
            return -(int)SCI_WriteSCIPWMSetting((byte)GPIO, parameters, 0, 0);
        }

        /// <summary>
        /// Any positive value sends 1 and zero or a negative value sends 0, so 5 sends 1 and -3
        /// sends 0.
        /// </summary>
        public override int WriteGPIO(int GPIO, int value)
        {
            byte[] data = new byte[1];
            data[0] = (byte)((value > 0) ? 0x01 : 0x00);
            return -(int)SCI_WriteSCIGPIO((byte)GPIO, data, 0x01, 0x00);
        }

        /// <summary>
        /// The one-byte buffer starts at 0, so value is 0 if the SDK leaves it untouched. Otherwise
        /// value is the raw byte, 0 to 255, not narrowed to 0 or 1.
        /// </summary>
        public override int ReadGPIO(int GPIO, out int value)
        {
            byte[] data = new byte[1];
            int result = -(int)SCI_ReadSCIGPIO((byte)GPIO, data, 0x01, 0x00);
            value = data[0];
            return result;
        }

        /// <summary>
        /// interrupt is true for any nonzero byte left in the buffer, including after a failing
        /// call that wrote one.
        /// </summary>
        public override int ReadGPIOInterrupt(int GPIO, out bool interrupt)
        {
            byte[] data = new byte[1];
            int result = -(int)SCI_ReadInterrupt((byte)GPIO, data, 0x01, 00);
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
        /// Starts the SDK's serial communication and returns the negated status; it neither sets
        /// _lastError nor raises events.
        /// </summary>
        public int InitUART()
        {
            return -(int)SCI_InitSCICommunication();
        }

        /// <summary>
        /// Builds seven bytes: the three bytes toByteArray gives for BaudRate, in reverse of their
        /// returned order, then databits, parity, stopbits and flowcontrol, each cast to a single
        /// byte. Both length arguments are passed as 0.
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

            return -(int)SCI_WriteSCISettings(baudarray, 0, 0);
        }

        /// <summary>
        /// Requests one status byte with ic as a fresh one-byte command buffer; the byte is copied
        /// to status whether or not the call succeeds.
        /// </summary>
        public int ReadUARTStatus(out byte status)
        {
            int result;
            byte[] data = new byte[1];
            byte[] ic = new byte[1];

            result = -(int)SCI_ReadSCIStatus(ic, data, 1, 0);
            status = data[0];
            return result;

        }

        /// <summary>
        /// Derives the address width from Addr: each shift right by 8 counts one byte until nothing
        /// is left. For example, 0x1234 gives 2 and 0x010000 gives 3, while 0 or any negative Addr
        /// gives 0, so the data goes out with no address.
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
        /// Address 0 with width 0 sends only the data.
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
        /// Converts Addr with myByteConverter and passes the whole array on. The byte-array
        /// overload always packs four address bytes and states the width separately.
        /// </summary>
        public int WriteUART(int Addr, int nByteAddr, byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return WriteUART(bAddr, nByteAddr, bData, nByteData);
        }

        /// <summary>
        /// Checks first that both arrays are non-null, that nByteData lies from 0 to bData.Length,
        /// and that nByteAddr lies from 0 to 4. The header is nByteAddr followed by the four bAddr
        /// bytes in reverse order, so bAddr needs at least four elements, or indexing throws
        /// IndexOutOfRangeException. A longer array is accepted: the copy is capped at four
        /// elements and only the first four are read.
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
            Array.Copy(bAddr, paddr, Math.Min(bAddr.Length, 4));

            uartParams[0] = (byte)nByteAddr;
            uartParams[1] = bAddr[3]; //LSB
            uartParams[2] = bAddr[2];
            uartParams[3] = bAddr[1];
            uartParams[4] = bAddr[0]; //MSB

            pData = new byte[nByteData];
            Buffer.BlockCopy(bData, 0, pData, 0, nByteData);
            return -(int)SCI_WriteRegisterAddress(uartParams, bData, (UInt32)nByteData, 0);
        }

        /// <summary>
        /// Same width rule as the matching WriteUART: 0x1234 reads with a two-byte address, while 0
        /// or a negative Addr reads with none.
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
        /// Reads with no address: a four-element zero array satisfies the header packing, and the
        /// width sent is 0.
        /// </summary>
        public int ReadUART(out byte[] bData, int nByteData)
        {

            byte[] bAddr, pAddr;
            pAddr = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            bAddr = pAddr;
            return ReadUART(bAddr, 0, out bData, nByteData);
        }

        /// <summary>
        /// Converts Addr with myByteConverter; nByteAddr is sent as given and is not range-checked
        /// here.
        /// </summary>
        public int ReadUART(int Addr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return ReadUART(bAddr, nByteAddr, out bData, nByteData);
        }

        /// <summary>
        /// Packs the same five-byte header as WriteUART; bAddr must be non-null with at least four
        /// elements, or the indexing throws.
        /// </summary>
        public int ReadUART(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
        {

            byte[] uartParams = new byte[5];
            uartParams[0] = (byte)nByteAddr;
            uartParams[1] = bAddr[3]; //LSB
            uartParams[2] = bAddr[2];
            uartParams[3] = bAddr[1];
            uartParams[4] = bAddr[0]; //MSB
            
            // A request for zero bytes is raised to one, so for any non-negative count bData has
            // at least one element. A negative count makes the allocation throw OverflowException.
            // The new array is handed to the SDK to fill, and its length is passed as the data
            // length.
            nByteData = (nByteData == 0) ? 1:nByteData;
            bData = new byte[nByteData];
            return -(int)SCI_ReadRegisterAddress(uartParams, bData, (UInt32)nByteData, 0);
        }

    }
}
