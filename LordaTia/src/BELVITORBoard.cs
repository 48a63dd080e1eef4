/*
 * Defines the common state and operations of a board driver: an ID, a communication-interface tag,
 * a GPIO table, connected and initialized flags, and the last error code, plus abstract board,
 * GPIO and ADC operations that return int status codes. A derived class makes the hardware call,
 * stores the status in _lastError, then calls the matching protected on... method, which updates
 * _connected and _initialized before raising the public event. The error events read _lastError
 * when they are raised, so it must be assigned first. A successful connection clears the
 * initialized flag, so initialization has to follow every connect.
 */
using System;

namespace LordaTia
{
    public abstract class BELVITORBoard
    {
        #region PROPERTIES

        /// <summary>
        /// Status of the latest board-level call as a derived class stored it; LastErrorCode
        /// returns it, and every BoardErrorEventArgs raised in this class is built from it.
        /// </summary>
        protected int _lastError;
        protected int _ID;
        protected CommInterface _interface;

        protected bool _initialized;
        protected bool _connected;

        /// <summary>
        /// Not assigned by the base constructor, so GPIOCount and the indexer depend on a derived
        /// constructor having created this array.
        /// </summary>
        protected GPIO[] _gpiolist;

        public virtual int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public virtual CommInterface CommunicationInterface
        {
            get { return _interface; }
            set { _interface = value; }
        }

        public virtual bool Connected
        {
            get { return _connected; }
        }

        public virtual bool Initialized
        {
            get { return _initialized; }
        }

        public virtual int GPIOCount
        {
            get { return _gpiolist.Length; }
        }

        public virtual int LastErrorCode
        {
            get { return _lastError; }
        }

        /// <summary>
        /// Starts disconnected, uninitialized and with an UNDEFINED interface; derived constructors
        /// can then replace _interface and must fill _gpiolist.
        /// </summary>
        public BELVITORBoard(int ID)
        {
            _ID = ID;
            _interface = CommInterface.UNDEFINED;
            _connected = false;
            _initialized = false;
        }

        /// <summary>
        /// Looks a pin up by its GPIO.Number, not by array position, scanning linearly and stopping
        /// at the first match. With pins numbered from 1, as the UART boards create them, board[1]
        /// is _gpiolist[0]. A number that no pin carries, such as 0, throws
        /// IndexOutOfRangeException rather than returning null.
        /// </summary>
        public virtual GPIO this[int GPIONum]
        {
            get
            {
                GPIO g = null;
                foreach (GPIO gpio in this._gpiolist)
                {
                    if (gpio.Number == GPIONum)
                    {
                        g = gpio;
                        break;
                    }
                }
                if (g == null)
                {
                    throw new IndexOutOfRangeException();
                }
                return g;
            }
        }

        #endregion

        #region FUNCTIONS

        #region Board Levels    

        /// <summary>
        /// Connect to the board
        /// </summary>
        public abstract int ConnectBoard();

        /// <summary>
        /// Close the connection
        /// </summary>
        public abstract int DisconnectBoard();

        /// <summary>
        /// Before using the SDK functions, initialize the board once, after connecting
        /// </summary>
        public abstract int InitBoard();

        /// <summary>
        /// Reset the board SW
        /// </summary>
        public abstract int ResetBoard();

        /// <summary>
        /// Read the firmware version of the boards
        /// </summary>
        /// <param name="fwver">outputs
        /// {firmware major , firmware minor, firmware subversion, firmware year, firmware month, fimrware day}
        /// </param>
        public abstract int ReadFWVersion(out byte[] fwver);

        #endregion

        #region GPIO Configuration

        /// <summary>
        /// Set the appropriate GPIO settings
        /// </summary>
        /// <param name="mode">the GPIO mode</param>
        public abstract int WriteGPIOSettings(int gpio, GPIOMode mode);

        /// <summary>
        /// Set the PWM parameters
        /// </summary>
        public abstract int WriteGPIOPWMSettings(int gpio, int freq, int dutycycle);

        /// <summary>
        /// Read the value of a GPIO
        /// </summary>
        /// <param name="val">ouput, read value</param>
        public abstract int ReadGPIO(int gpio, out int val);

