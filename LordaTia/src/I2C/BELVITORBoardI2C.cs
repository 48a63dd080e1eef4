/*
 * Drives a board through the native I2C_SDK.dll by turning each BELVITORBoard and II2CInterface
 * call into a byte frame for one native function. Each native call returns an unsigned status that
 * is negated and cast to int. Success stays 0, and a native status of 5 becomes -5, the value of
 * ERROR_ON_SEND_COMMAND. Multi-byte fields come from myByteConverter low byte first and are
 * written into frames high byte first. The shorter WriteI2C and ReadI2C overloads fill in address
 * width and length, and all of them end in the byte-array overload that builds the five-byte
 * address command.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LordaTia.I2C
{
    public class BELVITORBoardI2C:BELVITORBoard,II2CInterface
    {
        #region I2C Interface
        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_Connect();
        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_Disconnect();
        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_Reset();
        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_ConnectivityTest(byte[] bFirmwareVersion, UInt32 uiLengthOfData, UInt32 uiResidueData);

        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_InitI2CCommunication();
        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_ReadI2CStatus(
            byte[] bCommand, 
            byte[] bRegisterData, 
            UInt32 uiLengthOfData, 
            UInt32 uiResidueData);

        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_WriteI2CSettings(
            byte[] bSettingData, 
            UInt32 uiLengthOfData, 
            UInt32 uiResidueData);

		[DllImport("I2C_SDK.dll")]
        public static extern uint I2C_WriteGPIOSetting(
            byte[] bGPIOSettingData, 
            UInt32 uiLengthOfData, 
            UInt32 uiResidueData);
		
		[DllImport("I2C_SDK.dll")]
        public static extern uint I2C_WriteI2CPWMSetting(
            byte bGPIONumber, 
            byte[] bCommand, 
            UInt32 uiLengthOfData, 
            UInt32 uiResidueData);
        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_WriteI2CGPIO(
            byte bGPIONumber, 
            byte[] bGPIOData, 
            UInt32 uiLengthOfData, 
            UInt32 uiResidueData);

        [DllImport("I2C_SDK.dll")]
        public static extern uint I2C_ReadI2CGPIO(
            byte bGPIONumber, 
            byte[] bGPIOData, 
            UInt32 uiLengthOfData, 
            UInt32 uiResidueData);

		[DllImport("I2C_SDK.dll")]
        public static extern uint I2C_WriteRegisterAddress(
		    byte[] bCommand, 
		    byte[] bRegisterData, 
		    UInt32 uiLengthOfData, 
		    UInt32 uiResidueData);

		[DllImport("I2C_SDK.dll")]
        public static extern uint I2C_ReadRegisterAddress(
		    byte[] bCommand, 
		    byte[] bRegisterData, 
		    UInt32 uiLengthOfData, 
		    UInt32 uiResidueData);

		[DllImport("I2C_SDK.dll")]
        public static extern uint I2C_ReadInterrupt(
		    byte bGPIONumber, 
		    byte[] bGPIOData, 
		    UInt32 uiLengthOfData, 
		    UInt32 uiResidueData);

        #endregion

		public override CommInterface CommunicationInterface
		{
			get { return base.CommunicationInterface; }
		}
        /// <summary>
        /// Builds nGPIO pins numbered from 1, each starting as INPUT; nGPIO of 0 gives an empty
        /// list, and a negative value makes the array allocation throw.
        /// </summary>
        public BELVITORBoardI2C(int ID, int nGPIO)
            : base(ID)
        {
            _interface = CommInterface.I2C;
            _gpiolist = new GPIO[nGPIO];
            for (int i = 0; i < nGPIO; i++)
                _gpiolist[i] = new GPIO(this,
                    i + 1,
                    GPIOMode.INPUT);
        }

		/// <summary>
		/// Uses ID 0 and four pins.
		/// </summary>
		public BELVITORBoardI2C() : this(0,4) {}

		/// <summary>
		/// The negated status is stored in _lastError before either event is raised; any negative
		/// value raises onBoardConnectionFail, anything else onBoardConnection, and the same value
		/// is returned in both cases.
		/// </summary>
		public override int ConnectBoard()
        {
            int err = (int)-I2C_Connect();
			_lastError = err;
            if (err < 0)
            {
                onBoardConnectionFail();
                return err;
            }
            else
            {
                onBoardConnection();
                return err;
            }
            
        }
		/// <summary>
		/// Same pattern as ConnectBoard, with the disconnection events.
		/// </summary>
		public override int DisconnectBoard()
        {
            int err = (int)-I2C_Disconnect();
			_lastError = err;
			if (err < 0)
            {
                onBoardDisconnectionFail();
                return err;
            }
			else
			{
				onBoardDisconnection();
				return err;
			}
			
        }
		/// <summary>
		/// Same pattern as ConnectBoard, with the reset events.
		/// </summary>
		public override int ResetBoard()
        {
            int err = (int)-I2C_Reset();
			_lastError = err;
			if (err < 0)
            {
                onBoardResetFail();
                return err;
            }
			else
			{
				onBoardReset();
				return err;
			}
        }

		public override int ReadFWVersion(out byte[] fwver)
		{
			fwver = null;
			return 0;
        }

		public override int InitBoard()
        {
            return _ID;
        }

		/// <summary>
		/// Sends a four-byte frame: the pin number, then three mode bytes. OUTPUT is 1,0,0 and PWM
		/// is 1,1,0. The two interrupt modes share 0,1 and differ only in the last byte (0 falling,
		/// 1 rising). INPUT_PULLUPPED sets only the last byte, and any unlisted mode is sent as
		/// INPUT. The pin is cast to byte, so 260 would go out as 4.
		/// </summary>
		public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
        {
            byte[] bCommand = new byte[4];
            bCommand[0] = (byte)GPIO;
            switch (mode)
            {
                case GPIOMode.INPUT:
                    bCommand[1] = 0;
                    bCommand[2] = 0;
                    bCommand[3] = 0;
                    break;

                case GPIOMode.INPUT_PULLUPPED:
                    bCommand[1] = 0;
                    bCommand[2] = 0;
                    bCommand[3] = 1;
                    
                    break;

                case GPIOMode.OUTPUT:
                    bCommand[1] = 1;
                    bCommand[2] = 0;
                    bCommand[3] = 0;
                    break;

                case GPIOMode.INTERRUPT_FALLINGEDGE:
                    bCommand[1] = 0;
                    bCommand[2] = 1;
                    bCommand[3] = 0;
                    break;

                case GPIOMode.INTERRUPT_RISINGEDGE:
                    bCommand[1] = 0;
                    bCommand[2] = 1;
                    bCommand[3] = 1;
                    break;

                case GPIOMode.PWM:
                    bCommand[1] = 1;
                    bCommand[2] = 1;
                    bCommand[3] = 0;
                    break;

                default:
                    bCommand[1] = 0;
                    bCommand[2] = 0;
                    bCommand[3] = 0;
                    break;
            }

            return (int)-I2C_WriteGPIOSetting(bCommand,0,0);
        }

		/// <summary>
		/// Keeps only the low two bytes of freq and dutycycle, high byte first: freq 1000 (0x03E8)
		/// and dutycycle 50 give {GPIO, 0x03, 0xE8, 0x00, 0x32}. The pin goes both in the frame and
		/// as the separate native argument.
		/// </summary>
		public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
        {
            byte[] bFreq=myByteConverter.toByteArray(freq,2);
            byte[] bDutyCycle = myByteConverter.toByteArray(dutycycle,2);

            byte[] bCommand = new byte[5]{(byte)GPIO,bFreq[1],bFreq[0],bDutyCycle[1],bDutyCycle[0]};
            
            return (int)-I2C_WriteI2CPWMSetting((byte)GPIO,bCommand,0,0);
        }

		/// <summary>
		/// Any positive value writes 1; zero or negative writes 0.
		/// </summary>
		public override int WriteGPIO(int GPIO, int value)
        {
            byte[] gpio = new byte[1];
            gpio[0] = value > 0 ? (byte)1 : (byte)0;
            return (int)-I2C_WriteI2CGPIO((byte)GPIO,gpio,1,0);
        }

		/// <summary>
		/// value is assigned from the one-byte buffer whether or not err is zero.
		/// </summary>
		public override int ReadGPIO(int GPIO, out int value)
        {
            byte[] bvalue = new byte[1];
            int err = (int)-I2C_ReadI2CGPIO((byte)GPIO, bvalue, 1, 0);
            value = bvalue[0];
            return err;
        }

		/// <summary>
		/// Any nonzero byte counts as a pending interrupt.
		/// </summary>
		public override int ReadGPIOInterrupt(int GPIO, out Boolean interrupt)
        {
            byte[] bValue = new byte[1];
            int err = (int)-I2C_ReadInterrupt((byte)GPIO, bValue, 1, 0);
            interrupt = bValue[0] > 0;
            return err;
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

        

        #region II2CInterface Members

        public int InitI2C()
        {
            return (int)-I2C_InitI2CCommunication();
        }

        /// <summary>
        /// Frame is {flag, address high, address low, speed high, speed low}, with flag 1 for any
        /// positive AddressLength. Address 0x50 and speed 400 (0x0190) give {flag, 0x00, 0x50,
        /// 0x01, 0x90}; bits above the low 16 are dropped.
        /// </summary>
        public int WriteI2CSettings(int AddressLength, int I2CAddress, int I2CSpeed)
        {
            byte[] bData = new byte[5];
            bData[0] = AddressLength > 0 ? (byte)1 : (byte)0;
            byte[] bI2CAddress = myByteConverter.toByteArray(I2CAddress, 2);
            bData[1] = bI2CAddress[1];
            bData[2] = bI2CAddress[0];
            byte[] bI2CSpeed = myByteConverter.toByteArray(I2CSpeed, 2);
            bData[3] = bI2CSpeed[1];
            bData[4] = bI2CSpeed[0];


            return (int)-I2C_WriteI2CSettings(bData,0,0);
        }

        /// <summary>
        /// The status byte is taken from the second buffer passed to the native call, not the
        /// first.
        /// </summary>
        public int ReadI2CStatus(out byte status)
        {
            int error;
            byte[] bStatus = new byte[1];
            byte[] bResidue=new byte[1];

            error= (int)-I2C_ReadI2CStatus(bStatus,bResidue,1,0);

            status = bResidue[0];

            return error;
        }

        /// <summary>
        /// Derives the address width by shifting right 8 bits until zero: 0x50 needs 1 byte and
        /// 0x1234 needs 2. Zero or any negative address gives 0, so no register address is sent.
        /// </summary>
        public int WriteI2C(int Addr, byte[] bData, int nByteData)
        {
            int nbyte = 0;
            int tempAddr = Addr;
            while (tempAddr > 0)
            {
                tempAddr = tempAddr >> 8;
                nbyte++;
            }

            return this.WriteI2C(Addr, nbyte, bData, nByteData);

        }
        /// <summary>
        /// bData.Length is read here, so a null bData throws NullReferenceException before the
        /// array overload's null check.
        /// </summary>
        public int WriteI2C(int Addr, int nByteAddr, byte[] bData)
        {
            return this.WriteI2C(Addr, nByteAddr, bData, bData.Length);
        }
        /// <summary>
        /// Writes with address 0 and zero address bytes, so no register address is sent.
        /// </summary>
        public int WriteI2C(byte[] bData, int nByteData)
        {
            return this.WriteI2C(0, 0, bData, nByteData);
        }
        public int WriteI2C(byte[] bData)
        {
            return this.WriteI2C(0, 0, bData, bData.Length);
        }

        /// <summary>
        /// Expands Addr to four bytes, low byte first.
        /// </summary>
        public int WriteI2C(int Addr, int nByteAddr, byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return this.WriteI2C(bAddr, nByteAddr, bData, nByteData);
        }
        /// <summary>
        /// After the checks, builds {nByteAddr, bAddr[3], bAddr[2], bAddr[1], bAddr[0]}, which
        /// reverses the address so its most significant byte comes first. Addr 0x1234 with width 2
        /// gives {2, 0x00, 0x00, 0x12, 0x34}.
        /// </summary>
        public int WriteI2C(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData)
        {
            if (bAddr == null) throw new ArgumentNullException("bAddr");
            if (bData == null) throw new ArgumentNullException("bData");
            if (nByteData < 0 | nByteData > bData.Length) throw new ArgumentOutOfRangeException("nByteData");
            if (nByteAddr < 0 | nByteAddr > 4) throw new ArgumentOutOfRangeException("nByteAddr");

            byte[] bCommand = new byte[5];
            byte[] bTemp = new byte[4];
            byte[] bWrite;

            // A bAddr shorter than four bytes leaves the rest zero; one longer than four makes
            // CopyTo throw ArgumentException.
            bAddr.CopyTo(bTemp, 0);
            bCommand[0] = (byte)nByteAddr;
            bCommand[1] = bTemp[3];
            bCommand[2] = bTemp[2];
            bCommand[3] = bTemp[1];
            bCommand[4] = bTemp[0];

            bWrite = new byte[nByteData];
            Buffer.BlockCopy(bData, 0, bWrite, 0, nByteData);

            // nByteData, not bData.Length, is passed as the data length.
            return (int)-I2C_WriteRegisterAddress(bCommand, bData, (uint)nByteData, 0);
        }

        /// <summary>
        /// Counts address bytes as in the inferred-width WriteI2C, then expands Addr to four bytes.
        /// </summary>
        public int ReadI2C(int Addr, out byte[] bData, int nByteData)
        {
            int nbyte=0;
            int tempAddr = Addr;
            while (tempAddr > 0)
            {
                tempAddr = tempAddr >> 8;
                nbyte++;
            }

            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return this.ReadI2C(bAddr, nbyte, out bData, nByteData);
        }

        /// <summary>
        /// Reads with an all-zero address and width 0.
        /// </summary>
        public int ReadI2C(out byte[] bData, int nByteData)
        {
            byte[] bAddr = new byte[4] { 0, 0, 0, 0 };
            return this.ReadI2C(bAddr, 0, out bData, nByteData);
        }

        public int ReadI2C(int Addr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr);
            return this.ReadI2C(bAddr, nByteAddr, out bData, nByteData);
        }

        /// <summary>
        /// Has no argument checks, unlike the write path: bAddr needs at least four elements or
        /// indexing throws IndexOutOfRangeException. bData is allocated here, so callers never
        /// supply a buffer.
        /// </summary>
        public int ReadI2C(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] command = new byte[5];
            command[0] = (byte)nByteAddr;
            command[1] = bAddr[3];
            command[2] = bAddr[2];
            command[3] = bAddr[1];
            command[4] = bAddr[0];
            // A zero-byte request reads one byte; a negative count makes the allocation throw
            // OverflowException.
            nByteData = nByteData == 0 ? 1 : nByteData;
            bData = new byte[nByteData];

            return (int)-I2C_ReadRegisterAddress(command, bData, (uint)nByteData, 0);
        }

        #endregion
	
    }
}
