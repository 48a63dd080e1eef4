using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace LordaTia.SPI
{
    /// <summary>
    /// SPI baord class
    /// </summary>
    public class BELVITORBoardSPI : BELVITORBoard, ISPIInterface
    {
        protected const string DEFAULT_DLL_PATH = ".\\SPI_SDK.dll";

        #region Native function declarations
        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_Connect();

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_Disconnect();

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_Reset();

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_GetVersion(ref byte bProtocolVerMaj, ref byte bProtocolVerMin, ref byte bFirmwareVerMaj, ref byte bFirmwareVerMin);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_InitSPICommunication();

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_ReadSPIStatus(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_WriteSPISettings(byte[] bSettingData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_WriteGPIOSetting(byte[] bGPIOSettingData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_WriteSPIPWMSetting(byte bGPIONumber, byte[] bCommand, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_WriteSPIGPIO(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_ReadSPIGPIO(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_ReadInterrupt(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_WriteRegisterAddress(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_ReadLoopBackData(byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_ReadRegisterAddress(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_AnalogSettings(byte[] bCommand, uint uiLengthOfData, uint uiResidueData);

        [DllImport(DEFAULT_DLL_PATH, CallingConvention = CallingConvention.StdCall)]
        public static extern uint SPI_AnalogReadData(byte bChannelNumber, byte[] bData, uint uiLengthOfData, uint uiResidueData);

        #endregion



        /// <summary>
        /// return interface of board (SPI)
        /// </summary>
        public override CommInterface CommunicationInterface
        {
            get
            {
                return base.CommunicationInterface;
            }
        }

        protected bool _cpha;
        protected bool _cpol;
        protected int _ndev;
        protected BRPrescaler _baudrate;


        #region SPI special events


        /// <summary>
        /// Fired when spi configuration changed during initialization
        /// </summary>
        public event EventHandler SPIConfigurationChanged;
        protected virtual void onSPIConfigurationChanged()
        {
            if (SPIConfigurationChanged != null) SPIConfigurationChanged(this, EventArgs.Empty);
        }
        #endregion

        #region constructor, destructor

        /// <summary>
        /// Create new SPI board
        /// </summary>
        /// <param name="ID">Board freindly identification</param>
        /// <param name="CPHA">Setting of SPI clock phase</param>
        /// <param name="CPOL">Setting of SPI clock polarity</param>
        /// <param name="clkspd">Setting of SPI clock speed</param>
        /// <param name="ndev">number of extension devices</param>
        public BELVITORBoardSPI(int ID, bool CPHA, bool CPOL, BRPrescaler clkspd, int ndev)
            : base(ID)
        {
            const int _ngpio = 4;
            this._interface = CommInterface.SPI;
            // Setters run here, so _initialized is cleared and the configuration event raised for
            // any value differing from the field defaults; no handler can be attached yet.
            this.CPHA = CPHA;
            this.CPOL = CPOL;
            this.ClockSpeed = clkspd;
            this.DeviceCount = ndev;
            // The board has four GPIO pins, numbered from 1 and created as inputs; only the local
            // list is built, the board itself is not configured here.
            this._gpiolist=new GPIO[_ngpio];
            for (int i = 0; i < _ngpio; i++) {
                this._gpiolist[i]=new GPIO(this, i + 1, GPIOMode.INPUT);
            }
        }
        /// <summary>
        /// Create new SPI parameterized board
        /// </summary>
        /// <param name="CPHA">Setting of SPI clock phase</param>
        /// <param name="CPOL">Setting of SPI clock polarity</param>
        /// <param name="clkspd">Setting of SPI clock speed</param>
        /// <param name="ndev">number of extension devices</param>
        public BELVITORBoardSPI(bool CPHA, bool CPOL, BRPrescaler clkspd, int ndev)
            : this(0, CPHA, CPOL, clkspd, ndev)
        {
        }
        /// <summary>
        /// Create new default SPI board
        /// </summary>
        public BELVITORBoardSPI()
            : this(0, true, true, BRPrescaler.BR_4MHz, 1)
        {
        }
        #endregion

        #region SPI board related functions

        /// <summary>
        /// Connect to board
        /// </summary>
        public override int ConnectBoard()
        {
            // An already connected board returns 1 without calling the native library, so
            // _lastError and the connection events stay untouched in that case.
            if (_connected) return 1;
            // The native status is unsigned and negated here, so 0 stays 0 and any nonzero status
            // becomes negative; for example a native 3 gives -3. Every wrapper in this class
            // follows this rule and treats ret < 0 as failure.
            int ret = -(int)SPI_Connect();
            _lastError = ret;
            if (ret < 0) {
                this.onBoardConnectionFail();
                return ret;

            }
            this.onBoardConnection();
            return ret;
        }
        /// <summary>
        /// Disconnect with board
        /// </summary>
        public override int DisconnectBoard()
        {
            // Unlike ConnectBoard there is no connected check, so the native disconnect is always
            // called.
            int ret = -(int)SPI_Disconnect();
            _lastError = ret;
            if (ret < 0) {
                this.onBoardDisconnectionFail();
                return ret;
            }
            this.onBoardDisconnection();
            return ret;
        }
        /// <summary>
        /// Reset board
        /// </summary>
        public override int ResetBoard()
        {
            int ret = -(int)SPI_Reset();
            _lastError = ret;
            if (ret < 0) {
                this.onBoardResetFail();
                return ret;

            }
            this.onBoardReset();
            return ret;
        }
        /// <summary>
        /// Read firmware version
        /// </summary>
        /// <param name="fwver">firmware version array</param>
        /// <returns>firmware version</returns>
        public override int ReadFWVersion(out byte[] fwver)
        {

            // All four version bytes start at 0 and are filled by the board; the returned array is
            // always four bytes in protocol major, protocol minor, firmware major, firmware minor
            // order.
            byte rbProtocolVerMaj = 0, rbProtocolVerMin = 0, rbFirmwareVerMaj = 0, rbFirmwareVerMin = 0;
            int ret = -(int)SPI_GetVersion(ref rbProtocolVerMaj, ref rbProtocolVerMin, ref rbFirmwareVerMaj, ref rbFirmwareVerMin);
            fwver = new byte[4];
            fwver[0] = rbProtocolVerMaj;
            fwver[1] = rbProtocolVerMin;
            fwver[2] = rbFirmwareVerMaj;
            fwver[3] = rbFirmwareVerMin;
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        #endregion
        #region Parameter control functions
        /// <summary>
        /// Initialize board
        /// <para>1. Connect SPI communication with BRATAVIK</para>
        /// <para>2. Setup SPI  with CPHA, CPOL, Clock Speed setting and number of Device for BRATAVIK</para>
        /// </summary>
        public override int InitBoard()
        {
            int ret;

            // 1. Connect SPI Communication with BRATAVIK 
            ret = this.InitSPI();
            _lastError = ret;
            if (ret < 0) {
                _initialized = false;
                this.onBoardInitFail();
                return ret;
            }
            // 2. Setup SPI with CPHA, CPOL, Clock Speed setting and number of Device for BRATAVIK
            ret = this.WriteSPISettings(_cpha ? 1 : 0, _cpol ? 1 : 0, _baudrate, _ndev);
            _lastError = ret;
            if (ret < 0) {
                _initialized = false;
                this.onBoardInitFail();
                return ret;
            }
            _initialized = true;
            this.onBoardInitOK();
            // On success the board ID is returned, not the status code, so callers must test only
            // for a negative result and not for 0.
            return this._ID;
        }
        /// <summary>
        /// Write GPIO settings
        /// </summary>
        /// <param name="GPIO">number of GPIO pin</param>
        /// <param name="mode">number of GPIO mode</param>
        public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
        {
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] bGPIOSettingData = new byte[4];

            // The pin number is cast to a byte, so values above 255 wrap; for example 256 becomes
            // 0.
            bGPIOSettingData[0] = (byte)GPIO;
            switch (mode) {
                case GPIOMode.INPUT:
                    bGPIOSettingData[1] = 0x00;
                    bGPIOSettingData[2] = 0x00;
                    bGPIOSettingData[3] = 0x00;
                    break;
                case GPIOMode.INPUT_PULLUPPED:
                    bGPIOSettingData[1] = 0x00;
                    bGPIOSettingData[2] = 0x00;
                    bGPIOSettingData[3] = 0x01;
                    break;
                case GPIOMode.OUTPUT:
                    bGPIOSettingData[1] = 0x01;
                    bGPIOSettingData[2] = 0x00;
                    bGPIOSettingData[3] = 0x00;
                    break;
                case GPIOMode.INTERRUPT_FALLINGEDGE:
                    bGPIOSettingData[1] = 0x00;
                    bGPIOSettingData[2] = 0x01;
                    bGPIOSettingData[3] = 0x00;
                    break;
                case GPIOMode.INTERRUPT_RISINGEDGE:
                    bGPIOSettingData[1] = 0x00;
                    bGPIOSettingData[2] = 0x01;
                    bGPIOSettingData[3] = 0x01;
                    break;
                case GPIOMode.PWM:
                    bGPIOSettingData[1] = 0x01;
                    bGPIOSettingData[2] = 0x01;
                    bGPIOSettingData[3] = 0x00;
                    break;
                // Any mode not listed is encoded the same as INPUT, all three bytes 0.
                default:
                    bGPIOSettingData[1] = 0x00;
                    bGPIOSettingData[2] = 0x00;
                    bGPIOSettingData[3] = 0x00;
                    break;
            }
            int ret = -(int)SPI_WriteGPIOSetting(bGPIOSettingData, 0, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Write the setting value of GPIO PWM of MSP432 i/f board
        /// </summary>
        ///<param name="GPIO">number of GPIO pin</param>
        ///<param name="freq">number of PWM frequency.</param>
        ///<param name="dutycycle">number of duty cycle.</param>
        public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
        {
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            // Duty cycle is a percentage from 0 to 100 inclusive; anything outside throws before
            // any native call.
            if (dutycycle > 100 || dutycycle < 0) throw new ArgumentOutOfRangeException("dutycycle");
            if (freq < 0) throw new ArgumentOutOfRangeException("freq");

            // Only two bytes of freq are kept, so values above 65535 cannot be represented in the
            // command.
            byte[] freqVal = myByteConverter.toByteArray(freq, 2);
            byte[] dutyVal = myByteConverter.toByteArray(dutycycle, 2);
            // Layout is pin, frequency high byte, frequency low byte, duty high byte, duty low
            // byte; by the big endian note a frequency of 1000 (0x03E8) is sent as 0x03, 0xE8.
            byte[] bCommand = 
                new byte[5] { 
                    (byte)GPIO, 
                    freqVal[1],freqVal[0], // big endian
                    dutyVal[1], dutyVal[0] // big endian
                };

            int ret = -(int)SPI_WriteSPIPWMSetting((byte)GPIO, bCommand, 0, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Write GPIO value
        /// </summary>
        /// <param name="GPIO">number of GPIO pin</param>
        /// <param name="value">value of GPIO</param>
        public override int WriteGPIO(int GPIO, int value)
        {
            int ret = 0;
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] bGPIOData = new byte[20];
            // Any positive value is sent as 1 and zero or negative as 0; only byte 0 of the buffer
            // is used, as the length of 1 shows.
            bGPIOData[0] = (byte)((value > 0) ? 1 : 0);

            // The lock serialises the busy wait with the transfer, so two threads cannot
            // interleave a wait and a write on this board.
            lock (this) {
                try {
                    // Wait for the bus to be free for up to 2000 before transferring; the timeout
                    // is reported through the exception caught below.
                    SPI_BUSYTimeout busyDetect = new SPI_BUSYTimeout(this, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
                    ret = busyDetect.WaitForSPI();
                    // A negative wait result raises the error event, but the transfer still runs
                    // and its status replaces ret.
                    if (ret < 0) this.onCommunicationError();
                }
                catch (System.TimeoutException) {
                    this.onCommunicationError();
                    // A timeout returns -255 without touching _lastError and without calling the
                    // native transfer.
                    return -255;
                }

                ret = -(int)SPI_WriteSPIGPIO((byte)GPIO, bGPIOData, 1, 0);
            }
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Read GPIO value of GPIO pin
        /// </summary>
        /// <param name="GPIO">number of GPIO</param>
        /// <param name="value">value of GPIO</param>
        public override int ReadGPIO(int GPIO, out int value)
        {
            value = 0;
            int ret = 0;
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] bGPIOData = new byte[20];
            // Same busy wait and locking rules as WriteGPIO; a timeout leaves value at 0 and
            // returns -255.
            lock (this) {
                try {
                    SPI_BUSYTimeout busyDetect = new SPI_BUSYTimeout(this, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
                    ret = busyDetect.WaitForSPI();
                    if (ret < 0) this.onCommunicationError();
                }
                catch (System.TimeoutException) {
                    this.onCommunicationError();
                    return -255;
                }
                ret = -(int)SPI_ReadSPIGPIO((byte)GPIO, bGPIOData, 1, 0);
            }
            // Only byte 0 of the reply is reported, and it is copied even when the native call
            // failed.
            value = bGPIOData[0];
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Read GPIO interrupt value of GPIO pin
        /// </summary>
        /// <param name="GPIO">number of GPIO</param>
        /// <param name="interrupt">value of GPIO interrupt</param>
        public override int ReadGPIOInterrupt(int GPIO, out bool interrupt)
        {
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] bGPIOData = new byte[20];
            int ret = -(int)SPI_ReadInterrupt((byte)GPIO, bGPIOData, 1, 0);
            // Any nonzero reply byte counts as a pending interrupt.
            interrupt = bGPIOData[0] > 0;
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Set parameters of ADC
        /// </summary>
        /// <param name="nbit">ADC resolution</param>
        /// <param name="st">ADC sampling time</param>
        public override int WriteADCSettings(ADCNbit nbit, ADCSamplingTime st)
        {
            byte[] bCommand = new byte[20];
            bCommand[0] = (byte)nbit;
            bCommand[1] = (byte)st;

            int ret = -(int)SPI_AnalogSettings(bCommand, 0, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Read ADC data
        /// </summary>
        /// <param name="channel">ADC channel</param>
        /// <param name="nbyte">Byte count for received data</param>
        /// <param name="data">Array for received data</param>
        public override int ReadADCData(int channel, int nbyte, out byte[] data)
        {
            if (channel < 0) throw new ArgumentOutOfRangeException("channel");
            if (nbyte <= 0) throw new ArgumentOutOfRangeException("nbyte");

            byte[] bData = new byte[Math.Max(20, nbyte)];
            // The native call writes into a buffer of at least 20 bytes, and nbyte bytes of it are
            // copied out below.
            int ret = -(int)SPI_AnalogReadData((byte)channel, bData, (uint)nbyte, 0);
            data = new byte[nbyte];
            System.Array.Copy(bData, data, nbyte);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Number of SPI Extension Device 
        /// </summary>
        public virtual int DeviceCount
        {
            get
            {
                return this._ndev;
            }
            set
            {
                // Zero is allowed here although WriteSPISettings requires at least one device.
                if (value < 0) throw new System.ArgumentOutOfRangeException();
                // Only a real change clears _initialized and fires the event; assigning the same
                // value leaves an initialised board alone.
                if (this._ndev != value) {
                    _initialized = false;
                    // The event fires before the new value is stored, so handlers reading
                    // DeviceCount still see the old value. CPHA, CPOL and ClockSpeed setters
                    // follow the same order.
                    this.onSPIConfigurationChanged();
                }
                this._ndev = value;

            }
        }
        /// <summary>
        /// CPHA Setting of SPI(True or False)
        /// </summary>
        public virtual bool CPHA
        {
            get
            {
                return this._cpha;
            }
            set
            {
                if (this._cpha != value) {
                    _initialized = false;
                    this.onSPIConfigurationChanged();
                }
                this._cpha = value;
            }
        }
        /// <summary>
        /// CPOL Setting of SPI(True or False)
        /// </summary>
        public virtual bool CPOL
        {
            get
            {
                return this._cpol;
            }
            set
            {
                if (this._cpol != value) {
                    _initialized = false;
                    this.onSPIConfigurationChanged();
                }
                this._cpol = value;
            }
        }
        /// <summary>
        /// Setting of SPI Clock Speed 
        /// </summary>
        public virtual BRPrescaler ClockSpeed
        {
            get
            {
                return this._baudrate;
            }
            set
            {
                if (this._baudrate != value) {
                    _initialized = false;
                    this.onSPIConfigurationChanged();
                }
                this._baudrate = value;
            }
        }
        #endregion

        #region Low-level functions

        /// <summary>
        /// Setup the MSP432's SPI as a slave
        /// </summary>
        public int InitSPI()
        {
            int ret = -(int)SPI_InitSPICommunication();
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }

        /// <summary>
        /// Write SPI Settings
        /// </summary>
        /// <param name="CPHA">Value of CPHA Setting</param>
        /// <param name="CPOL">Value of CPOL Setting</param>
        /// <param name="BaudRate">SPI Prescaler for selecting SPI Clock</param>
        /// <param name="nDevices">Value of the number of SPI Device to be used (Master inluded)</param>
        public int WriteSPISettings(int CPHA, int CPOL, BRPrescaler BaudRate, int nDevices)
        {
            // DeviceCount accepts 0, but this check rejects it, so InitBoard throws instead of
            // returning an error code when DeviceCount is 0.
            if (nDevices<=0) throw new System.ArgumentOutOfRangeException();
    	    UInt32 uiLengthOfData = 0;
            byte[] data = new byte[6];
            data[0] = (byte)((CPHA>0)?1:0);
            data[1] = (byte)((CPOL>0)?1:0);
            // Byte 2 is 1 only for more than one device; with a single device no software slave
            // select is used, as the note says.
            data[2] = (byte)((nDevices > 1) ? 1 : 0); // if nDevices = 1, not use slave select by software
            data[3] = (byte)nDevices;
        	
        	// The prescaler value is sent as two bytes with baudrate[1] first, matching the big
        	// endian order used for the PWM settings.
        	byte[] baudrate = myByteConverter.toByteArray((int)BaudRate, 2);
        	data[4] = baudrate[1];
        	data[5] = baudrate[0];
        	int ret = -(int)SPI_WriteSPISettings(data, uiLengthOfData, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }

        /// <summary>
        /// Read SPI Status Register
        /// </summary>
        /// <param name="status">Value of Status Register</param>
        public int ReadSPIStatus(out byte status)
        {
            // The status read uses a one byte command of 0 and reports only byte 0 of the reply.
            byte[] bCommand = new byte[1] { 0 };
            byte[] bRegisterData = new byte[20];
            int ret = -(int)SPI_ReadSPIStatus(bCommand, bRegisterData, 1, 0);
            status = bRegisterData[0];
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }

        /// <summary>
        /// Write a First Byte of (SPI DATA) to Test SPI Loopback
        /// </summary>
        /// <param name="Addr">Address of SPI Master Register</param>
        /// <param name="nByteAddr">Length in bytes of SPI Command</param>
        /// <param name="bData">Value of SPI Master Register</param>
        public int WriteSPI(int Addr, int nByteAddr, byte[] bData)
        {
            // The whole array is sent; bData must not be null, since its Length is read before any
            // check.
            return this.WriteSPI(Addr, nByteAddr, bData, bData.Length);
        }

        /// <summary>
	/// Write a byte of (SPI DATA) to Test SPI Loopback
	/// </summary>
	/// <param name="bData">Array of SPI DATA</param>
	/// <param name="nByteData">Length in bytes of SPI DATA</param>
        public int WriteSPI(byte[] bData, int nByteData)
        {
            // Address length 0 means no address bytes are meaningful, so the single zero byte only
            // fills the address slot.
            byte[] bAddr = new byte[1] { 0 };
            return WriteSPI(bAddr, 0, bData, nByteData);
        }

        /// <summary>
        /// Write All Bytes of (SPI DATA) to Test SPI Loopback
        /// </summary>
        /// <param name="bData">Array of SPI DATA</param>
        public int WriteSPI(byte[] bData)
        {
            byte[] bAddr = new byte[1] { 0 };
            return this.WriteSPI(bAddr, 0, bData, bData.Length);
        }

        /// <summary>
        /// Write a First Byte of (SPI DATA) to Test SPI Loopback
        /// </summary>
        /// <param name="Addr">Address of SPI Master Register</param>
        /// <param name="nByteAddr">Length in bytes of SPI Command</param>
        /// <param name="bData">Value of SPI DATA</param>
        /// <param name="nByteData">Length in bytes of SPI DATA</param>
        public int WriteSPI(int Addr, int nByteAddr, byte[] bData, int nByteData)
        {
            // The address is expanded to four bytes; nByteAddr decides how many of them count.
            byte[] bAddr = myByteConverter.toByteArray(Addr, 4);
            return WriteSPI(bAddr, nByteAddr, bData, nByteData);
        }
        /// <summary>
        /// Write a extra byte (Dummy byte) of (SPI DATA) to Test SPI Loopback
        /// </summary>
        /// <param name="bAddr">Address of SPI Master Register</param>
        /// <param name="nByteAddr">Length in bytes of SPI Command</param>
        /// <param name="bData">Array of SPI DATA</param>
        /// <param name="nByteData">Length in bytes of SPI DATA</param>
        public int WriteSPI(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData)
        {
            if (bAddr == null) throw new ArgumentNullException("bAddr");
            if (bData == null) throw new ArgumentNullException("bData");
            if (nByteData < 0 || nByteData > bData.Length) throw new ArgumentOutOfRangeException("nByteData");
            // At most four address bytes fit in the command, and nByteAddr may not exceed the
            // bytes actually given.
            if (nByteAddr < 0 || nByteAddr > 4 || nByteAddr > bAddr.Length) throw new ArgumentOutOfRangeException("nByteAddr");

            byte[] bCommand = new byte[5];

            byte[] ba = new byte[4];
            // CopyTo pads a short address with zeros in the high slots, so a one byte address
            // becomes ba[0] with ba[1..3] zero.
            bAddr.CopyTo(ba, 0);
            // Command layout is the address length followed by the four address bytes with ba[3]
            // first; for ba = {0x34, 0x12, 0, 0} and length 2 the command is 2, 0, 0, 0x12, 0x34.
            bCommand[0] = (byte)nByteAddr;
            bCommand[1] = ba[3];
            bCommand[2] = ba[2];
            bCommand[3] = ba[1];
            bCommand[4] = ba[0];

            byte[] _bData = new byte[nByteData];
            System.Buffer.BlockCopy(bData, 0, _bData, 0, nByteData);

            // The length sent is nByteData, so only the first nByteData bytes of the caller's
            // array count even when it is longer.
            int ret = -(int)SPI_WriteRegisterAddress(bCommand, bData, (uint)nByteData, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }

        /// <summary>
        /// Read a byte of (SPI LOOPBACK DATA) from Test SPI Loopback
        /// </summary>
        /// <param name="bData">Array of SPI LOOPBACK DATA</param>
        /// <param name="nByteData">Length in bytes of SPI LOOPBACK DATA</param>
        public int ReadLoopBackData(out byte[] bData, int nByteData)
        {
            // A zero or negative length throws; the buffer is sized exactly to the requested
            // length.
            if (nByteData <= 0) throw new System.ArgumentOutOfRangeException();
            bData = new byte[nByteData];
            int ret = -(int)SPI_ReadLoopBackData(bData, (uint)nByteData, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        /// <summary>
        /// Read a byte of (SPI DATA) from Test SPI Loopback
        /// </summary>
        /// <param name="bData">Array of SPI LOOPBACK DATA</param>
        /// <param name="nByteData">Length in bytes of SPI LOOPBACK DATA</param>
        public int ReadSPI(out byte[] bData, int nByteData)
        {
            byte[] bAddr = new byte[1] { 0 };
            return ReadSPI(bAddr, 0, out bData, nByteData);
        }
        /// <summary>
        /// Read a byte of (SPI DATA) from Test SPI Loopback
        /// </summary>
        /// <param name="Addr">Address of SPI Slave Register</param>
        /// <param name="nByteAddr">Length in bytes of SPI Command</param>
        /// <param name="bData">Array of SPI LOOPBACK DATA</param>
        /// <param name="nByteData">Length in bytes of SPI LOOPBACK DATA</param>
        public int ReadSPI(int Addr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr, 4);
            return ReadSPI(bAddr, nByteAddr, out bData, nByteData);
        }

        /// <summary>
        /// Read a dummy byte (0x00) of (SPI DATA) from Test SPI Loopback
        /// </summary>
        /// <param name="bAddr">Array of Address of SPI Slave Register</param>
        /// <param name="nByteAddr">Length in bytes of SPI Command</param>
        /// <param name="bData">Array of SPI LOOPBACK DATA</param>
        /// <param name="nByteData">Length in bytes of SPI LOOPBACK DATA</param>
        public int ReadSPI(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
        {

            if (bAddr == null) throw new ArgumentNullException("bAddr");
            if (nByteData <= 0) throw new ArgumentOutOfRangeException("nByteData");
            // Same address rules as WriteSPI: zero to four bytes and no more than bAddr holds.
            if (nByteAddr < 0 || nByteAddr > 4 || nByteAddr > bAddr.Length) throw new ArgumentOutOfRangeException("nByteAddr"); 

            byte[] bCommand = new byte[5];
        		
        		
            byte[] ba = new byte[4];
            bAddr.CopyTo(ba, 0);
            // Same five byte command layout as WriteSPI, address length first and ba[3] leading.
            bCommand[0] = (byte)nByteAddr;
            bCommand[1] = ba[3];
            bCommand[2] = ba[2];
            bCommand[3] = ba[1];
            bCommand[4] = ba[0];

            // A fresh buffer of exactly nByteData bytes is handed out even when the read fails, so
            // callers must check ret before trusting it.
            bData = new byte[nByteData];
            int ret = -(int)SPI_ReadRegisterAddress(bCommand, bData, (uint)nByteData, 0);
            _lastError = ret;
            if (ret < 0) {
                this.onCommunicationError();
            }
            return ret;
        }
        #endregion
    }
}
