using System;
using System.Runtime.InteropServices;

namespace LordaTia.UART
{
	/// <summary>
	/// This class allows to manage the SCI USB3.0 Universal Interface Board
	/// </summary>
	public class BELVITORBoardUART30pTwo : BELVITORBoard , IUARTInterface
	{
		#region API Functions

		/// <summary>
		/// Every native entry point returns an unsigned status. Each wrapper below negates it into
		/// an int, so a nonzero status reaches the caller as a negative number and zero means
		/// success.
		/// </summary>
		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_Connect")]
		public static extern uint SCI30P2_Connect();

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_Disconnect")]
		public static extern uint SCI30P2_Disconnect();

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_Reset")]
		public static extern uint SCI30P2_Reset();

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_ConnectivityTest")]
		public static extern uint SCI30P2_ConnectivityTest(byte[] bFirmwareVersion, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_InitSCICommunication")]
		public static extern uint SCI30P2_InitSCICommunication();

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_ReadSCIStatus")]
		public static extern uint SCI30P2_ReadSCIStatus(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_WriteSCISettings")]
		public static extern uint SCI30P2_WriteSCISettings(byte[] bSettingData, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_WriteGPIOSetting")]
		private static extern uint SCI30P2_WriteGPIOSetting(byte[] bGPIOSettingData, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_WriteSCIPWMSetting")]
		public static extern uint SCI30P2_WriteSCIPWMSetting(byte bGPIONumber, byte[] bCommand, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_WriteSCIGPIO")]
		public static extern uint SCI30P2_WriteSCIGPIO(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_ReadSCIGPIO")]
		public static extern uint SCI30P2_ReadSCIGPIO(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_WriteRegisterAddress")]
		public static extern uint SCI30P2_WriteRegisterAddress(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);

		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_ReadRegisterAddress")]
		public static extern uint SCI30P2_ReadRegisterAddress(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);
		
		[DllImport("SCI_30pinSDKTwo.dll", EntryPoint = "SCI30P2_ReadInterrupt")]
		public static extern uint SCI30P2_ReadInterrupt(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);

		#endregion

		#region Constructors
		/// <summary>
		/// Pins are numbered from 1, so the pin created at array index 0 is pin 1. Every pin starts
		/// in INPUT mode, and nGPIO must not be negative or the array allocation throws.
		/// </summary>
		public BELVITORBoardUART30pTwo(int ID, int nGPIO)
			: base(ID)
		{
			_interface = CommInterface.UART_30_2;

			_gpiolist = new GPIO[nGPIO];
			for (int cont = 0; cont < nGPIO; cont++)
				_gpiolist[cont] = new GPIO(this, cont + 1, GPIOMode.INPUT);

		}
		/// <summary>
		/// With no arguments the board gets ID 0 and 20 pins, numbered 1 to 20.
		/// </summary>
		public BELVITORBoardUART30pTwo()
			: this(0, 20)
		{ }
		#endregion

		#region Properties
		public override CommInterface CommunicationInterface
		{
			get
			{
				return base.CommunicationInterface;
			}
		}
		#endregion

		#region BELVITORBoard members
		/// <summary>
		/// Connect to a board
		/// </summary>
		/// <returns >If the connexion is succesful OR the error code (If there's an error)</returns>
		public override int ConnectBoard()
		{
			int ret;
			// Negating the unsigned status turns any nonzero status into a negative value, which
			// is what the ret < 0 test below relies on to pick the failure handler.
			ret = -(int)SCI30P2_Connect();
			// The status is stored before the events fire, so handlers of the connection events
			// can already read it.
			_lastError = ret;
			if (ret < 0)
			{
				onBoardConnectionFail();
				return ret;
			}
			else
			{
				//no error
				onBoardConnection();
				return ret;
			}
		}
		
		/// <summary>
		/// Disconnect the board.
		/// </summary>
		/// <returns >If the disconnection is succesful OR the error code (If there's an error)</returns>
		public override int DisconnectBoard()
		{
			int ret;

			ret = -(int)SCI30P2_Disconnect();
			_lastError = ret;
			if (ret < 0)
			{
				onBoardDisconnectionFail();
				return ret;
			}
			else
			{
				//no error
				onBoardDisconnection();
				return ret;
			}
		}

		/// <summary>
		/// Resets the board
		/// </summary>
		/// <returns >If the reset operation is succesful OR the error code (If there's an error)</returns>
		public override int ResetBoard()
		{
			int ret;
			ret = -(int)SCI30P2_Reset();
			_lastError = ret;
			if (ret < 0)
			{
				onBoardResetFail();
				return ret;
			}
			else
			{
				//no error
				onBoardReset();
				return ret;
			}
		}
		
		/// <summary>
		/// Reads the firmware version of the board
		/// </summary>
		/// <param name="fwver ">array of 9 bytes with the FW info (model@@serial-fwversion) OUT</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public override int ReadFWVersion(out byte[] fwver)
		{
			// The out array is null rather than empty, and the return value of 0 is the same as
			// success, so callers cannot tell from the return value that nothing was read.
			fwver = null;
			return 0;// not supported
		}

		/// <summary>
		/// Initializes the board
		/// </summary>
		/// <returns >Card ID</returns>
		public override int InitBoard()
		{
			//not supported
			return this._ID;
		}
		#endregion

		#region GPIO methods
		/// <summary>
		/// Writes the GPIO interface settings for the specified GPIO
		/// </summary>
		/// <param name="GPIO ">the extended GPIO number IN</param>
		/// <param name="mode ">Operation mode IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
		{
			// Layout: the pin number, then three flag bytes. Each mode below is a distinct
			// combination of these flags, and any mode not listed falls back to the same bytes as
			// INPUT.
			byte[] bData = new Byte[4];

			bData[0] = (byte)GPIO;
			switch (mode){
				case GPIOMode.INPUT:
					bData[1] = 0x00;
					bData[2] = 0x00;
					bData[3] = 0x00;
					break;

				case GPIOMode.INPUT_PULLUPPED:
					bData[1] = 0x00;
					bData[2] = 0x00;
					bData[3] = 0x01;
					break;

				case GPIOMode.OUTPUT:
					bData[1] = 0x01;
					bData[2] = 0x01;
					bData[3] = 0x00;
					break;

				case GPIOMode.INTERRUPT_FALLINGEDGE:
					bData[1] = 0x00;
					bData[2] = 0x01;
					bData[3] = 0x00;
					break;

				case GPIOMode.INTERRUPT_RISINGEDGE:
					bData[1] = 0x00;
					bData[2] = 0x01;
					bData[3] = 0x01;
					break;
			
				case GPIOMode.OPEN_DRAIN:
					bData[1] = 0x01;
					bData[2] = 0x00;
					bData[3] = 0x00;
					break;

				default:
					bData[1] = 0x00;
					bData[2] = 0x00;
					bData[3] = 0x00;
					break;
			}

			// The length and residue arguments are passed as 0 even though four bytes are sent, so
			// the native side must take its length from the setting layout itself.
			return -(int)SCI30P2_WriteGPIOSetting(bData, 0, 0);
		}

		/// <summary>
		/// Writes the configuration for PWM signal output of desired GPIO (Freq < 2.5 Hz not supported)
		/// </summary>
		/// <param name="GPIO ">the extended GPIO number IN</param>
		/// <param name="freq ">frequency IN</param>
		/// <param name="dutycycle ">duty cycle IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
		{

			// Frequency and duty cycle are each cut to 2 bytes and then swapped. For example, freq
			// 1000 (0x03E8) is sent as 03 E8, assuming the converter puts the low byte first, as
			// the reversal here implies. Values above 65535 do not fit in 2 bytes.
			byte[] BfreqHL = myByteConverter.toByteArray(freq, 2);
			byte[] BdutycycleHL = myByteConverter.toByteArray(dutycycle, 2);
			byte[] BData = new Byte[] { BfreqHL[1], BfreqHL[0], BdutycycleHL[1], BdutycycleHL[0] };


			
			return -(int)SCI30P2_WriteSCIPWMSetting((byte)GPIO, BData, 0, 0);

		}

		/// <summary>
		/// Writes a GPIO value
		/// </summary>
		/// <param name="GPIO ">the desired GPIO number IN</param>
		/// <param name="value ">if you want to set/reset the ratch IN</param>
		/// <returns>If the operation is successful OR the error code (If there's an error)</returns>
		public override int WriteGPIO(int GPIO, int value)//Sets or Resets desired GPIO
		{
			byte[] BGPIO = new byte[1];
			// Any positive value drives the pin high; zero or a negative value drives it low.
			BGPIO[0] = (byte)((value > 0) ? 1 : 0);

			return -(int)SCI30P2_WriteSCIGPIO((byte)GPIO, BGPIO, 1, 0);
		}

		/// <summary>
		/// Reads the desired GPIO
		/// </summary>
		/// <param name="GPIO ">the desired GPIO number IN</param>
		/// <param name="value ">the GPIO content OUT</param>
		/// <returns>If the operation is urccesful OR the error code (If there's an error)</returns>
		public override int ReadGPIO(int GPIO, out int value)
		{
			byte[] BGPIO = new byte[1];
			int ret = -(int)SCI30P2_ReadSCIGPIO((byte)GPIO, BGPIO, 1, 0);
			// The byte is copied out even when the native call fails, so on error the value is
			// whatever the buffer held, normally 0.
			value = BGPIO[0];


			return ret;
		}

		/// <summary>
		/// Reads the desired GPIO Interrupt
		/// </summary>
		/// <param name="GPIO ">the desired GPIO number IN</param>
		/// <param name="interrupt ">true if during the last check the interrupt was signalled OUT</param>
		/// <returns>If the operation is urccesful OR the error code (If there's an error)</returns>
		public override int ReadGPIOInterrupt(int GPIO, out bool interrupt)
		{
			byte[] BGPIO = new byte[1];
			int ret = -(int)SCI30P2_ReadInterrupt((byte)GPIO, BGPIO, 1, 0);
			// Any nonzero byte from the board counts as a signalled interrupt.
			interrupt = BGPIO[0] > 0;

			return ret;
		}
		#endregion

		#region ADC Methods

		/// <summary>
		/// Writes the ADC interface settings
		/// </summary>
		/// <param name="nbit ">Number of bits IN</param>
		/// <param name="st ">Sampling Time IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public override int WriteADCSettings(ADCNbit nbit, ADCSamplingTime st)
		{
			return 0;//Not supported
		}

		/// <summary>
		/// Reads the ADC
		/// </summary>
		/// <param name="channel ">ADC channel IN</param>
		/// <param name="nbyte ">Num of bytes IN</param>
		/// <param name="data ">Data read OUT</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public override int ReadADCData(int channel, int nbyte, out byte[] data)
		{
			data = null;
			return 0;//Not Supported
		}
		#endregion

		#region UART Methods

		/// <summary>
		/// Initializes the SCI UART channel
		/// </summary>		
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int InitUART()
		{
			return -(int)SCI30P2_InitSCICommunication();
		}

		/// <summary>
		/// Configures the UART communication interface
		/// </summary>
		/// <param name="BaudRate ">(300–3,000,000) IN</param>
		/// <param name="databits ">eight bits or nine bits IN</param>
		/// <param name="parity ">none, odd or even IN</param>
		/// <param name="stopbits ">1 or 2 IN</param>
		/// <param name="flowcontrol ">syncronous, asyncronous, dallas-asynchronous, dallas-syncronous IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUARTSettings(int BaudRate, UARTnbit databits, UARTParity parity, UARTStopBits stopbits, UARTFlowControl flowcontrol)
		{
			byte[] BData = new byte[7];
			// The baud rate is sent in 3 bytes, high byte first. For example, 115200 (0x01C200)
			// becomes 01 C2 00. The largest value 3 bytes can hold is 16777215, which covers the
			// documented 3,000,000.
			byte[] bBaudRate = myByteConverter.toByteArray(BaudRate, 3);

			BData[0] = bBaudRate[2];
			BData[1] = bBaudRate[1];
			BData[2] = bBaudRate[0];
			// The enum values are sent as raw bytes, so their numeric values must match the
			// board's codes.
			BData[3] = (byte)databits;
			BData[4] = (byte)parity;
			BData[5] = (byte)stopbits;
			BData[6] = (byte)flowcontrol;

			return -(int)SCI30P2_WriteSCISettings(BData, 0, 0);
		}

		/// <summary>
		/// Reads teh UART comunication interface status
		/// </summary>
		/// <param name="status ">UART Status IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int ReadUARTStatus(out byte status)
		{
			int ret;
			byte[] bRegister = new byte[1];
			byte[] bData = new byte[1];

			// The status read sends a one-byte command buffer that is left all zero.
			ret = -(int)SCI30P2_ReadSCIStatus(bRegister, bData, 1, 0);
			status = bData[0];
			return ret;
		}

		
		/// <summary>
		/// Writes the desired data
		/// </summary>
		/// <param name="Addr ">Addres (0 if the slave doesn't need to know where-to-write) IN</param>
		/// <param name="bData ">Bytes of data to write IN</param>
		/// <param name="nByteData ">Number of bytes of data to write IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUART(int Addr, byte[] bData, int nByteData)
		{
			int nByteAddr = 0;//bytes needed to store the address

			//we count the bytes to store the address
			int temp = Addr;
			// This counts the significant bytes of the address. For example, 0x1234 needs 2 bytes
			// and 0 needs none, so a zero address sends no address bytes. A negative address also
			// gives 0, because the loop never runs.
			while (temp > 0)
			{
				temp = temp >> 8;
				nByteAddr++;
			}

			return WriteUART(Addr, nByteAddr, bData, nByteData);
		}

		/// <summary>
		/// Writes the desired data
		/// </summary>
		/// <param name="Addr ">Addres (0 if the slave doesn't need to know where-to-write) IN</param>
		/// <param name="nByteAddr"># of bytes of the Address IN</param>
		/// <param name="bData ">Bytes of data to write IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUART(int Addr, int nByteAddr, byte[] bData)
		{
			return WriteUART(Addr, nByteAddr, bData, bData.Length);
		}

		/// <summary>
		/// Writes the desired data
		/// </summary>
		/// <param name="bData ">Bytes of data to write IN</param>
		/// <param name="nByteData ">Number of bytes of data to write IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUART(byte[] bData, int nByteData)
		{
			return WriteUART(0, 0, bData, nByteData);
		}

		/// <summary>
		/// Writes the desired data
		/// </summary>
		/// <param name="bData ">Bytes of data to write IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUART(byte[] bData)
		{
			return WriteUART(0, 0, bData, bData.Length);
		}
		
		/// <summary>
		/// Writes the desired data
		/// </summary>
		/// <param name="Addr ">Addres (0 if the slave doesn't need to know where-to-write) IN</param>
		/// <param name="nByteAddr ">number of bytes to store the address IN</param>
		/// <param name="bData ">Bytes of data to write IN</param>
		/// <param name="nByteData ">Number of bytes of data to write IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUART(int Addr, int nByteAddr, byte[] bData, int nByteData)
		{
			byte[]  _CmdAddress = myByteConverter.toByteArray(Addr);

			//bAddr:Array of 4 bytes with the address to write the data (set to 0x00 if the slave doesn't need it)
			return WriteUART(_CmdAddress, nByteAddr, bData, nByteData);
		}

		/// <summary>
		/// Writes the desired data
		/// </summary>
		/// <param name="bAddr ">Array of 4 bytes with the address to write the data (set to 0x00 if the slave doesn't need it) IN</param>
		/// <param name="nByteAddr ">number of bytes to store the address IN</param>
		/// <param name="bData ">Bytes of data to write IN</param>
		/// <param name="nByteData ">Number of bytes of data to write IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int WriteUART(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData)
		{
			// The checks use non-short-circuit |, which is harmless here because both sides are
			// plain comparisons with no side effects.
			if(bAddr==null)
				throw new ArgumentNullException("bAddr");
			if(bData==null)
				throw new ArgumentNullException("bData");
			if(nByteData<0 | nByteData>bData.Length)
				throw new ArgumentOutOfRangeException("nByteData");
			if (nByteAddr < 0 | nByteAddr > 4)
				throw new ArgumentOutOfRangeException("nByteAddr");

			byte[] BCmd = new byte[5];
			
			byte[] BAddr = new byte[4];
			// At most four address bytes are copied; a shorter array leaves the rest 0.
			Array.Copy(bAddr, BAddr, Math.Min(bAddr.Length, 4));

			// The required number of bytes to write in the address register  
			BCmd[0] = (byte) nByteAddr;

			// 2. The Register Address 
			BCmd[1] = BAddr[3];
			BCmd[2] = BAddr[2];
			BCmd[3] = BAddr[1];
			BCmd[4] = BAddr[0];

			byte[] BData = new byte[nByteData];
			Buffer.BlockCopy(bData, 0, BData, 0, nByteData);
			
			// The caller's array is passed with nByteData as the length, so only its first
			// nByteData bytes should be sent.
			return -(int)SCI30P2_WriteRegisterAddress(BCmd, bData, (uint)nByteData, 0);
		}

		/// <summary>
		/// Reads the desired data
		/// </summary>
		/// <param name="Addr ">Addres (0 if the slave doesn't need to know where-to-read) IN</param>
		/// <param name="bData ">Bytes of data read OUT</param>
		/// <param name="nByteData ">Number of desired bytes of data  IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int ReadUART(int Addr, out byte[] bData, int nByteData)
		{
			int nByteAddr = 0;//bytes needed to store the address

			//we count the bytes to store the address
			int temp = Addr;
			while (temp > 0)
			{
				temp = temp >> 8;
				nByteAddr++;
			}

			byte[]  _CmdAddress = myByteConverter.toByteArray(Addr);

			return ReadUART(_CmdAddress, nByteAddr, out bData, nByteData);
		}

		/// <summary>
		/// Reads the desired data
		/// </summary>
		/// <param name="bData ">Bytes of data read OUT</param>
		/// <param name="nByteData ">Number of desired bytes of data  IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int ReadUART(out byte[] bData, int nByteData)
		{
			
			// An all-zero 4-byte address with a count of 0 means no address bytes are sent.
			byte[] bAddr, _temp = new byte[4];
			bAddr = _temp; 

			return ReadUART(bAddr, 0, out bData, nByteData);
		}
	
		/// <summary>
		/// Reads the desired data
		/// </summary>
		/// <param name="Addr ">Addres (0 if the slave doesn't need to know where-to-read) IN</param>
		/// <param name="nByteAddr">number of bytes to store the address IN</param>
		/// <param name="bData ">Bytes of data read OUT</param>
		/// <param name="nByteData ">Number of desired bytes of data  IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int ReadUART(int Addr, int nByteAddr, out byte[] bData, int nByteData)
		{
			byte[]  _CmdAddress = myByteConverter.toByteArray(Addr);

			return ReadUART(_CmdAddress, nByteAddr, out bData, nByteData);
		}

		/// <summary>
		/// Reads the desired data
		/// </summary>
		/// <param name="bAddr ">Array of 4 bytes with the address to write the data (set to 0x00 if the slave doesn't need it) IN</param>
		/// <param name="nByteAddr">number of bytes to store the address IN</param>
		/// <param name="bData ">Bytes of data read OUT</param>
		/// <param name="nByteData ">Number of desired bytes of data  IN</param>
		/// <returns>If the operation is succesful OR the error code (If there's an error)</returns>
		public int ReadUART(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
		{
			// Unlike the write path, this overload does no checks. A null or short bAddr throws
			// when the command is built, and nByteAddr is cast to a byte without any range check.
			byte[] BCmd = new byte[5];

			// The required number of bytes to write in the address register
			BCmd[0] = (byte)nByteAddr;				
			
			// 2. The Register Address 
			BCmd[1] = bAddr[3];
			BCmd[2] = bAddr[2];
			BCmd[3] = bAddr[1];
			BCmd[4] = bAddr[0];

			// A request for zero bytes is raised to one, so the returned array always holds at
			// least one byte.
			nByteData = (nByteData == 0) ? 1 : nByteData;
			bData = new byte[nByteData];

			return -(int)SCI30P2_ReadRegisterAddress(BCmd, bData, (uint)nByteData, 0);
		}

		#endregion
	}
}
