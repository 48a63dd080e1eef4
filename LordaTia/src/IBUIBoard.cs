using System;
using LordaTia.I2C;
using LordaTia.UART;
using LordaTia.SPI;

namespace LordaTia
{
    /// <summary>
    /// A single pin of the board. Setting properties only changes local state; nothing reaches the
    /// hardware until WriteSettings succeeds. Read, Write and ReadInterrupt refuse to run while
    /// ModeSet is false.
    /// </summary>
    public class GPIO {
        public const int PWM_FREQUENCY_MAX = 8000;
        public const int PWM_DUTYCYCLE_MAX = 100;

        protected BELVITORBoard _board;
        protected GPIOMode _mode;
        protected bool _configured;
        protected bool _ADC;
        protected bool _PWM;
        protected int _num;
        protected int _PWMfreq;
        protected int _PWMdutycycle;
        protected ADCNbit _ADCresolution;
        protected ADCSamplingTime _ADCsamplingrate;

        /// <summary>
        /// PWM Frequency
        /// </summary>
        public virtual int PWMFrequency
        {
            get
            {
                return _PWMfreq;
            }
            set
            {
                // Both bounds are inclusive, so 0 through 8000 are accepted. The non-short-circuit
                // | is harmless here because both operands are plain comparisons.
                if (value > PWM_FREQUENCY_MAX | value < 0)
                    throw new ArgumentOutOfRangeException();
                // A changed frequency only invalidates the configuration while the pin is in PWM
                // mode. In any other mode the value is just stored and is sent the next time the
                // pin is switched to PWM.
                if (_PWMfreq != value & _mode == GPIOMode.PWM)
                    _configured = false;
                _PWMfreq = value;
            }
        }
        /// <summary>
        /// PWM Duty cycle (0 - 100%)
        /// </summary>
        public virtual int PWMDutyCycle
        {
            get
            {
                return _PWMdutycycle;
            }
            set
            {
                if (value > PWM_DUTYCYCLE_MAX | value < 0)
                    throw new ArgumentOutOfRangeException();
                // Same rule as PWMFrequency: a change only clears ModeSet while the pin is in PWM
                // mode.
                if (_PWMdutycycle != value & _mode == GPIOMode.PWM)
                    _configured = false;
                _PWMdutycycle = value;
            }
        }

        /// <summary>
        /// ADC resolution (8/12 bits)
        /// </summary>
        public virtual ADCNbit ADCResolution
        {
            get
            {
                return _ADCresolution;
            }
            set
            {
                // Changing the ADC settings never clears ModeSet, even in ADC mode, so
                // WriteSettings must be called explicitly for them to take effect.
                _ADCresolution = value;
            }
        }

        /// <summary>
        /// ADC Sampling rate
        /// </summary>
        public virtual ADCSamplingTime ADCSamplingTime
        {
            get
            {
                return _ADCsamplingrate;
            }
            set
            {
                _ADCsamplingrate = value;
            }
        }

