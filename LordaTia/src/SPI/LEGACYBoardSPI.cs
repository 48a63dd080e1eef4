/*
 * Wraps a native SPI driver DLL as a board object: each public method packs its arguments into the
 * byte layout the driver entry point expects and calls it. The unsigned status is turned into a
 * signed result by negation, stored in _lastError, and followed by a success or failure hook.
 * Connection control, GPIO setup and access, and addressed SPI reads and writes all take this
 * path. CPHA, CPOL, ClockSpeed and DeviceCount are held in fields and reach the hardware only when
 * InitBoard runs InitSPI and then WriteSPISettings; changing any of them clears _initialized and
 * raises SPIConfigurationChanged. GPIO reads and writes take the instance lock and wait for the
 * bus before calling the driver.
 */
using System;
using System.Runtime.InteropServices;

namespace LordaTia.SPI
{
    public class LEGACYBoardSPI : BELVITORBoard, ISPIInterface
    {
        protected const string DEFAULT_DLL_PATH = ".\\LEGACYdrv\\SPI_SDK.dll";
        /// <summary>
        /// Every entry point binds to the same relative DLL path and returns a uint status. The
        /// wrappers below treat 0 as success and negate any other value, so a driver code of 5
        /// becomes -5 and fires the matching failure hook.
        /// </summary>
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_Connect();
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_Disconnect();
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_Reset();
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_InitSPICommunication();
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_ReadSPIStatus(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_WriteSPISettings(byte[] bSettingData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_WriteGPIOSetting(byte[] bGPIOSettingData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_WriteSPIPWMSetting(byte bGPIONumber, byte[] bCommand, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_WriteSPIGPIO(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_ReadSPIGPIO(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_ReadInterrupt(byte bGPIONumber, byte[] bGPIOData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_WriteRegisterAddress(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_ReadLoopBackData(byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_ReadRegisterAddress(byte[] bCommand, byte[] bRegisterData, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_AnalogSettings(byte[] bCommand, uint uiLengthOfData, uint uiResidueData);
        [DllImport(".\\LEGACYdrv\\SPI_SDK.dll", CharSet = CharSet.Auto)]
        public static extern uint SPI_AnalogReadData(byte bChannelNumber, byte[] bCommand, uint uiLengthOfData, uint uiResidueData);

        /// <summary>
        /// Cached SPI settings. The setters compare against these before storing, and InitBoard
        /// sends them to the driver.
        /// </summary>
        protected bool _cpha;
        protected bool _cpol;
        protected int _ndev;
        protected BRPrescaler _baudrate;

        public override CommInterface CommunicationInterface => base.CommunicationInterface;

        /// <summary>
        /// Assigns through the properties rather than the fields, so the DeviceCount range check
        /// applies here as well; the change event also fires but has no subscribers yet. Four GPIO
        /// objects are created, numbered 1 to 4, all starting in INPUT mode.
        /// </summary>
        public LEGACYBoardSPI(int ID, bool CPHA, bool CPOL, BRPrescaler clkspd) : base(ID)
        {
            int Ngpio = 4;
            _interface = CommInterface.SPI;
            this.CPHA = CPHA;
            this.CPOL = CPOL;
            ClockSpeed = clkspd;
            DeviceCount = 1;
            _gpiolist = new GPIO[Ngpio];
            for (int i = 0; i < Ngpio; i++) _gpiolist[i] = new GPIO(this, i + 1, GPIOMode.INPUT);
        }
        /// <summary>
        /// DeviceCount is set after the chained constructor has already set it to 1, so ndev goes
        /// through the same 0 to 1 check and any larger value throws.
        /// </summary>
        public LEGACYBoardSPI(bool CPHA, bool CPOL, BRPrescaler clkspd, int ndev) : this(0, CPHA, CPOL, clkspd) { DeviceCount = ndev; }
        /// <summary>
        /// Defaults are ID 0, CPHA and CPOL both true, and a BR_4MHz clock.
        /// </summary>
        public LEGACYBoardSPI() : this(0, true, true, BRPrescaler.BR_4MHz)
        { }

        public override int ConnectBoard()
        {
            // A call while already connected returns 1 without touching the driver, which sets it
            // apart from a successful driver call that yields 0.
            if (_connected == true) return 1;
            int ret = -(int)SPI_Connect();
            _lastError = ret;
            if (ret < 0) { onBoardConnectionFail(); return ret; }
            else onBoardConnection();
            return ret;
        }
        /// <summary>
        /// Unlike ConnectBoard there is no connected check, so the driver is called every time.
        /// </summary>
        public override int DisconnectBoard()
        {
            int ret = -(int)SPI_Disconnect();
            _lastError = ret;
            if (ret < 0) { onBoardDisconnectionFail(); return ret; }
            else onBoardDisconnection();
            return ret;
        }
        public override int ResetBoard()
        {
            int ret = -(int)SPI_Reset();
            _lastError = ret;
            if (ret < 0) { onBoardResetFail(); return ret; }
            else onBoardReset();
            return ret;
        }
        public override int ReadFWVersion(out byte[] fwver)
        {
            fwver = null;
            return 0;
        }
        /// <summary>
        /// Runs two driver steps in order: InitSPI opens communication, then WriteSPISettings
        /// pushes the cached CPHA, CPOL, clock and device count. Either failure clears
        /// _initialized, fires onBoardInitFail and returns the negative code. Success returns the
        /// board ID rather than 0.
        /// </summary>
        public override int InitBoard()
        {
            int cpha = _cpha == true ? 1 : 0;
            int cpol = _cpol == true ? 1 : 0;
            int retvalue;
            retvalue = InitSPI();
            _lastError = retvalue;
            if (retvalue < 0) { _initialized = false; onBoardInitFail(); return retvalue; };
            // WriteSPISettings throws ArgumentOutOfRangeException when _ndev is 0, a value the
            // DeviceCount setter accepts, so initialization needs DeviceCount at 1.
            retvalue = WriteSPISettings(cpha, cpol, _baudrate, _ndev);
            _lastError = retvalue;
            if (retvalue < 0) { _initialized = false; onBoardInitFail(); return retvalue; }
            _initialized = true;
            onBoardInitOK();
            return _ID;
        }
        public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
        {
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            // The four-byte command is the pin number followed by three flag bytes. From the cases
            // below, the second byte is 1 for OUTPUT and PWM, and the third is 1 for both
            // interrupt modes and PWM. The fourth is 1 for INPUT_PULLUPPED and
            // INTERRUPT_RISINGEDGE. For example, OUTPUT on pin 2 sends {2, 1, 0, 0}.
            byte[] command = new byte[4];
            command[0] = (byte)(GPIO);
            switch (mode)
            {
                case GPIOMode.INPUT:
                    command[1] = 0; command[2] = 0; command[3] = 0;
                    break;
                case GPIOMode.INPUT_PULLUPPED:
                    command[1] = 0; command[2] = 0; command[3] = 1;
                    break;
                case GPIOMode.OUTPUT:
                    command[1] = 1; command[2] = 0; command[3] = 0;
                    break;
                case GPIOMode.INTERRUPT_FALLINGEDGE:
                    command[1] = 0; command[2] = 1; command[3] = 0;
                    break;
                case GPIOMode.INTERRUPT_RISINGEDGE:
                    command[1] = 0; command[2] = 1; command[3] = 1;
                    break;
                case GPIOMode.PWM:
                    command[1] = 1; command[2] = 1; command[3] = 0;
                    break;
                // Any mode not listed is encoded the same way as INPUT.
                default:
                    command[1] = 0; command[2] = 0; command[3] = 0;
                    break;
            }
            int ret = -(int)SPI_WriteGPIOSetting(command, 0, 0);
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;

        }
        public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
        {
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            // Duty cycle is a percentage from 0 to 100 inclusive; frequency only has to be
            // non-negative.
            if (dutycycle > 100 | dutycycle < 0) throw new ArgumentOutOfRangeException("dutycycle");
            if (freq < 0) throw new ArgumentOutOfRangeException("freq");
            // Each value is converted to two bytes and sent with element 1 before element 0, the
            // same swap WriteSPISettings uses for the clock. bCom carries the pin number, then
            // frequency, then duty cycle, and the pin is also passed as a separate argument.
            byte[] fbytes = myByteConverter.toByteArray(freq, 2);
            byte[] dbytes = myByteConverter.toByteArray(dutycycle, 2);
            byte[] bCom = new byte[5] { (byte)GPIO, fbytes[1], fbytes[0], dbytes[1], dbytes[0] };
            int ret = -(int)SPI_WriteSPIPWMSetting((byte)GPIO, bCom, 0, 0);
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }
        public override int WriteGPIO(int GPIO, int value)
        {
            int ret = 0;
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] data = new byte[20];
            // Any positive value drives the pin high, and zero or negative drives it low. The
            // length passed is 1, so only data[0] carries the level.
            data[0] = (byte)(value > 0 ? 1 : 0);
            // The lock on this makes the busy wait and the driver write one step, so another GPIO
            // read or write on the same instance cannot run between them. ReadGPIO takes the same
            // lock.
            lock (this)
            {
                try
                {
                    // A TimeoutException from the wait ends the call with -255 before the driver
                    // is called, and _lastError is left unchanged. A negative result from
                    // WaitForSPI only fires onCommunicationError; the write still follows and its
                    // result replaces ret.
                    var tim = new SPI_BUSYTimeout(this, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
                    ret = tim.WaitForSPI();
                    if (ret < 0) onCommunicationError();
                }
                catch (TimeoutException)
                {
                    onCommunicationError();
                    return -255;
                }
                ret = -(int)SPI_WriteSPIGPIO((byte)GPIO, data, 1, 0);
            }
            // _lastError is recorded after the lock is released and reflects the driver write, not
            // the wait.
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }

        public override int ReadGPIO(int GPIO, out int value)
        {
            // value is assigned first so the out parameter is set on the -255 timeout return.
            value = 0;
            int ret = 0;
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] data = new byte[20];
            lock (this)
            {
                try
                {
                    var tim = new SPI_BUSYTimeout(this, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
                    ret = tim.WaitForSPI();
                    if (ret < 0) onCommunicationError();
                }
                catch (TimeoutException)
                {
                    onCommunicationError();
                    return -255;
                }
                ret = -(int)SPI_ReadSPIGPIO((byte)GPIO, data, 1, 0);
            }
            // The pin level is copied from the first byte even when ret is negative, so callers
            // should check ret before trusting value.
            value = data[0];
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }
        /// <summary>
        /// Unlike ReadGPIO, this takes no lock and does not wait for the bus. interrupt is true
        /// when the first returned byte is nonzero.
        /// </summary>
        public override int ReadGPIOInterrupt(int GPIO, out bool interrupt)
        {
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            byte[] data = new byte[20];
            int ret = -(int)SPI_ReadInterrupt((byte)GPIO, data, 1, 0);
            interrupt = data[0] > 0;
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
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
        /// Only 0 or 1 is accepted. As in the other three setters, a changed value clears
        /// _initialized and raises SPIConfigurationChanged before the field is written, so a
        /// handler that reads the property still sees the old value.
        /// </summary>
        virtual public int DeviceCount
        {
            get { return _ndev; }
            set
            {
                if (value < 0 | value > 1) throw new ArgumentOutOfRangeException();
                if (_ndev != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _ndev = value;
            }
        }
        /// <summary>
        /// Follows the same change rule as DeviceCount; the new phase reaches the hardware only on
        /// the next InitBoard.
        /// </summary>
        virtual public bool CPHA
        {
            get { return _cpha; }
            set
            {
                if (_cpha != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _cpha = value;
            }
        }
        virtual public bool CPOL
        {
            get { return _cpol; }
            set
            {
                if (_cpol != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _cpol = value;
            }
        }
        /// <summary>
        /// WriteSPISettings sends the integer value of this BRPrescaler as two bytes.
        /// </summary>
        virtual public BRPrescaler ClockSpeed
        {
            get { return _baudrate; }
            set
            {
                if (_baudrate != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _baudrate = value;
            }
        }

        /// <summary>
        /// InitBoard calls this before WriteSPISettings; a failure fires onCommunicationError here,
        /// and InitBoard then fires its own failure hook.
        /// </summary>
        public int InitSPI()
        {
            int ret = -(int)SPI_InitSPICommunication();
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }

        /// <summary>
        /// The six-byte layout is CPHA flag, CPOL flag, a flag that is 1 only for more than one
        /// device, the device count, then the clock value in two swapped bytes. Any positive CPHA
        /// or CPOL counts as 1. Example: CPHA 1, CPOL 0 and one device give {1, 0, 0, 1, b1, b0},
        /// where b0 and b1 are the converter's bytes for the clock.
        /// </summary>
        public int WriteSPISettings(int CPHA, int CPOL, BRPrescaler BaudRate, int nDevices)
        {
            // Zero or negative device counts throw; the count is cast to a single byte.
            if (nDevices <= 0) throw new ArgumentOutOfRangeException();
            byte[] settings = new byte[6];
            settings[0] = (byte)(CPHA > 0 ? 1 : 0);
            settings[1] = (byte)(CPOL > 0 ? 1 : 0);
            settings[2] = (byte)(nDevices > 1 ? 1 : 0);
            settings[3] = (byte)nDevices;
            byte[] brbytes = myByteConverter.toByteArray((int)BaudRate, 2);
            settings[4] = brbytes[1];
            settings[5] = brbytes[0];
            int ret = -(int)SPI_WriteSPISettings(settings, 0, 0);
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;

        }

        public int ReadSPIStatus(out byte status)
        {
            // Sends a single zero command byte with a 20-byte receive buffer, and returns only the
            // first byte as status.
            byte[] command = new byte[1] { 0 };
            byte[] temp = new byte[20];
            int ret = -(int)SPI_ReadSPIStatus(command, temp, 1, 0);
            status = temp[0];
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }
        /// <summary>
        /// Every WriteSPI overload ends in the byte-array address form below. Overloads without an
        /// address pass nByteAddr 0 with a one-byte zero address, and integer addresses are first
        /// expanded to four bytes by the converter.
        /// </summary>
        public int WriteSPI(int Addr, int nByteAddr, byte[] bData)
        {
            return WriteSPI(Addr, nByteAddr, bData, bData.Length);
        }
        public int WriteSPI(byte[] bData, int nByteData)
        {
            byte[] bAddr = new byte[1] { 0 };
            return WriteSPI(bAddr, 0, bData, nByteData);
        }
        public int WriteSPI(byte[] bData)
        {
            byte[] bAddr = new byte[1] { 0 };
            return WriteSPI(bAddr, 0, bData, bData.Length);
        }
        public int WriteSPI(int Addr, int nByteAddr, byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr, 4);
            return WriteSPI(bAddr, nByteAddr, bData, nByteData);
        }
        /// <summary>
        /// Writes nByteData bytes of bData after an address of nByteAddr bytes, from 0 to 4. Unlike
        /// ReadSPI, nByteData may be 0.
        /// </summary>
        public int WriteSPI(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData)
        {
            if (bAddr == null) throw new ArgumentNullException("bAddr");
            if (bData == null) throw new ArgumentNullException("bData");
            if (nByteData < 0 | nByteData > bData.Length) throw new ArgumentOutOfRangeException("nByteData");
            if (nByteAddr < 0 | nByteAddr > 4 | nByteAddr > bAddr.Length) throw new ArgumentOutOfRangeException("nByteAddr");
            byte[] command = new byte[5];
            byte[] temp = new byte[4];
            // Short address arrays are zero-padded to four bytes, and longer ones contribute only
            // their first four bytes.
            Array.Copy(bAddr, temp, Math.Min(bAddr.Length, 4));
            // The command is the address length followed by the four address bytes in reverse
            // array order. Example: bAddr {0x10, 0x20} with nByteAddr 2 gives {2, 0, 0, 0x20,
            // 0x10}.
            command[0] = (byte)nByteAddr;
            command[1] = temp[3];
            command[2] = temp[2];
            command[3] = temp[1];
            command[4] = temp[0];
            byte[] data = new byte[nByteData];
            Buffer.BlockCopy(bData, 0, data, 0, nByteData);
            int ret = -(int)SPI_WriteRegisterAddress(command, bData, (uint)nByteData, 0);
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }

        /// <summary>
        /// Allocates a fresh buffer of nByteData bytes for the driver to fill, and at least one
        /// byte is required. The buffer is returned even when the call fails.
        /// </summary>
        public int ReadLoopBackData(out byte[] bData, int nByteData)
        {
            if (nByteData <= 0) throw new ArgumentOutOfRangeException();
            bData = new byte[nByteData];
            int ret = -(int)SPI_ReadLoopBackData(bData, (uint)nByteData, 0);
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }

        public int ReadSPI(out byte[] bData, int nByteData)
        {

            byte[] bAddr = new byte[1] { 0 };
            return ReadSPI(bAddr, 0, out bData, nByteData);
        }
        public int ReadSPI(int Addr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr, 4);
            return ReadSPI(bAddr, nByteAddr, out bData, nByteData);
        }
        /// <summary>
        /// Builds the same five-byte address command as WriteSPI but needs at least one data byte.
        /// It allocates bData itself, so the out array exists even when ret is negative.
        /// </summary>
        public int ReadSPI(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
        {
            if (bAddr == null) throw new ArgumentNullException("bAddr");
            if (nByteData <= 0) throw new ArgumentOutOfRangeException("nByteData");
            if (nByteAddr < 0 | nByteAddr > 4 | nByteAddr > bAddr.Length) throw new ArgumentOutOfRangeException("nByteAddr");
            byte[] command = new byte[5];
            byte[] temp = new byte[4];
            Array.Copy(bAddr, temp, Math.Min(bAddr.Length, 4));
            command[0] = (byte)nByteAddr;
            command[1] = temp[3];
            command[2] = temp[2];
            command[3] = temp[1];
            command[4] = temp[0];
            bData = new byte[nByteData];
            int ret = -(int)SPI_ReadRegisterAddress(command, bData, (uint)nByteData, 0);
            _lastError = ret;
            if (ret < 0) onCommunicationError();
            return ret;
        }
        #region "EVENTS"
        /// <summary>
        /// Notifica cambio della configurazione di comunicazione SPI
        /// </summary>
        public event EventHandler SPIConfigurationChanged;
        /// <summary>
        /// Raised only by the configuration setters, and only when a value actually changes; it
        /// does nothing when no handler is attached.
        /// </summary>
        protected virtual void onSPIConfigurationChanged()
        {
            if (SPIConfigurationChanged != null) SPIConfigurationChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
