using System;


namespace xSpinFamily
{
    public class xSpinFamilyChain : LordaTia.SPI.SPIChain
    {
        /// <summary>
        /// The read buffer is sized to _MaxChainNodes + 1 (9 bytes), which matches the longest
        /// frame, the one used on a IBUUI_BOARD (daisy-chain) board.
        /// </summary>
        private const int _MaxChainNodes = 8;

        protected const int _GPIO_BUSY = 1;
        protected const int _GPIO_FLAG = 2;
        protected const int _GPIO_PWM = 3;
        protected const int _GPIO_RESET = 4;
        /// <summary>
        /// STBY and RESET share pin 4, so both names refer to the same GPIO.
        /// </summary>
        protected const int _GPIO_STBY = 4;

        protected int _pwmfreq = 100;
        protected int _pwmdc = 50;

        /// <summary>
        /// Busy output status. Low when device is moving. High when device has reached specified position.
        /// See documentation for further details.
        /// </summary>
        public bool BUSY
        {
            get
            {
                _board[_GPIO_BUSY].Read(out int level);
                // A pin level of 0 or less reads as true, so this property is true when the pin is
                // low.
                return level <= 0;
            }
        }

        /// <summary>
        /// Fault flag output status. Low for fault condition. See documentation for further details.
        /// </summary>
        public bool FLAG
        {
            get
            {
                _board[_GPIO_FLAG].Read(out int level);
                // True when the pin is low, which the summary describes as the fault condition.
                return level <= 0;
            }
        }

        /// <summary>
        /// Reset of STBY pin. Low to reset. Actually Reset/STBY.
        /// </summary>
        public bool RESET
        {
            get
            {
                _board[_GPIO_RESET].Read(out int level);
                return level <= 0;
            }
            set
            {
                // Setting true drives the pin to 0, and setting false drives it to 1.
                _board[_GPIO_RESET].Write(value ? 0 : 1);
            }
        }

        /// <summary>
        /// PWMFrequency for L6472 is not implemented in hardware!
        /// </summary>
        public int PWMFrequency
        {
            get
            {
                return _pwmfreq;
            }
            set
            {
                // Only negative values are rejected. Zero is accepted and passed on to the PWM
                // configuration, and the result of SetPWMcfg is ignored.
                if (value < 0) throw new ArgumentOutOfRangeException();
                _pwmfreq = value;
                SetPWMcfg();
            }
        }

        /// <summary>
        /// PWMDutyCycle For L6472 is not implemented in hardware!
        /// </summary>
        public int PWMDutyCycle
        {
            get
            {
                return _pwmdc;
            }
            set
            {
                // Only negative values are rejected, and the result of SetPWMcfg is ignored.
                if (value < 0) throw new ArgumentOutOfRangeException();
                _pwmdc = value;
                SetPWMcfg();
            }
        }

        public xSpinFamilyChain(LordaTia.BELVITORBoard board)
            : base(board)
        {
            // _autopackcatch is set before the events are linked.
            _autopackcatch = true; // All control should be handled through this class
            LinkGPIOEvents();
        }

        private void LinkGPIOEvents()
        {
            // With no board, no GPIO events are linked and ReadBUSY and ReadFLAG are never raised.
            if (_board == null) return;
            _board[_GPIO_BUSY].ReadGPIO += new LordaTia.GPIOEventHandler(onReadBUSY);
            _board[_GPIO_FLAG].ReadGPIO += new LordaTia.GPIOEventHandler(onReadFLAG);
        }

        /// <summary>
        /// Returns attached device by index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public new xSpinFamilyDevice this[int index]
        {
            get
            {
                return (xSpinFamilyDevice)base[index];
            }
        }

        /// <summary>
        /// Initializes the chain and the associated device.
        /// NOTE: Board Must Be Operational!
        /// </summary>
        /// <returns>Error code.</returns>
        public override int InitBoard()
        {
            // The base initialisation must succeed before any pin is configured. A negative code
            // is returned without a board reset.
            int result = base.InitBoard();
            if (result < 0)
                return result;
            // Setup BUSY & FLAG GPIOs
            result = _board.WriteGPIOSettings(_GPIO_FLAG, LordaTia.GPIOMode.INPUT_PULLUPPED);
            if (result < 0)
                return result;
            result = _board.WriteGPIOSettings(_GPIO_BUSY, LordaTia.GPIOMode.INPUT_PULLUPPED);
            if (result < 0)
                return result;
            result = _board.WriteGPIOSettings(_GPIO_STBY, LordaTia.GPIOMode.OUTPUT);
            if (result < 0)
                return result;
            // The indexes 1, 2 and 4 here are the same pins as _GPIO_BUSY, _GPIO_FLAG and
            // _GPIO_RESET.
            var busy = _board[1];
            var flag = _board[2];
            var rst = _board[4];
            // The pull-up settings above are written first, and then these two pins are switched
            // to plain INPUT through their own settings.
            busy.Mode = LordaTia.GPIOMode.INPUT;
            result = busy.WriteSettings();
            if (result < 0)
            {
                // From this point on, any failure resets the board before the error code is
                // returned.
                _board.ResetBoard();
                return result;
            }
            flag.Mode = LordaTia.GPIOMode.INPUT;
            result = flag.WriteSettings();
            if (result < 0)
            {
                _board.ResetBoard();
                return result;
            }
            result = SetPWMcfg();
            if (result < 0)
            {
                _board.ResetBoard();
                return result;
            }
            rst.Mode = LordaTia.GPIOMode.OUTPUT;
            result = rst.WriteSettings();
            if (result < 0)
            {
                _board.ResetBoard(); // try to reset board
                return result;
            }

            return result;
        }