        /// <summary>
        /// GPIO configuration mode.
        /// </summary>
        public virtual GPIOMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                // ModeSet is cleared before the feature checks. Requesting PWM or ADC on a pin
                // without that feature therefore throws, leaves the old mode in place, and still
                // marks the pin unconfigured.
                if (_mode != value)
                    _configured = false;
                if (value == GPIOMode.PWM & !_PWM)
                    throw new ArgumentException("PWM feature is not enabled");
                if (value == GPIOMode.ADC & !_ADC)
                    throw new ArgumentException("ADC feature is not enabled");
                _mode = value;
            }
        }
        /// <summary>
        /// Gets a value indicating wether the ADC feature is enabled for this GPIO
        /// </summary>
        public virtual bool ADCChannelEnabled
        {
            get
            {
                return _ADC;
            }
        }
        /// <summary>
        /// Gets a value indicating wether the PWM feature is enabled for this GPIO
        /// </summary>        
        public virtual bool PWMChannelEnabled
        {
            get
            {
                return _PWM;
            }
        }
        /// <summary>
        /// Gets a value indicating wether the GPIO configuration is ready.
        /// </summary>
        public virtual bool ModeSet
        {
            get
            {
                return _configured;
            }
        }

        /// <summary>
        /// Gets the GPIO number
        /// </summary>
        public virtual int Number
        {
            get
            {
                return _num;
            }
        }

        public GPIO (BELVITORBoard board,int n, bool adc, bool pwm, GPIOMode m) {
            if (board == null)
                throw new ArgumentNullException();
            // Pin numbers start at 1, and 0 or a negative number is rejected. The pin starts
            // unconfigured, so WriteSettings must run before any read or write.
            if (n <= 0)
                throw new ArgumentOutOfRangeException();
            _board = board;
            _num = n;
            _mode = m;
            _ADC = adc;
            _PWM = pwm;
        }

        public GPIO(BELVITORBoard board, int n, GPIOMode m)
            : this(board,n, false, false, m)
        {
        }

        /// <summary>
        /// Writes current settings into the board
        /// </summary>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        public virtual int WriteSettings()
		{
            // Error codes from the mode write and the PWM or ADC write are added together. Because
            // success is 0 and failure is negative, the sum is negative if either step fails. For
            // example, 0 + -1 gives -1.
            int err = _board.WriteGPIOSettings(_num, _mode);
            switch (_mode)
            {
                case GPIOMode.PWM:
                    err += _board.WriteGPIOPWMSettings(_num, _PWMfreq, _PWMdutycycle);
                    break;
                case GPIOMode.ADC:
                    // The ADC settings are passed without the pin number, so they apply board-wide
                    // and overwrite those written through any other ADC pin.
                    err += _board.WriteADCSettings(_ADCresolution, _ADCsamplingrate);
                    break;
            }
            // ModeSet becomes true only after every board write has succeeded, and either the
            // success event or the failure event is raised, never both.
            if (err >= 0)
            {
                _configured = true;
                onConfiguredGPIO();
            }
            else
                onConfiguringGPIOFail();
            return err;
		}

        /// <summary>
        /// Sends a GPIO reading request	
        /// </summary>
        /// <param name="val">Value read. Valid only if the function returned ok.</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        public virtual int Read(out int val)
        {
            if (!_configured)
            {
                val = 0;       
                onReadGPIOError();
                // The value -255 means "not configured" and is kept apart from board communication
                // errors. ReadGPIOError fires here without ReadingGPIO having fired first.
                return -255;
            }
            int err;
            // The value -1 means no value has been read yet. Handlers of ReadingGPIO see -1, while
            // handlers of ReadGPIO see the value actually read.
            GPIOEventArgs a = new GPIOEventArgs(_num,-1);
            onReadingGPIO(a);
            err = _board.ReadGPIO(_num, out val);
            a.Value = val;
            if (err < 0)
                onReadGPIOError();
            else
                onReadGPIO(a);
            return err;
        }
		
        /// <summary>
        /// Sends a GPIO write request
        /// </summary>
        /// <param name="val">Value to be written to GPIO</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        public virtual int Write(int val)
        {
            if (!_configured) {
                onWriteGPIOError();
                return -255;
            }
            int err;
            GPIOEventArgs a = new GPIOEventArgs(_num, val);
            onWritingGPIO(a);
            err = _board.WriteGPIO(_num, val);
            if (err < 0)
                onWriteGPIOError();
            else
                onWrittenGPIO(a);
            return err;
        }

        /// <summary>
        /// Reads a GPIO interruption.
        /// </summary>
        /// <param name="interrupt">Interrupt flag (valid only if the function returned OK)</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
		    public virtual int ReadInterrupt(out bool interrupt)
        {
          // interrupt must be assigned before the early return, as required of an out parameter.
          interrupt = false;
          if (!_configured)
          {
            onReadGPIOError();
            return -255;
          }
          int err;
          GPIOEventArgs a = new GPIOEventArgs(_num, -1);
          onReadingGPIO(a);
          err = _board.ReadGPIOInterrupt(_num, out interrupt);
          // The flag is passed to handlers as 1 or 0, because GPIOEventArgs carries an int.
          a.Value = interrupt ? 1 : 0;
          if (err < 0)
            onReadGPIOError();
          else
            onReadGPIO(a);

          return err;
        }

        /// <summary>
        /// Fires when a GPIO configuration attempt fails
        /// </summary>
        public event EventHandler ConfiguringGPIOFail;

        protected virtual void onConfiguringGPIOFail()
        {
            // The null check and the invocation read the field twice, so a handler removed on
            // another thread in between would cause a NullReferenceException. The other raisers
            // below follow the same pattern.
            if (ConfiguringGPIOFail != null) ConfiguringGPIOFail(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires when a GPIO configuration is succeeded
        /// </summary>
        public event EventHandler ConfiguredGPIO;

        protected virtual void onConfiguredGPIO()
        {
            if (ConfiguredGPIO != null) ConfiguredGPIO(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires when a GPIO write request is being processed
        /// </summary>
        public event GPIOEventHandler WritingGPIO;

        protected virtual void onWritingGPIO(GPIOEventArgs arg)
        {
            if (WritingGPIO != null) WritingGPIO(this, arg);
        }

        /// <summary>
        /// Fires when an error occurs during an attempt of writing
        /// </summary>
        public event EventHandler WriteGPIOError;

        protected virtual void onWriteGPIOError()
        {
            if (WriteGPIOError != null) WriteGPIOError(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires when a GPIO was succesfully written
        /// </summary>
        public event GPIOEventHandler WrittenGPIO;

        protected virtual void onWrittenGPIO(GPIOEventArgs arg)
        {
            if (WrittenGPIO != null) WrittenGPIO(this, arg);
        }

        /// <summary>
        /// Fires when a GPIO read request is being processed
        /// </summary>
        public event GPIOEventHandler ReadingGPIO;

        protected virtual void onReadingGPIO(GPIOEventArgs arg)
        {
            if (ReadingGPIO != null) ReadingGPIO(this, arg);
        }

        /// <summary>
        /// Fires when an error occurs during an attempt of reading
        /// </summary>
        public event EventHandler ReadGPIOError;

        protected virtual void onReadGPIOError()
        {
            if (ReadGPIOError != null) ReadGPIOError(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires when a GPIO value was succesfully read
        /// </summary>
        public event GPIOEventHandler ReadGPIO;

        protected virtual void onReadGPIO(GPIOEventArgs arg)
        {
            if (ReadGPIO != null) ReadGPIO(this, arg);
        }
    }

    /// <summary>
    /// These values are plain numeric identifiers. Keep them stable if they are exchanged with the
    /// board.
    /// </summary>
    public enum CommInterface
    {
        UNDEFINED = 0,
        SPI = 1,
        SPI_30 = 2,
        I2C = 3,
        I2C_30 = 4,
        UART = 5,
        UART_30 = 6,
        UART_30_2 = 7
    }

	/// <summary>
	/// The numeric values are passed to the board by WriteGPIOSettings, so reordering or
	/// renumbering them changes what the hardware receives.
	/// </summary>
	public enum GPIOMode {
		INPUT = 0,
		INPUT_PULLUPPED = 1,
		OUTPUT = 2,
		OPEN_DRAIN = 3,
		PWM = 4,
		INTERRUPT_RISINGEDGE = 5,
		INTERRUPT_FALLINGEDGE = 6,
        ADC = 7,
	}

    public enum ADCNbit {
        ADC8bit = 0,
        ADC12bit = 1,
    }

    /// <summary>
    /// Each value has its own single bit, from 1 through 128.
    /// </summary>
    public enum ADCSamplingTime : int
    {
        ST_1p5Cyc = 1, 
        ST_7p5Cyc = 2, 
        ST_13p5Cyc = 4, 
        ST_28p5Cyc = 8, 
        ST_41p5Cyc = 16, 
        ST_55p5Cyc = 32, 
        ST_71p5Cyc =64,
        ST_239p5Cyc = 128 
    };

    public delegate void BoardErrorEventHandler(object sender, BoardErrorEventArgs se);

    public delegate void GPIOEventHandler(object sender, GPIOEventArgs se);
    
}
