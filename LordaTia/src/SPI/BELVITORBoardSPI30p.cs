using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace LordaTia.SPI
{
    /// <summary>Definition of an Universal Interface with SPI communication.</summary>
    /// <remarks>This class provides functions to manage common operations and the SPI 30-pin dongle operations</remarks>
    public class BELVITORBoardSPI30p : BELVITORBoard, ISPIInterface
    {
        /// <summary>The path of the board DLL.</summary>
        protected const string DEFAULT_DLL_PATH = ".\\SPI_30PinSDK.dll";
        /// <summary>The clock phase: 0 = leading  edge, 1 = trailing  edge.</summary>
        protected bool _cpha;
        /// <summary>The clock polarity: 0 = low at idle, 1 = high at idle.</summary>
        protected bool _cpol;
        /// <summary>The number of devices in the SPI bus.</summary>
        protected int _ndev;
        /// <summary>The clock prescaler used to set the clock frequency.</summary>
        protected BRPrescaler _baudrate;
        /// <summary>The list of PWM enabled pins.</summary>
        private static int[] PWM_GPIOS = { 5, 6, 11, 13 };
        /// <summary>The list of ADC enabled pins.</summary>
        private static int[] ADC_GPIOS = { 12, 14, 15, 16 };

        #region SPI30p Dongle and UI exported (DLL) Commands

        /// <summary>
        /// The SPI2_Connect function tries to connect a USB dongle using HIDClass driver
        /// and get connection information. The USB dongle may support SPI1.0, SPI2.0
        /// and SPI3.0. SPI 3.0 dongle has both 34pin and 30pin interface connectors.
        /// BBManager uses connection information to figure out USB dongle SPI version.
        ///
        /// The connection information consists of Vendor ID and Product ID. The default
        /// Vendor ID is BlueBoardTechnology and the default Product ID looks like
        /// following.
        ///
        /// VID: 0X0785
        /// PID: 0X0001 for SPI1.0
        /// PID: 0X0002 for SPI2.0, SPI3.0
        /// ASIIC code for Vendor ID: BBT
        /// </summary>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_Connect();

        /// <summary>
        /// The SPI2_Disconnect function tries to disconnect the USB dongle which was previously connected
        /// by SPI2_Connect command.
        /// </summary>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_Disconnect();

        /// <summary>
        /// Resets the dongle board.
        /// </summary>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_Reset();

        /// <summary>
        /// The SPI2_GetVersion function gets HID Report ID, Event Packet ID and full version.
        /// </summary>
        /// <param name="bProtocolVerMaj">specifies the protocol major version.</param>
        /// <param name="bProtocolVerMin">specifies the protocol minor version.</param>
        /// <param name="bFirmwareVerMaj">specifies the firmware major version.</param>
        /// <param name="bFirmwareVerMin">specifies the firmware minor version.</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_GetVersion(byte bProtocolVerMaj,
                           byte bProtocolVerMin,
                           byte bFirmwareVerMaj,
                           byte bFirmwareVerMin
                           );

        /// <summary>
        /// The SPI2_InitSPICommunication function tries to make a SPI communication route
        /// between host PC and Main board. We have to call this function first if we want to
        /// control the gadget with SPI communication protocol.
        /// </summary>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_InitSPICommunication();

        /// <summary>
        /// The SPI2_ReadSPIStatus function gets SPI status code from the gadget. Because
        /// SPI communication is full duplex, host PC always can read SPI status code
        /// from the gadget.
        /// </summary>
        /// <param name="bCommand">[output] has SPI Busy code if function succeed.</param>
        /// <param name="bRegisterData">[output] has SPI Busy code if function succeed.</param>
        /// <param name="uiLengthOfData">[input] must be 1, otherwise function returns SPI_Length_Error error code.</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code.</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_ReadSPIStatus(byte[] bCommand,
                                                     byte[] bRegisterData,
                                                     uint uiLengthOfData,
                                                     uint uiResidueData
                                                    );

        /// <summary>
        /// The SPI2_WriteSPISettings function sets the SPI settings.
        /// </summary>
        /// <param name="bSettingData">[input] has SPI Setting data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] length of the setting data</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_WriteSPISettings(byte[] bSettingData,
                                                        uint uiLengthOfData,
                                                        uint uiResidueData
                                                       );

        /// <summary>
        /// The SPI2_WriteGPIOSetting function sets the GPIO settings.
        /// </summary>
        /// <param name="bGPIOSettingData">[input] has GPIO Setting data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] length of the setting data</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_WriteGPIOSetting(byte[] bGPIOSettingData,
                                                        uint uiLengthOfData,
                                                        uint uiResidueData
                                                       );

        /// <summary>
        /// The SPI2_WriteSPIPWMSetting function sets the SPI PWM settings.
        /// </summary>
        /// <param name="bGPIONumber">[input] PWM GPIO Number</param>
        /// <param name="bCommand">[input] has SPI PWM setting data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] length of the setting data</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_WriteSPIPWMSetting(byte bGPIONumber,
                                                          byte[] bCommand,
                                                          uint uiLengthOfData,
                                                          uint uiResidueData
                                                        );
        /// <summary>
        /// The SPI2_WriteSPIGPIO function writes data to the GPIO Pins
        /// </summary>
        /// <param name="bGPIONumber">[input] GPIO Number</param>
        /// <param name="bGPIOData">[input] has write GPIO runtime data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be 1 , otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_WriteSPIGPIO(byte bGPIONumber,
                                                    byte[] bGPIOData,
                                                    uint uiLengthOfData,
                                                    uint uiResidueData
                                                   );
        /// <summary>
        /// The SPI2_ReadSPIGPIO function read data from the GPIO Pins
        /// </summary>
        /// <param name="bGPIONumber">[input] GPIO Number</param>
        /// <param name="bGPIOData">[output] has read GPIO runtime data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be 1 , otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_ReadSPIGPIO(byte bGPIONumber,
                                                   byte[] bGPIOData,
                                                   uint uiLengthOfData,
                                                   uint uiResidueData
                                                   );
        /// <summary>
        /// The SPI2_ReadInterrupt function gets active interrupt information.
        /// If there was no active interrupt, it returns SPI_No_Interrupt error code.
        /// After getting active interrupt information, it clears receive active interrupt information.
        /// </summary>
        /// <param name="bGPIONumber">[input] GPIO number</param>
        /// <param name="bGPIOData">[output] has interrupt active signal level if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be 1, otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_ReadInterrupt(byte bGPIONumber,
                                                     byte[] bGPIOData,
                                                     uint uiLengthOfData,
                                                     uint uiResidueData
                                                    );
        /// <summary>
        /// The SPI2_WriteRegisterAddress function can be used to write 8-bit values to 8- or 32-bit addresses.
        /// </summary>
        /// <param name="bCommand">[input] has write command data information if function succeed</param>
        /// <param name="bRegisterData">[input] has write register data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be greater than 0, otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_WriteRegisterAddress(byte[] bCommand,
                                                            byte[] bRegisterData,
                                                            uint uiLengthOfData,
                                                            uint uiResidueData
                                                           );

        /// <summary>
        /// The SPI2_ReadLoopBackData function returns sent data.
        /// </summary>
        /// <param name="bRegisterData">[output] has the returned data if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be greater than 0, otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_ReadLoopBackData( byte[] bRegisterData,
                                                         uint uiLengthOfData,
                                                         uint uiResidueData
                                                       );
        /// <summary>
        /// The SPI2_ReadRegisterAddress function can be used to read 8 or 32bit addresses. When call this function, user should pass length of data.
        /// </summary>
        /// <param name="bCommand">[input] has read command data information if function succeed</param>
        /// <param name="bRegisterData">[output] has read register data information if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be greater than 0, otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_ReadRegisterAddress(byte[] bCommand,
                                                           byte[] bRegisterData,
                                                           uint uiLengthOfData,
                                                           uint uiResidueData
                                                          );

        /// <summary>
        /// The SPI2_AnalogSettings function sends the analog settings packet to the board.
        /// </summary>
        /// <param name="bCommand">[input] has analog settings packet including reference parameters and other data.</param>
        /// <param name="uiLengthOfData">[input] input data length except channel number and reference</param>
        /// <param name="uiResidueData">[input] must be 0, If not function returns SPI_Length_Error error
        ///                             code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_AnalogSettings(byte[] bCommand,
                                                      uint uiLengthOfData,
                                                      uint uiResidueData
                                                     );

        /// <summary>
        /// The SPI2_AnalogReadData function reads the analog data of a channel.
        /// </summary>
        /// <param name="bChannelNumber">[input] channel number (1~4)</param>
        /// <param name="bData">[output] has analog data if function succeed</param>
        /// <param name="uiLengthOfData">[input] must be 2, otherwise function returns SPI_Length_Error error code</param>
        /// <param name="uiResidueData">[input] must be 0, otherwise function returns SPI_Length_Error error code</param>
        /// <returns>Function_Success: Returns 0 if this function finished successfully.
        /// Otherwise, it returns Function error code.</returns>
        [DllImport(DEFAULT_DLL_PATH, CharSet = CharSet.Auto)]
        public static extern uint SPI2_AnalogReadData(byte bChannelNumber,
                                                      byte[] bData,
                                                      uint uiLengthOfData,
                                                      uint uiResidueData
                                                     );
        #endregion

        /// <summary>Default constructor.</summary>
        /// <remarks>
        /// This is the default constructor for the <see cref="BELVITORBoardSPI30p"/> class.
        /// </remarks>
        /// <param name="ID">The ID to be assigned to the board.</param>
        /// <param name="CPHA">The clock phase: false = leading  edge, true = trailing  edge.</param>
        /// <param name="CPOL">The clock polarity: false = low at idle, true = high at idle.</param>
        /// <param name="clkspd">The clock speed.</param>
        /// <param name="ndev">The number of devives in the SPI bus.</param>
        public BELVITORBoardSPI30p(int ID, bool CPHA, bool CPOL, BRPrescaler clkspd, int ndev)
            : base(ID)
        {
            // 0x14 is 20 GPIOs. Pins are numbered from 1, so array index i holds pin i + 1.
            int cnt = 0x14;

            _interface = CommInterface.SPI_30;
            // The values go through the property setters, which also clear _initialized and raise
            // SPIConfigurationChanged when the value differs from the field default.
            this.CPHA = CPHA;
            this.CPOL = CPOL;
            _baudrate = clkspd;
            this.DeviceCount = ndev;
            _gpiolist = new GPIO[cnt];
            
            for (int i = 0; i < cnt; i++)
            {
                bool pwm, adc;

                // PWM_GPIOS and ADC_GPIOS hold 1-based pin numbers, so they are searched with i +
                // 1.
                pwm = (Array.IndexOf<int>(PWM_GPIOS, i + 1) >= 0);
                adc = (Array.IndexOf<int>(ADC_GPIOS, i + 1) >= 0);
                // Every pin starts in INPUT mode on this side; nothing is sent to the board here.
                _gpiolist[i] = new GPIO(this, i + 1, adc, pwm, GPIOMode.INPUT);
            }
        }
        /// <summary>Default constructor.</summary>
        /// <remarks>
        /// This is the default constructor for the <see cref="BELVITORBoardSPI30p"/> class, with default communication ID.
        /// </remarks>
        /// <param name="CPHA">The clock phase: false = leading  edge, true = trailing  edge.</param>
        /// <param name="CPOL">The clock polarity: false = low at idle, true = high at idle.</param>
        /// <param name="clkspd">The clock speed.</param>
        /// <param name="ndev">The number of devives in the SPI bus.</param>
        public BELVITORBoardSPI30p(bool CPHA, bool CPOL, BRPrescaler clkspd, int ndev)
            : this(0, CPHA, CPOL, clkspd, ndev)
        { }
        /// <summary>Default constructor.</summary>
        /// <remarks>
        /// This is the default constructor for the <see cref="BELVITORBoardSPI30p"/> class, with default communication ID, 
        /// and default SPI settings.
        /// </remarks>
        public BELVITORBoardSPI30p() : this(0, true, true, BRPrescaler.BR_4MHz, 1)
        { }

        /// <summary>ConnectBoard Method</summary>
        /// <remarks>Connects to the Universal Interface board.</remarks>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int ConnectBoard()
        {
            int irc;

            // An already connected board returns 1 without calling the native connect again and
            // without raising any connection event.
            if (_connected) return 1;

            // The native call returns 0 on success or an unsigned error code, and negating it
            // makes every failure a negative int. Code 5, for example, becomes -5.
            irc = (int)-SPI2_Connect();
            _lastError = irc;

            // Any nonzero result counts as failure here, while ResetBoard treats only negative
            // results as failure.
            if (irc != 0)
            {
                onBoardConnectionFail();
                return irc;
            }
            else
            {
                onBoardConnection();
                return irc;
            }
        }
        /// <summary>DisconnectBoard Method</summary>
        /// <remarks>Disconnects from the Universal Interface board.</remarks>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int DisconnectBoard()
        {
            int irc;

            irc = (int)-SPI2_Disconnect();
            _lastError = irc;

            if (irc != 0)
            {
                onBoardDisconnectionFail();
                return irc;
            }
            else
            {
                onBoardDisconnection();
                return irc;
            }
        }
        /// <summary>ResetBoard Method</summary>
        /// <remarks>Resets the hardware of the Universal Interface board.</remarks>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int ResetBoard()
        {
            int irc;

            
            irc = (int)-SPI2_Reset();
            _lastError = irc;

            // Because of the negation any nonzero native code is negative here, so this check
            // matches the != 0 test used in ConnectBoard.
            if (irc < 0)
            {
                onBoardResetFail();
                return irc;
            }
            else
            {
                onBoardReset();
                return irc;
            }
        }
        /// <summary>ReadFWVersion Method</summary>
        /// <remarks>Not supported by this board; always returns 0 and a null version.</remarks>
        /// <param name="fwver">[output] Always null.</param>
        /// <returns>Returns 0.</returns>
        public override int ReadFWVersion(out byte[] fwver)
        {
            fwver = null;
            return 0;
        }
        /// <summary>InitBoard Method</summary>
        /// <remarks>Initiates the Universal Interface board.</remarks>
        /// <returns>Returns the board ID if function passed. Returns negative if function failed.</returns>
        public override int InitBoard()
        {
            int irc;
            // The phase and polarity fields are mapped to 0 or 1 because WriteSPISettings tests
            // them with > 0.
            int phase = _cpha ? 0x01 : 0x00;
            int pol = _cpol ? 0x01 : 0x00;
            
            // SPI communication has to be initialised before the settings are written, and a
            // failure here skips the settings write.
            irc = this.InitSPI();
            _lastError = irc;

            if (irc < 0)
            {
                _initialized = false;
                onBoardInitFail();
                return irc;
            }
            // Throws ArgumentOutOfRangeException when _ndev is 0. The DeviceCount setter allows 0,
            // so such a board can be built but its InitBoard will throw.
            irc = this.WriteSPISettings(phase, pol, _baudrate, _ndev);
            _lastError = irc;

            if (irc < 0)
            {
                _initialized = false;
                onBoardInitFail();
                return irc;
            }

            _initialized = true;
            onBoardInitOK();
            // On success this returns the board ID rather than the native result, so callers treat
            // any non-negative value as success.
            return _ID;
        }

        /// <summary>WriteGPIOSettings Method</summary>
        /// <remarks>Writes the GPIO configuration in the Universal Interface board.</remarks>
        /// <param name="GPIO">The number of the GPIO.</param>
        /// <param name="mode">The configuration of the GPIO.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int WriteGPIOSettings(int GPIO, GPIOMode mode)
        {
            byte[] set = new byte[4];
            int irc;

            // Only negative numbers are rejected. Values above 255 are truncated by the byte cast,
            // so 257 would address pin 1.
            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");

            // The packet is 4 bytes: pin number followed by three mode flag bytes. The lengths
            // passed to the native call are 0, so the native side takes the size from the packet
            // itself.
            set[0] = (byte)GPIO;
            switch (mode)
            {
                // Each mode is a fixed 3-byte flag pattern the firmware expects; changing one byte
                // selects a different mode.
                case GPIOMode.INPUT:
                    set[1] = 0x00;
                    set[2] = 0x00;
                    set[3] = 0x00;
                    break;
                case GPIOMode.INPUT_PULLUPPED:
                    set[1] = 0x00;
                    set[2] = 0x00;
                    set[3] = 0x01;
                    break;
                case GPIOMode.OUTPUT:
                    set[1] = 0x01;
                    set[2] = 0x01;
                    set[3] = 0x00;
                    break;
                case GPIOMode.INTERRUPT_FALLINGEDGE:
                    set[1] = 0x00;
                    set[2] = 0x01;
                    set[3] = 0x00;
                    break;
                case GPIOMode.INTERRUPT_RISINGEDGE:
                    set[1] = 0x00;
                    set[2] = 0x01;
                    set[3] = 0x01;
                    break;
                case GPIOMode.OPEN_DRAIN:
                    set[1] = 0x01;
                    set[2] = 0x00;
                    set[3] = 0x00;
                    break;
                // Modes not listed above send the same pattern as INPUT.
                default:
                    set[1] = 0x00;
                    set[2] = 0x00;
                    set[3] = 0x00;
                    break;
            }

            irc = (int)-SPI2_WriteGPIOSetting(set, 0, 0);
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }
        /// <summary>WriteGPIOPWMSettings Method</summary>
        /// <remarks>Writes the frequency and duty cycle of the PWM generator on the Universal Interface board.</remarks>
        /// <param name="GPIO">The number of the GPIO.</param>
        /// <param name="freq">The PWM frequency in Hertz.</param>
        /// <param name="dutycycle">The PWM duty cycle, must be smaller or equals to 100.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int WriteGPIOPWMSettings(int GPIO, int freq, int dutycycle)
        {
            byte[] cmd;
            byte[] f, d;
            int irc;

            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");
            // A duty cycle from 0 to 100 inclusive is accepted, and a non-short-circuit OR tests
            // both bounds.
            if (dutycycle > 100 | dutycycle < 0) throw new ArgumentOutOfRangeException("dutycycle");
            if (freq < 0) throw new ArgumentOutOfRangeException("freq");

            // Both values become 2-byte arrays that are written in reversed order. For freq 1000
            // (0x03E8) the command gets f[1] then f[0]. Frequencies above 65535 do not fit in 2
            // bytes.
            f = myByteConverter.toByteArray(freq, 2);
            d = myByteConverter.toByteArray(dutycycle, 2);
            // The pin number is sent both as the separate argument and as the first command byte.
            cmd = new byte[] { (byte)GPIO, f[1], f[0], d[1], d[0] };

            irc = (int)-SPI2_WriteSPIPWMSetting((byte)GPIO, cmd, 0, 0);
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }
        /// <summary>WriteGPIO Method</summary>
        /// <remarks>Writes the value of a GPIO when it is configured as Output with <see cref="BELVITORBoard.WriteGPIOSettings"/>.</remarks>
        /// <param name="GPIO">The GPIO number.</param>
        /// <param name="value">The value of the GPIO.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int WriteGPIO(int GPIO, int value)
        {
            // Only val[0] is sent, because the length passed is 1; any positive value writes 1 and
            // zero or negative writes 0.
            byte[] val = new byte[20];
            int irc = 0;

            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");

            val[0] = (byte)((value > 0) ? 1 : 0);

            // The lock keeps the busy wait and the GPIO write together, so another thread locking
            // the same board cannot use the bus in between. Code elsewhere that locks this
            // instance will contend with it.
            lock (this)
            {
                try
                {
                    SPI_BUSYTimeout busy = new SPI_BUSYTimeout(this, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
                    irc = busy.WaitForSPI();
                    // A failed status read is reported but does not stop the write: irc is
                    // overwritten on the next line, so the returned code comes from the GPIO write
                    // alone.
                    if (irc < 0) onCommunicationError();
                }
                catch (TimeoutException)
                {
                    this.onCommunicationError();
                    // -255 marks a busy-wait timeout and sits outside the negated native error
                    // codes set elsewhere.
                    return -255;
                }
                
                irc = (int)-SPI2_WriteSPIGPIO((byte)GPIO, val, 1, 0);
            }

            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return (irc);
        }
        /// <summary>ReadGPIO Method</summary>
        /// <remarks>Reads the value of a GPIO when it is configured as Input with <see cref="BELVITORBoard.WriteGPIOSettings"/>.</remarks>
        /// <param name="GPIO">The GPIO number.</param>
        /// <param name="value">[output] The value of the GPIO.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int ReadGPIO(int GPIO, out int value)
        {
            byte[] val = new byte[20];
            int irc = 0;
            value = 0;

            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");

            lock (this)
            {
                try
                {
                    SPI_BUSYTimeout busy = new SPI_BUSYTimeout(this, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
                    irc = busy.WaitForSPI();
                    if (irc < 0) onCommunicationError();
                }
                catch (TimeoutException)
                {
                    this.onCommunicationError();
                    return -255;
                }
                
                // Only 1 byte is requested; the 20-byte buffer is larger than needed.
                irc = (int)-SPI2_ReadSPIGPIO((byte)GPIO, val, 1, 0);
            }
            
                // Runs even when the native read failed; then value is whatever the buffer held,
                // normally 0.
                value = val[0];

            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return (irc);
        }
        /// <summary>ReadGPIOInterrupt Method</summary>
        /// <remarks>Reads the status of an interrupt on a GPIO configured with <see cref="BELVITORBoard.WriteGPIOSettings"/>.</remarks>
        /// <param name="GPIO">The GPIO number.</param>
        /// <param name="interrupt">[output] The status of the interrupt.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public override int ReadGPIOInterrupt(int GPIO, out bool interrupt)
        {
            byte[] val = new byte[20];
            int irc = 0;

            if (GPIO < 0) throw new ArgumentOutOfRangeException("GPIO");

            // Unlike ReadGPIO and WriteGPIO there is no busy wait or lock before this call. The
            // native side clears the pending interrupt once it is read, so each interrupt is
            // reported only once.
            irc = -(int)SPI2_ReadInterrupt((byte)GPIO, val, 1, 0);
            // Any nonzero level byte counts as an interrupt, and the output is set even when the
            // call failed.
            interrupt = val[0] > 0;
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return (irc);
        }
        /// <summary>WriteADCSettings Method</summary>
        /// <remarks>Not supported by this board; always returns 0.</remarks>
        /// <param name="nbit">The number of bits of the ADC.</param>
        /// <param name="st">The sampling time of hte ADC.</param>
        /// <returns>Returns 0.</returns>
        public override int WriteADCSettings(ADCNbit nbit, ADCSamplingTime st)
        {
            return 0;
        }
        /// <summary>ReadADCData Method</summary>
        /// <remarks>Not supported by this board; always returns 0 and null data.</remarks>
        /// <param name="channel">The ADC number.</param>
        /// <param name="nbyte">The number of bytes to be read, according to the ADC setting.</param>
        /// <param name="data">[output] Always null.</param>
        /// <returns>Returns 0.</returns>
        public override int ReadADCData(int channel, int nbyte, out byte[] data)
        {
            data = null;
            return 0;
        }
        /// <summary>Gets or sets the number of devices connected to the SPI bus.</summary>
        /// <value>The number of devices connected to the SPI bus.</value>
        /// <returns>Returns the number of devices connected to the SPI bus.</returns>
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <seealso cref="ClockSpeed">ClockSpeed Property</seealso>
        /// <seealso cref="CPHA">CPHA Property</seealso>
        /// <seealso cref="CPOL">CPOL Property</seealso>
        public virtual int DeviceCount
        {
            get { return _ndev; }
            set
            {
                // Zero is accepted here, but WriteSPISettings throws for fewer than 1 device, so a
                // count of 0 only fails once InitBoard runs.
                if (value < 0) throw new ArgumentOutOfRangeException();
                // The board must be re-initialised for a new value to take effect. The event fires
                // before the field changes, so handlers that read DeviceCount still see the old
                // value.
                if (_ndev != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _ndev = value;
            }
        }
        /// <summary>Gets or sets the clock phase, CPHA.</summary>
        /// <value>The clock phase.</value>
        /// <returns>Returns true if CPHA = high/trailing edge, and false if CPHA = low/leading edge.</returns>
        /// <seealso cref="ClockSpeed">ClockSpeed Property</seealso>
        /// <seealso cref="CPOL">CPOL Property</seealso>
        /// <seealso cref="DeviceCount">DeviceCount Property</seealso>
        public virtual bool CPHA
        {
            get { return _cpha; }
            set
            {
                // Same pattern as DeviceCount: the event fires before the new phase is stored.
                if (_cpha != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _cpha = value;
            }
        }
        /// <summary>Gets or sets the clock polarity, CPOL.</summary>
        /// <value>The clock polarity.</value>
        /// <returns>Returns true if CPOL = high idle, and false if CPOL = low idle.</returns>
        /// <seealso cref="ClockSpeed">ClockSpeed Property</seealso>
        /// <seealso cref="DeviceCount">DeviceCount Property</seealso>
        /// <seealso cref="CPHA">CPHA Property</seealso>
        public virtual bool CPOL
        {
            get { return _cpol; }
            set
            {
                // Same pattern as DeviceCount: the event fires before the new polarity is stored.
                if (_cpol != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _cpol = value;
            }
        }
        /// <summary>Gets or sets the clock speed of the SPI bus.</summary>
        /// <value>The clock speed, in frequency values.</value>
        /// <returns>Returns the clock frequency in <see cref="BRPrescaler"/> enumeration.</returns>
        /// <seealso cref="DeviceCount">DeviceCount Property</seealso>
        /// <seealso cref="CPHA">CPHA Property</seealso>
        /// <seealso cref="CPOL">CPOL Property</seealso>
        public virtual BRPrescaler ClockSpeed
        {
            get { return _baudrate; }
            set
            {
                // Same pattern as DeviceCount: the event fires before the new speed is stored.
                if (_baudrate != value)
                {
                    _initialized = false;
                    onSPIConfigurationChanged();
                }
                _baudrate = value;
            }
        }
        /// <summary>InitSPI Method</summary>
        /// <remarks>Initiates the SPI communication interface.</remarks>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int InitSPI()
        {
            int irc = (int)-SPI2_InitSPICommunication();
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }
        /// <summary>WriteSPISettings Method</summary>
        /// <remarks>Writes the SPI settings in the board.</remarks>
        /// <param name="CPHA">Clock phase: 0 = leading edge, 1 = trailing edge.</param>
        /// <param name="CPOL">Clock polarity: 0 = low at idle, 1 = high at idle.</param>
        /// <param name="BaudRate">The clock rate to be used, according to the prescaler.</param>
        /// <param name="nDevices">The number of devices in the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int WriteSPISettings(int CPHA, int CPOL, BRPrescaler BaudRate, int nDevices)
        {
            byte[] bdr;
            byte[] set = new byte[6];
            int irc;

            // Zero or negative device counts throw before anything is sent to the board.
            if (nDevices <= 0)
                throw new ArgumentOutOfRangeException();

            set[0] = (byte)((CPHA > 0) ? 0x01 : 0x00);
            set[1] = (byte)((CPOL > 0) ? 0x01 : 0x00);
            // set[2] flags a multi-device bus: 1 when there is more than one device, otherwise 0.
            // set[3] carries the count itself, truncated to a byte, so 256 devices would send 0.
            set[2] = (byte)((nDevices > 0x01) ? 0x01 : 0x00);
            set[3] = (byte)nDevices;
            // The BRPrescaler value is sent as 2 bytes, reversed in the same way as the PWM
            // values, so the enum values must fit in 16 bits.
            bdr = myByteConverter.toByteArray((int)BaudRate, 2);
            set[4] = bdr[1];
            set[5] = bdr[0];

            irc = (int)-SPI2_WriteSPISettings(set, 0, 0);
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }

        /// <summary>ReadSPIStatus Method</summary>
        /// <remarks>Reads the status of the SPI interface.</remarks>
        /// <param name="status">[output] Returns 0 if the SPI bus is idle, and 1 if the SPI bus is busy.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int ReadSPIStatus(out byte status)
        {
            byte[] cmd, val;
            int irc;

            cmd = new byte[1];
            val = new byte[20];

            // Only the first returned byte is used, and the cmd buffer receives output that is
            // ignored here.
            irc = (int)-SPI2_ReadSPIStatus(cmd, val, 1, 0);
            status = val[0];
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }

        /// <summary>WriteSPI Method</summary>
        /// <remarks>Writes n bytes in the SPI bus.</remarks>
        /// <param name="Addr">The first address to be written on the SPI bus, as a 32-bit integer.</param>
        /// <param name="nByteAddr">The number of bytes to be written on the SPI address field.</param>
        /// <param name="bData">A byte vector containing the data to be written on the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int WriteSPI(int Addr, int nByteAddr, byte[] bData)
        {
            // Throws NullReferenceException on a null bData before the null check in the final
            // overload can run.
            return WriteSPI(Addr, nByteAddr, bData, bData.Length);
        }
        /// <summary>WriteSPI Method</summary>
        /// <remarks>Writes n bytes in the SPI bus, without address field.</remarks>
        /// <param name="bData">A byte vector containing the data to be written on the SPI bus.</param>
        /// <param name="nByteData">The number of bytes in <paramref name="bData"/> to be written.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int WriteSPI(byte[] bData, int nByteData)
        {
            byte[] dummy;
            dummy = new byte[1];
            // A 1-byte dummy address with nByteAddr 0 sends a transfer with no address field; the
            // dummy byte still fills the first slot of the padded address.
            return WriteSPI(dummy, 0, bData, nByteData);
        }
        /// <summary>WriteSPI Method</summary>
        /// <remarks>Writes all bytes of a vector in the SPI bus, without address field.</remarks>
        /// <param name="bData">A byte vector containing the data to be written on the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int WriteSPI(byte[] bData)
        {
            byte[] dummy;
            dummy = new byte[1];
            return WriteSPI(dummy, 0, bData, bData.Length);
        }
        /// <summary>WriteSPI Method</summary>
        /// <remarks>Writes n bytes in the SPI bus.</remarks>
        /// <param name="Addr">The first address to be written on the SPI bus, as a 32-bit integer.</param>
        /// <param name="nByteAddr">The number of bytes to be written on the SPI address field.</param>
        /// <param name="bData">A byte vector containing the data to be written on the SPI bus.</param>
        /// <param name="nByteData">The number of bytes in <paramref name="bData"/> to be written.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int WriteSPI(int Addr, int nByteAddr, byte[] bData, int nByteData)
        {
            // The address is expanded to 4 bytes; nByteAddr decides how many of them the dongle
            // puts on the bus.
            byte[] bAddr = myByteConverter.toByteArray(Addr, 0x04);
            return WriteSPI(bAddr, nByteAddr, bData, nByteData);
        }
        /// <summary>WriteSPI Method</summary>
        /// <remarks>Writes n bytes in the SPI bus.</remarks>
        /// <param name="bAddr">The bytes to be written on the address field of the SPI bus.</param>
        /// <param name="nByteAddr">The number of bytes to be written on the SPI address field.</param>
        /// <param name="bData">A byte vector containing the data to be written on the SPI bus.</param>
        /// <param name="nByteData">The number of bytes in <paramref name="bData"/> to be written.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <exception cref="ArgumentNullException" />
        public int WriteSPI(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData)
        {
            byte[] cmd = new byte[5], dot, addr;
            int irc;

            // The address is copied into a fixed 4-byte buffer so the shorter arrays from the
            // no-address overloads still fill all four command slots. A bAddr longer than 4 bytes
            // makes CopyTo throw.
            byte[] adr = new byte[4];
            addr = adr;
            if (bAddr == null) throw new ArgumentNullException("bAddr");
            if (bData == null) throw new ArgumentNullException("bData");
            if ((nByteData < 0) | (nByteData > bData.Length)) throw new ArgumentOutOfRangeException("nByteData");
            // At most 4 address bytes are accepted, and never more than bAddr holds.
            if ((nByteAddr < 0) | (nByteAddr > 0x04) | (nByteAddr > bAddr.Length)) throw new ArgumentOutOfRangeException("nByteAddr");

            bAddr.CopyTo(addr, 0);

            // Command layout: address byte count, then the 4 address bytes in reversed order. For
            // an int address the byte order therefore depends on what toByteArray produces.
            cmd[0] = (byte)nByteAddr;
            cmd[1] = addr[3];
            cmd[2] = addr[2];
            cmd[3] = addr[1];
            cmd[4] = addr[0];

            // dot receives a trimmed copy, but the native call is given bData together with the
            // length, so only the first nByteData bytes are meant to be sent.
            dot = new byte[nByteData];
            Buffer.BlockCopy(bData, 0, dot, 0, nByteData);

            // nByteData 0 passes the checks above, and the native side rejects a zero length with
            // its length error.
            irc = (int)-SPI2_WriteRegisterAddress(cmd, bData, (uint)nByteData, 0);
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }

        /// <summary>ReadLoopBackData Method</summary>
        /// <remarks>Writes and read n bytes from the SPI bus. The bytes received are the same as the bytes that were sent.</remarks>
        /// <param name="bData">[output] A byte vector containing the bytes returned from the SPI bus.</param>
        /// <param name="nByteData">The number of bytes to be written and returned on the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int ReadLoopBackData( out byte[] bData, int nByteData)
        {
            int irc;

            // A zero length is refused here because the native call requires a length above zero.
            if (nByteData <= 0) throw new ArgumentOutOfRangeException();

            bData = new byte[nByteData];

            irc = (int)-SPI2_ReadLoopBackData(bData, (uint)nByteData, 0);
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }
        /// <summary>ReadSPI Method</summary>
        /// <remarks>Reads n bytes from the SPI bus, without address field.</remarks>
        /// <param name="bData">[output] A byte vector, with <paramref name="nByteData"/> long, containing the bytes returned from the SPI bus.</param>
        /// <param name="nByteData">The number of bytes to be read from the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int ReadSPI(out byte[] bData, int nByteData)
        {
            byte[] dummy;
            dummy = new byte[1];
            // Passes a dummy 1-byte address with zero address bytes, which gives a read with no
            // address field.
            return ReadSPI(dummy, 0, out bData, nByteData);
        }
        /// <summary>ReadSPI Method</summary>
        /// <remarks>Reads n bytes from the SPI bus.</remarks>
        /// <param name="Addr">The first address to be written on the SPI bus, as a 32-bit integer.</param>
        /// <param name="nByteAddr">The number of bytes to be written on the SPI address field.</param>
        /// <param name="bData">[output] A byte vector, with <paramref name="nByteData"/> long, containing the bytes returned from the SPI bus.</param>
        /// <param name="nByteData">The number of bytes to be read from the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        public int ReadSPI(int Addr, int nByteAddr, out byte[] bData, int nByteData)
        {
            byte[] bAddr = myByteConverter.toByteArray(Addr, 0x04);
            return ReadSPI(bAddr, nByteAddr, out bData, nByteData);
        }
        /// <summary>ReadSPI Method</summary>
        /// <remarks>Reads n bytes from the SPI bus.</remarks>
        /// <param name="bAddr">The bytes to be written on the address field of the SPI bus.</param>
        /// <param name="nByteAddr">The number of bytes to be written on the SPI address field.</param>
        /// <param name="bData">[output] A byte vector, with <paramref name="nByteData"/> long, containing the bytes returned from the SPI bus.</param>
        /// <param name="nByteData">The number of bytes to be read from the SPI bus.</param>
        /// <returns>Returns positive if function passed. Returns negative if function failed.</returns>
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <exception cref="ArgumentNullException" />
        public int ReadSPI(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData)
        {

            byte[] cmd = new byte[5], addr;
            int irc;

            byte[] adr = new byte[4];
            addr = adr;
            if (bAddr == null) throw new ArgumentNullException("bAddr");
            // Unlike WriteSPI, a zero length throws, because the native read requires a length
            // above 0.
            if (nByteData <= 0) throw new ArgumentOutOfRangeException("nByteData");
            if ((nByteAddr < 0) | (nByteAddr > 0x04) | (nByteAddr > bAddr.Length)) throw new ArgumentOutOfRangeException("nByteAddr");


            bAddr.CopyTo(addr, 0);

            cmd[0] = (byte)nByteAddr;
            cmd[1] = addr[3];
            cmd[2] = addr[2];
            cmd[3] = addr[1];
            cmd[4] = addr[0];

            // A new buffer of exactly nByteData bytes is always returned, even when the read
            // fails.
            bData = new byte[nByteData];

            irc = (int)-SPI2_ReadRegisterAddress(cmd, bData, (uint)nByteData, 0);
            _lastError = irc;

            if (irc < 0)
                onCommunicationError();

            return irc;
        }

        /// <summary>Occurs when the SPI configuration changes.</summary>
        public event EventHandler SPIConfigurationChanged;

        /// <summary>Called when the SPI configuration changes.</summary>
        protected virtual void onSPIConfigurationChanged()
        {
            // The handler is read twice, so a handler removed on another thread between the check
            // and the call can cause a NullReferenceException.
            if (SPIConfigurationChanged != null)
                SPIConfigurationChanged(this, EventArgs.Empty);
        }

        /// <summary>Gets the communication interface.</summary>
        /// <value>The communication interface.</value>
        /// <returns>Returns the <see cref="CommInterface"/> of this device.</returns>
        public override CommInterface CommunicationInterface
        {
            get
            {
                return base.CommunicationInterface;
            }
        }
    }

    /// <summary>Definition of a BUSY waiting function with Timeout</summary>
    internal class SPI_BUSYTimeout
    {
        /// <summary>SPI_BUSY_TIMEOUT</summary>
        public const int SPI_BUSY_TIMEOUT = 2000;

        /// <summary>TimeoutValue</summary>
        public int TimeoutValue
        {
            get { return this._TimeoutValue; }
        }

        /// <summary>
        /// Stays -1 until the constructor stores the caller's timeout in milliseconds; the timer
        /// then fires once after that many milliseconds.
        /// </summary>
        private int _TimeoutValue = -1;
        private bool isTimeoutExpired = false;
        private ISPIInterface _SPIboard;
        
        /// <summary>Constructor</summary>
        public SPI_BUSYTimeout(ISPIInterface b, int timeout)
        {
            _SPIboard = b;
            _TimeoutValue = timeout;
        }

        /// <summary>WaitForSPI</summary>
        public int WaitForSPI()
        {
            int irc;
            byte stat;
            Timer TimeOutHandler;

            isTimeoutExpired = false;

            // The one-shot timer only raises a flag; the loop below checks it between status
            // reads, so the real wait can exceed the timeout by the length of one ReadSPIStatus
            // call. With the 2000 ms default, a status read that blocks for 300 ms can stretch the
            // wait to about 2300 ms.
            TimeOutHandler = new Timer(new TimerCallback(SPITimeoutExpired), null, _TimeoutValue, Timeout.Infinite);


            while (true)
            {
                irc = _SPIboard.ReadSPIStatus(out stat);
                // A failed status read ends the wait at once with that negative code.
                if (irc < 0) { TimeOutHandler.Dispose(); return irc; }
                // Zero means the bus is idle; any other status value counts as busy and keeps the
                // loop polling.
                if (stat == 0) break;
                // Idle is checked before the timeout flag, so a bus that turns idle exactly as the
                // timer fires still counts as success.
                if (isTimeoutExpired)
                {
                    TimeOutHandler.Dispose();
                    // Callers must catch this exception; WriteGPIO and ReadGPIO turn it into the
                    // return code -255.
                    throw new TimeoutException("SPI interface status is busy for a time longer than fixed timeout.");
                }

                // Sleep(0) only gives up the rest of the time slice, so the loop keeps polling the
                // dongle as fast as the driver answers rather than waiting a fixed interval.
                Thread.Sleep(0);

            }

            TimeOutHandler.Dispose();

            return 0;
        }

        private void SPITimeoutExpired(Object expired)
        {
            // Runs on a thread-pool thread while WaitForSPI polls on the caller's thread; the flag
            // is the only state the two share.
            isTimeoutExpired = true;
        }
    }
}