        /// <summary>
        /// Write the value of a specified GPIO
        /// </summary>
        /// <param name="gpio">gpio number</param>
        public abstract int WriteGPIO(int gpio, int val);

        /// <summary>
        /// Read the interrupt status of a GPIO
        /// </summary>
        /// <param name="interrupt">output</param>
        public abstract int ReadGPIOInterrupt(int gpio, out bool interrupt);

        /// <summary>
        /// Base settings of the ADC functions
        /// </summary>
        public abstract int WriteADCSettings(ADCNbit nbit, ADCSamplingTime st);

        /// <summary>
        /// Read the ADC channel
        /// </summary>
        public abstract int ReadADCData(int channel, int nbyte, out byte[] data);

        #endregion

        #endregion
        
        #region EVENTS

        #region Board Level: Event -> Virtual

        public event EventHandler BoardInitOK;
        /// <summary>
        /// The flag is set before subscribers run, so handlers already see Initialized as true.
        /// </summary>
        protected virtual void onBoardInitOK()
        {
            _initialized = true;
            if (this.BoardInitOK != null)
            {
                this.BoardInitOK(this, EventArgs.Empty);
            }
        }

        public event BoardErrorEventHandler BoardInitFail;
        /// <summary>
        /// Clears only the initialized flag and reports _lastError; Connected keeps its value.
        /// </summary>
        protected virtual void onBoardInitFail()
        {
            _initialized = false;
            if (this.BoardInitFail != null)
            {
                this.BoardInitFail(this, new BoardErrorEventArgs(_lastError));
            }
        }

        public event EventHandler BoardConnection;
        /// <summary>
        /// Every successful connection resets _initialized to false, so after a reconnect the board
        /// counts as uninitialized until initialization succeeds again.
        /// </summary>
        protected virtual void onBoardConnection()
        {
            _connected = true;
            _initialized = false;
            if (this.BoardConnection != null)
            {
                this.BoardConnection(this, EventArgs.Empty);
            }

        }

        public event BoardErrorEventHandler BoardConnectionFail;
        /// <summary>
        /// A failed connection clears both flags, whatever they were before.
        /// </summary>
        protected virtual void onBoardConnectionFail()
        {
            _connected = false;
            _initialized = false;
            if (this.BoardConnectionFail != null)
            {
                this.BoardConnectionFail(this, new BoardErrorEventArgs(_lastError));
            }

        }
        
        public event EventHandler BoardDisconnection;
        /// <summary>
        /// A successful disconnect clears both flags, so Initialized cannot stay true without a
        /// connection.
        /// </summary>
        protected virtual void onBoardDisconnection()
        {
            _connected = false;
            _initialized = false;
            if (this.BoardDisconnection != null)
            {
                this.BoardDisconnection(this, EventArgs.Empty);
            }
        }

        public event BoardErrorEventHandler BoardDisconnectionFail;
        /// <summary>
        /// A failed disconnect changes neither flag, so Connected and Initialized keep their
        /// previous values.
        /// </summary>
        protected virtual void onBoardDisconnectionFail()
        {
            if (this.BoardDisconnectionFail != null)
            {
                this.BoardDisconnectionFail(this, new BoardErrorEventArgs(_lastError));
            }
        }

        public event EventHandler BoardReset;
        /// <summary>
        /// A reset keeps _connected but clears _initialized, so the link stays up while the board
        /// needs initializing again.
        /// </summary>
        protected virtual void onBoardReset()
        {
            _initialized = false;

            if (this.BoardReset != null)
            {
                this.BoardReset(this, EventArgs.Empty);
            }
        }

        public event BoardErrorEventHandler BoardResetFail;
        /// <summary>
        /// A failed reset changes no flags; only the error code reaches subscribers.
        /// </summary>
        protected virtual void onBoardResetFail()
        {
            if (this.BoardResetFail != null)
            {
                this.BoardResetFail(this, new BoardErrorEventArgs(_lastError));
            }
        }

        public event BoardErrorEventHandler CommunicationError;
        /// <summary>
        /// Reports _lastError without touching Connected or Initialized.
        /// </summary>
        protected virtual void onCommunicationError()
        {
            if (this.CommunicationError != null)
            {
                this.CommunicationError(this, new BoardErrorEventArgs(_lastError));
            }
        }

        #endregion

        #endregion
        
    }
}