        /// <summary>
        /// Enumerates attached devices of xSPIN Family. Max 8 devices (daisy chain).
        /// </summary>
        /// <param name="curBoardType">IBUUI_BOARD or LEGACY_BOARD</param>
        /// <returns>Number of devices attached to chain.</returns>
        public int EnumChain(BoardType curBoardType)
        {
            return EnumChain(curBoardType, DeviceType.L6470);
        }

        public int EnumChain(BoardType curBoardType, DeviceType dt)
        {
            int result = 0;
            // On an IBUUI_BOARD board the frame is one byte per possible node plus one, so 8 nodes give
            // a 9-byte transfer; any other board type sends a single byte and can detect at most
            // one device.
            int tempLength = (curBoardType == BoardType.IBUUI_BOARD) ? _MaxChainNodes + 1 : 
                1;
            byte[] tempReadBuffer = new byte[_MaxChainNodes + 1];
            int i;
            for (i = 0; i < tempLength; i++)
                tempReadBuffer[i] = 0xF8; // 11111000
            // Existing slaves are removed before probing, so a failed SPI step leaves the chain
            // with no devices.
            RemoveAllSlaves();
            result = _SPIboard.InitSPI();
            if (result < 0) return result;
            result = _SPIboard.WriteSPISettings(_SPIboard.CPHA ? 1 : 0, _SPIboard.CPOL ? 1 : 0, 
                LordaTia.SPI.BRPrescaler.BR_280kHz, tempLength);
            if (result < 0) return result;
            result = _SPIboard.WriteSPI(new byte[0], 0, tempReadBuffer, tempLength);
            if (result < 0) return result;
            result = _SPIboard.ReadLoopBackData(out tempReadBuffer, tempLength);
            if (result < 0) return result;
            int devCount = 0;
            int undefCount = 0;
            for (i = 0; i < tempLength; i++)
            {
                devCount += (tempReadBuffer[i] == 0) ? 1 : 0;
                undefCount += ((tempReadBuffer[i] == 0) || (tempReadBuffer[i] == 0xF8)) ? 0 : 1;
            }
            // Devices are registered only when no undefined byte was read and the count is between
            // 1 and _MaxChainNodes. Otherwise the chain is left empty and 0 is returned, which
            // cannot be told apart from finding no devices.
            if ((undefCount == 0) & (devCount < _MaxChainNodes + 1) & (devCount > 0))
            {
                // Register Devices
                var _devices = new xSpinFamilyDevice[devCount];
                for (i = 0; i < devCount; i++)
                    switch (dt)
                    {
                        case DeviceType.L6470:
                            _devices[i] = new L6470(i, string.Format("L6470-{0}", i));
                            break;
                        case DeviceType.L6480:
                            _devices[i] = new L6480(i, string.Format("L6480-{0}", i));
                            break;
                        case DeviceType.L6472:
                            _devices[i] = new L6472(i, string.Format("L6472-{0}", i));
                            break;
                        default:
                            _devices[i] = new xSpinFamilyDevice(i, string.Format("Generic-{0}", i), null);
                            break;
                    }
                base.Add(_devices);
                // InitBoard runs only after the devices are added. If it fails, its negative code
                // is returned instead of the device count.
                result = InitBoard();
                if (result >= 0)
                    result = devCount;
            }
            else
            {
                base.DevCount = 0;
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Writes the stored frequency and duty cycle, then switches pin _GPIO_PWM to PWM mode.
        /// Returns the board's result code.
        /// </summary>
        private int SetPWMcfg()
        {
            int result;
            var gpio = _board[_GPIO_PWM];
            gpio.PWMFrequency = _pwmfreq;
            gpio.PWMDutyCycle = _pwmdc;
            result = _board.WriteGPIOSettings(_GPIO_PWM, LordaTia.GPIOMode.PWM);
            return result;
        }

        #region GPIO Event Handling

        public event LordaTia.GPIOEventHandler ReadBUSY;
        protected virtual void onReadBUSY(object sender, LordaTia.GPIOEventArgs se)
        {
            // Handlers receive this chain as the sender, not the GPIO pin that raised the event.
            if (ReadBUSY != null)
            {
                ReadBUSY(this, se);
            }
        }
        public event LordaTia.GPIOEventHandler ReadFLAG;
        protected virtual void onReadFLAG(object sender, LordaTia.GPIOEventArgs se)
        {
            if (ReadFLAG != null)
            {
                ReadFLAG(this, se);
            }
        }

        #endregion
    }
}
