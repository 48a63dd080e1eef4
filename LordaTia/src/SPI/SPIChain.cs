using System;
using System.ComponentModel;
using System.Threading;

namespace LordaTia.SPI
{
	/// <summary>
	/// SPI device supporting class.
	/// This class is abstraction for SPI communication it send and receive data from the Slaves on SPI chain line.
	/// </summary>
	public class SPIChain
	{
		/// <summary>
		/// Max allowed number of slaves in SPI chain. 
		/// </summary>
		public const int MAX_DEVCOUNT = 16;
		/// <summary>
		/// Time for stopping communication thread.
		/// </summary>
		protected const int TPOLLING_STOP_TIMEOUT = 5000;
		/// <summary>
		/// Polling thread time stamp. How often polling thread handling little events like checking for data to send, check if data received correctly.
		/// </summary>
		protected const int TPOLLING_TIME = 500;


        /// <summary>
        /// BUSY pin timeout timer object. Used by WriteSPI override method to detect if there is no SPI slave ignoring master request.
        /// </summary>
        private SPI_BUSYTimeout SPITimeoutTimer;

		/// <summary>
		/// Base BRATAVIK board to perform communication with.
		/// </summary>
		protected BELVITORBoard _board;
		/// <summary>
		/// Interface to this BRATAVIK board.
		/// </summary>
		protected ISPIInterface _SPIboard;
		/// <summary>
		/// Indicate if board wait for answer.
		/// </summary>
		protected bool _waitans;
		/// <summary>
		/// Length of the data sended which was not clocked into the Slaves shift register and returned normaly.
		/// </summary>
		protected int _anslength;
		/// <summary>
		/// Indicate if board catch packets and raise packet ready event when full packet garect from SPI line.
		/// </summary>
		protected bool _autopackcatch;
		/// <summary>
		/// Raised when data packet is catched and ready.
		/// </summary>
		public event PackEventHandler PackReady;
		/// <summary>
		/// Raised when packet is lost.
		/// </summary>
		public event PackEventHandler PackLost;
		/// <summary>
		/// Polling thread.
		/// </summary>
		private Thread _TPolling;
		/// <summary>
		/// Pilling thread on/off flag.
		/// </summary>
		private bool _RunTPolling;


		/// <summary>
		/// Raised when slave was added to the chain.
		/// </summary>
		public event SlaveAddedEventHandler SlaveAdded;
		/// <summary>
		/// Raised before all slaves are removed.
		/// </summary>
		public event EventHandler ChainClearing;
		/// <summary>
		/// Raised when all slaves were removed.
		/// </summary>
		public event EventHandler ChainCleared;

		/// <summary>
		/// Raised when send operation begins.
		/// </summary>
		public event EventHandler SendBegin;
		/// <summary>
		/// Raised when send operation fails.
		/// </summary>
		public event EventHandler SendFail;
		/// <summary>
		/// Raised when send operation end normaly.
		/// </summary>
		public event EventHandler SendEnd;

		/// <summary>
		/// Raised when receive operation begins.
		/// </summary>
		public event EventHandler ReceiveBegin;
		/// <summary>
		/// Raised when receive operation fails.
		/// </summary>
		public event EventHandler ReceiveFail;
		/// <summary>
		/// Raised when receive operation end normaly.
		/// </summary>
		public event EventHandler ReceiveEnd;

		
		/// <summary>
		/// Raised when polling thread is starting.
		/// </summary>
		public event EventHandler CommunicationThreadStarting;
		/// <summary>
		/// Raised when polling thread is started.
		/// </summary>
		public event EventHandler CommunicationThreadStarted;
		/// <summary>
		/// Raised when polling thread is stopping.
		/// </summary>
		public event EventHandler CommunicationThreadStopping;
		/// <summary>
		/// Raised when polling thread is stopped.
		/// </summary>
		public event EventHandler CommunicationThreadStopped;
		/// <summary>
		/// Raised when polling thread stopped because of error.
		/// </summary>
		public event EventHandler CommunicationThreadError;


		/// <summary>
		/// Limit of internall loopback register. 
		/// </summary>
		protected int _clnlimit = 128;
		/// <summary>
		/// Slave devices collecion.
		/// </summary>
		protected SPISlave[] _slaves = new SPISlave[0];
        /// <summary>
        /// Semaphore object used for signaling polling thread to work.
        /// </summary>
        private EventWaitHandle _semaphore = new EventWaitHandle(false, EventResetMode.AutoReset);


		#region Properties
		/// <summary>
		/// Number of Slaves connected to thie SPI chain.
		/// </summary>
		public int DevCount
		{
			get { return _SPIboard.DeviceCount; }
			set 
			{
				// Only the upper bound is checked, and the slave array is not resized to match.
				if(value>MAX_DEVCOUNT) throw new ArgumentOutOfRangeException();
				_SPIboard.DeviceCount = value;
			}
		}
		/// <summary>
		/// Base BRATAVIK board used to perform communication throug SPI chain.
		/// </summary>
		public BELVITORBoard Board { get { return _board; } }
		/// <summary>
		/// True if SPI chain is initialized and prepared to work.
		/// </summary>
		public bool Initializated { get { return _board.Initialized; } }
		/// <summary>
		/// Number of BRATAVIK board implementing SPI interface handling this SPI chain.
		/// </summary>
		public int BoardID { get { return _board.ID; } }
		/// <summary>
		/// Clock phase indicator. True means that data on SO is sampled on MOSI strobe edge. False means that data on MOSI is sampled on SO strobe edge.
		/// </summary>
		public bool CPHA
		{
			get { return _SPIboard.CPHA; }
			set { _SPIboard.CPHA = value; }
		}
		/// <summary>
		/// If true strobe edge is from falling to rising else if false from falling to rising.
		/// </summary>
		public bool CPOL
		{
			get { return _SPIboard.CPOL; }
			set { _SPIboard.CPOL = value; }
		}
		/// <summary>
		/// SPI clock speed for SPI communication.
		/// </summary>
		public BRPrescaler ClockSpeed
		{
			get { return _SPIboard.ClockSpeed; }
			set { _SPIboard.ClockSpeed = value; }
		}
		/// <summary>
		/// If true received bytes shifted in SPI slaves chaine are checked for incomming packets.
		/// </summary>
		public bool AutoCatchReadyPacks
		{
			get { return _autopackcatch; }
			set 
			{
				_autopackcatch = value;
				if(_slaves != null)
					foreach(SPISlave d in _slaves)
						d.GetReadyPacksonEvent = _autopackcatch;
			}
		}
		/// <summary>
		/// Return number of bytes waiting for sending.
		/// </summary>
		/// <returns>Number of pending bytes</returns>
		public int PendingBytesCount
		{
			get
			{ 
				int i=0;
				if(_slaves != null)
					foreach(SPISlave d in _slaves)
						i = d.PendingTXBytes > i ? d.PendingTXBytes : i;
				return i;
			}
		}
		/// <summary>
		/// Return total number of catched readu packets.
		/// </summary>
		public int ReadyPacksCount
		{
			get
			{ 
				int count = 0;
				if(_slaves != null)
					foreach(SPISlave d in _slaves)
						count += d.ReadyPacks;

				return count;
			}
		}
		/// <summary>
		/// Return array of indexes of devices with ready packets
		/// </summary>
		/// <returns>Array of device indexes</returns>
		public int[] ReadyPacksDevices
		{
			get
			{
				if(_slaves == null) return null;
				int i = 0;
				// Sized by the board's device count, which Add keeps equal to the slave array
				// length.
				int[] aind = new int[this.DevCount];
				foreach(SPISlave d in _slaves)
					if(d.ReadyPacks>0)
					{
						aind[i] = d.ChainIndex;
						i++;
					}

				int[] aout = new int[i];
				Array.Copy( aind, aout, i );
				return aout;
			}
		}
		/// <summary>
		/// Return string messages for last occured error. 
		/// </summary>
		/// <returns>Error message from base BRATAVIK board</returns>
		public string ErrorMessage
		{
			get { return BELVITORErrorCodes.ErrorMsg(_board.LastErrorCode); }
		}
		/// <summary>
		/// Indicate if polling thread is running or no.
		/// </summary>
		public bool CommunicationThreadEnabled
		{
			get { return _RunTPolling; }
		}
		/// <summary>
		/// Slave device collection indexer. Remember SPI chain has special order and slave can be added in wrong order if you use this indexer for adding slaves.
		/// </summary>
		public virtual SPISlave this[int index] 
		{
			get 
			{
				SPISlave r = null;
				if(_slaves!= null)
					foreach(SPISlave d in _slaves)
						if(d.ChainIndex == index)
						{
							r = d;
							break;
						}
				if(r==null)
					throw new IndexOutOfRangeException();

				return r;
			}
		}
		#endregion
	
		#region Public API
		/// <summary>
		/// Explicite SPI chain constructor.
		/// </summary>
		/// <param name="b">Base BRATAVIK board for communication</param>
		public SPIChain(BELVITORBoard b):this(b,0){}
		/// <summary>
		/// Explicite SPI chain conctructor supporting number of slaves as a parameter.
		/// </summary>
		/// <param name="b">Base BRATAVIK board</param>
		/// <param name="ndev">Number of SPI slaves in chain</param>
		public SPIChain(BELVITORBoard b, int ndev)
		{
			if(b == null) throw new ArgumentNullException();
			// Unlike Add, which allows up to MAX_DEVCOUNT in total, this constructor rejects ndev
			// equal to MAX_DEVCOUNT.
			if(ndev<0 | ndev >=MAX_DEVCOUNT) throw new ArgumentOutOfRangeException();

			_board = b;
			_SPIboard = b as ISPIInterface;
			if(_SPIboard == null) throw new InvalidCastException("Target BELVITORBoard do not implements ISPIInterface interface.");
            SPITimeoutTimer = new SPI_BUSYTimeout(_SPIboard, SPI_BUSYTimeout.SPI_BUSY_TIMEOUT);
			// Auto-created slaves take chain indices 0..ndev-1 in order, which already satisfies
			// CheckChainIndex.
			_SPIboard.DeviceCount = ndev;
			
			if(ndev!=0)
			{
				SPISlave[] a = new SPISlave[ndev];
				for(int i=0;i<ndev;i++)
				{
					a[i] = new SPISlave(i);
					ConnectDevice(a[i]);
				}
				_slaves = a;
			}
		}
		/// <summary>
		/// Open the connection to the base BRATAVIK board.
		/// </summary>
		/// <returns>Response from base BRATAVIK board (negative value on error)</returns>
		public int OpenConnection()
		{
			int res = _board.ConnectBoard();
			_waitans = false;
			return res;
		}
		/// <summary>
		/// Initializes communication on the board.
		/// Mark:Make sure that sub class call this method at end or set _waitans to false.
		/// </summary>
		/// <returns>Base BRATAVIK board responce (negative value in case of error)</returns>
		public virtual int InitBoard()
		{
			int res = _board.InitBoard();
			_waitans = false;
			return res;
		}
		/// <summary>
		/// Close the connection with BRATAVIK base board.
		/// </summary>
		/// <returns>Base BRATAVIK board responce (negative value in case of error)</returns>
		public int CloseConnection()
		{
			int res = _board.DisconnectBoard();
			_waitans = false;
			return res;
		}
		/// <summary>
		/// Add new SPI slave to the chain
		/// </summary>
		/// <param name="d">Slave object to be added</param>
		/// <returns>Number of slaves in the chain</returns>
		public int Add(SPISlave d)
		{
			SPISlave[] a = {d};
			return Add(a);
		}
		/// <summary>
		/// Add new SPI slaves to the chain
		/// </summary>
		/// <param name="devs">Slaves to be added array</param>
		/// <returns>Number of slaves in the chain</returns>
		public int Add(SPISlave[] devs)
		{
			if(devs == null)
				throw new System.ArgumentNullException();

			foreach(SPISlave d in devs)
				if(d == null)
					throw new System.ArgumentNullException();
			
			int orglen = _slaves.Length;
			int newlen = _slaves.Length + devs.Length;

			// Returns -1 without throwing when the chain would hold more than MAX_DEVCOUNT slaves.
			if(newlen> MAX_DEVCOUNT) return -1;

			SPISlave[] na = new SPISlave[newlen];
			System.Array.Copy( _slaves, 0, na, 0, orglen );
			System.Array.Copy( devs, 0, na, orglen, devs.Length );

			// Validation runs on the merged array before any slave is wired or announced. A
			// rejected batch therefore leaves the chain and its events unchanged.
			if(!CheckChainIndex(na))
				return -1;

			foreach(SPISlave d in devs)
			{
				#region Add devices to the chain
				ConnectDevice(d);
				onSlaveAdded(d);
				#endregion
			}
	
			// The board's device count is updated only after the slaves are wired. Any earlier -1
			// return leaves it untouched.
			// The slaves and the count change under the board lock, so a transfer never sees one
			// without the other.
			lock(_board)
			{
				_slaves = na;
				_SPIboard.DeviceCount = newlen;

				// Changing the chain drops any outstanding reply, because its byte layout no
				// longer matches the device count.
				_waitans = false;
			}
			return _SPIboard.DeviceCount;
		}
		/// <summary>
		/// Removes all slave devices in SPI chain
		/// </summary>
		public virtual void RemoveAllSlaves()
		{
			onChainClearing();
			#region Remove all devices to the chain
			// Slave events are detached so that removed slaves no longer wake the polling thread
			// or raise PackReady or PackLost here.
			foreach(SPISlave d in _slaves)
				UnConnectDevice(d);
			#endregion
			lock(_board)
			{
				_slaves = new SPISlave[0];
				_SPIboard.DeviceCount = 0;
				_waitans = false;
			}
			onChainCleared();
		}
		/// <summary>
		/// Connect needed events to the base slave device
		/// </summary>
		/// <param name="dev">Slave object to be connected</param>
		protected virtual void ConnectDevice(SPISlave dev)
		{
			if(dev == null)
				throw new System.ArgumentNullException();

			dev.PackAdded += new PackEventHandler(onDevicePackAdded);
			dev.PackLost += new EventHandler(onDevicePackLost);
			dev.PackReady += new PackEventHandler(onDevicePackReady);
			dev.PendingPackLost += new EventHandler(onDevicePendingPackLost);
		}
		/// <summary>
		/// Unconnect reqired events from the base slave device
		/// </summary>
		/// <param name="dev">Slave object to be unconnected</param>
		protected virtual void UnConnectDevice(SPISlave dev)
		{
			if(dev == null)
				throw new System.ArgumentNullException();

			// Removal works even though a new delegate is built, because delegates on the same
			// instance method of the same target compare equal.
			dev.PackAdded -= new PackEventHandler(onDevicePackAdded);
			dev.PackLost -= new EventHandler(onDevicePackLost);
			dev.PackReady -= new PackEventHandler(onDevicePackReady);
			dev.PendingPackLost -= new EventHandler(onDevicePendingPackLost);
		}
		/// <summary>
		/// Check for unique chain index in slave array
		/// </summary>
		/// <param name="sa">array of slaves to be checked</param>
		protected virtual bool CheckChainIndex(SPISlave[] sa)
		{
			if(sa==null) return false;
			
			int sum=0, sum2=0;
			for(int i=0;i<sa.Length;i++)
			{
				sum+=i;
				sum2+=sa[i].ChainIndex;
				// The pairwise scan is quadratic, but the count is capped at MAX_DEVCOUNT, so it
				// stays small.
				for(int j=i+1;j<sa.Length;j++)
					if(sa[i].ChainIndex == sa[j].ChainIndex)
						return false;
			}
			// Together with the pairwise uniqueness check, a matching sum means the indices are
			// exactly 0..n-1 in some order. With 3 slaves the indices must sum to 0+1+2=3.
			return sum2 == sum;
		}
		/// <summary>
		/// Collect one byte from each device in the chain and store them to the point buffer
		/// </summary>
		/// <param name="nbyte">number of bytes to be collected from the devices</param>
		/// <param name="stream">output array with collected bytes</param>
		/// <returns>Number of values in output array, -1 if error</returns>
		private int CollectBytes(int nbyte, out byte[] stream)
		{
			if(nbyte<0) throw new ArgumentOutOfRangeException();

			if(_slaves==null | _slaves.Length==0)
			{
				stream = null;
				return -1;
			}

			int dn = _SPIboard.DeviceCount;
			stream = new byte[nbyte*dn];

			byte b;
			for(int j=0;j<nbyte;j++)
			{
				foreach(SPISlave d in _slaves)
				{
					if(d.GetTXByte(out b) < 0 ) return -1;
					// Slaves are clocked out in reverse chain order, so the byte for the highest
					// index leads each group of DevCount bytes. With 3 devices, byte j of index 0
					// goes to position 2+3j and byte j of index 2 goes to 3j.
					stream[dn-1-d.ChainIndex+j*dn] = b;
				}
			}
			
			return dn*nbyte;
		}
		/// <summary>
		/// Distribute bytes received from the chain to the devices
		/// </summary>
		/// <param name="stream">array with received bytes</param>
		/// <returns>0 if success, -1 if error</returns>
		private int DistributeBytes(byte[] stream)
		{
			if(stream==null)
				throw new ArgumentNullException();

			if(_slaves==null | _slaves.Length==0)
				return -1;

			int dn = _SPIboard.DeviceCount;

			int len = stream.Length;
			// The stream has to split into whole groups of DevCount bytes, one byte per device in
			// each group. A remainder means the length does not match what the chain shifted out.
			int nbyte = len / dn;
			if(len % dn != 0)
				throw new ArgumentException("stream length have to by a integer multiple of device number");

			int index=0;
			for(int i=0;i<dn;i++)
			{
				byte[] data = new byte[nbyte];
				int j;
				// This mirrors the packing in CollectBytes. Device i reads positions dn-1-i, then
				// every dn bytes after that. With dn=3 and 6 bytes, device 0 gets positions 2 and
				// 5.
				int k = dn-i-1;

				for(j=0;k<stream.Length;j++)
				{
					data[j] = stream[k];
					k+=dn;
				}

				// This looks the slave up by ChainIndex, not by array position. It throws
				// IndexOutOfRangeException if no slave carries index i.
				this[i].AddRXByte(data);
			}
			return index;
		}
		/// <summary>
		/// Sends all data pending in TX buffors of the slaves.
		/// </summary>
		/// <returns>0 if success, negative value if error</returns>
		public virtual int Send()
		{
			int nb = this.PendingBytesCount;
			return Send(nb);
		}
		/// <summary>
		/// Sending fixed number of bytes to the device
		/// </summary>
		/// <param name="nbyte">Number of bytes to be sended</param>
		/// <returns>0 if success, negative value if error</returns>
		public virtual int Send(int nbyte)
		{
			return Send(nbyte, out _);
		}
		/// <summary>
		/// Sends all data pending in TX buffors of the slaves.
		/// </summary>
		/// <param name="buffer">Buffor with data which was really sended</param>
		/// <returns>0 if success, negative value if error</returns>
		public virtual int Send(out byte[] buffer)
		{
			int nb = this.PendingBytesCount;
			return Send(nb, out buffer);
		}
		/// <summary>
		/// Sending fixed number of bytes to the device
		/// </summary>
		///  <param name="nbyte">Number of bytes to be sended</param>
		/// <param name="buffer">Buffor with data which was really sended</param>
		/// <returns>0 if success, negative value if error</returns>
		public virtual int Send(int nbyte, out byte[] buffer)
		{
			int res;
            // Send and Receive both lock on the board object, so the polling thread and callers
            // never interleave a transfer with its readback.
            lock(_board)
            {
                if (nbyte < 0)
                    throw new ArgumentOutOfRangeException();

                #region Operation begining checking
                // _waitans blocks a new send while the previous transfer's reply is still unread.
                if (_slaves == null | !_board.Initialized | _waitans)
                {
                    this.onSendFail();
                    buffer = null;
                    return -0xFF;
                }
                // A zero-length send is a successful no-op and still raises SendEnd.
                if (nbyte == 0)
                {
                    this.onSendEnd();
                    buffer = new byte[0];
                    return 0;
                }
                #endregion

                #region Send
                this.onSendBegin();

                // If no slaves exist or a slave cannot supply a byte, SendFail is raised and the
                // negative code is returned.
                if (CollectBytes(nbyte, out buffer) <= 0)
                {
                    this.onSendFail();
                    return -1;
                }

                try
                {
                    // Waits for the BUSY line first, so a slave that never releases it ends up as
                    // a failure code or a TimeoutException instead of a hang.
                    res = SPITimeoutTimer.WaitForSPI();

                    if (res < 0)
                    {
                        this.onSendFail();
                        return res;
                    }
                }
                catch (TimeoutException)
                {
                    this.onSendFail();
                    return -0xFF;
                }

                // The board takes a one-byte command array with length 0, followed by the
                // collected stream as the payload.
                res = _SPIboard.WriteSPI(new byte[1], 0, buffer, buffer.Length);
                if ( res < 0 )
                {
                    this.onSendFail();
                    return res;
                }

                // From here on, a second Send fails until Receive has read back the loopback
                // bytes. This keeps the reply for one transfer from being overwritten by the next.
                _waitans = true;
                // The expected reply length is the full shifted stream. Each of the nbyte rounds
                // returns one byte per device, for example 4 rounds across 3 devices gives 12
                // bytes.
                _anslength = nbyte * this.DevCount;
                this.onSendEnd();
                #endregion
            }
			return 0;
		}
		/// <summary>
		/// Receive the data to the RX buffor
		/// </summary>
		/// <returns>0 if success, negatuve value if error</returns>
		public virtual int Receive()
		{
			return Receive(out _);
		}
		/// <summary>
		/// Receive whole data returned from all slave devices previous send operation. Received bytes are distributed to the slave devices.
		/// </summary>
		/// <param name="buffer">Bytes read from the slave tounched but not assigned.</param>
		/// <returns>0 if success, negatuve value if error</returns>
		public virtual int Receive(out byte[] buffer)
		{
			int res;
            lock(_board)
            {
                buffer = null;

                #region Reception
                if (_slaves == null | !_board.Initialized)
                {
                    buffer = null;
                    return -0xFF;
                }

                this.onReceiveBegin();

                if (_waitans)
                {
                    // The flag is cleared before the readback. Any failure below therefore drops
                    // the pending reply rather than blocking later sends.
                    _waitans = false;
                    try
                    {
                        res = SPITimeoutTimer.WaitForSPI();

                        if (res < 0)
                        {
                            this.onReceiveFail();
                            return res;
                        }
                    }
                    catch (TimeoutException)
                    {
                        this.onReceiveFail();
                        return -0xFF;
                    }
                    res = _SPIboard.ReadLoopBackData(out buffer,_anslength);

                    if( res < 0 )
                    {
                        this.onReceiveFail();
                        return res;
                    }

                    // The return value is ignored here. A length that does not divide by DevCount
                    // throws out of Receive instead.
                    DistributeBytes(buffer);
                    this.onReceiveEnd();
                    return 0;
                }

                // With no send outstanding, Receive succeeds with an empty buffer.
                buffer = new byte[0];

                this.onReceiveEnd();
                #endregion
            }
			return 0;
		}
		#region "Get" methods
		/// <summary>
		/// Reads one package from specified device if package exists
		/// </summary>
		/// <param name="p">output packet</param>
		/// <param name="dev">Number of device, by which we get data</param>
		/// <returns>Number of packets left in the device, negative value if error</returns>
		public virtual int GetPack(out Pack p, int dev)
		{
			SPISlave d;
			// IndexOutOfRangeException from the indexer propagates to the caller unchanged.
			try{ d = this[dev]; }
			catch(IndexOutOfRangeException){ throw;}
			
			int res = d.GetRXPack(out p);
			if(res < 0)
				return res;
			
			// Returns how many packets remain in the device after this one was taken.
			return d.ReadyPacks;
		}
		/// <summary>
		/// Read all packages from specified device if there is something to read
		/// </summary>
		/// <param name="pa">Returned readed packets</param>
		/// <param name="dev">From which device you want to receive</param>
		/// <returns>Number of pakages, 0 if device dos not contains packages, -1 if error</returns>
		public virtual int GetPack(out Pack[] pa, int dev)
		{
			SPISlave d;
			try{ d = this[dev]; }
			catch(IndexOutOfRangeException){ throw;}

			int pkn = d.ReadyPacks;
			if(pkn == 0)
			{
				pa = null;
				return 0;
			}

			pa = new Pack[pkn];
			for(int i=0;i<pkn;i++)
				if(d.GetRXPack(out pa[i]) <0)
					return -1;

			return pkn;
		}
		/// <summary>
		/// Get all packets from all devices in the chain if there is any.
		/// </summary>
		/// <param name="pa">Out packet array</param>
		/// <returns>Number of packets, -1 if no packets were found or on error</returns>
		public virtual int GetPack(out Pack[] pa)
		{
			pa = new Pack[0];
			int pkn = 0;
			// The loop position is passed as a chain index, which works because CheckChainIndex
			// keeps indices equal to 0..n-1.
			for(int i=0;i<_slaves.Length;i++)
			{
				Pack[] pai;
				int pki = GetPack(out pai, i);
				if(pki < 0)
					return -1;

				if(pki == 0) continue;
				
				pkn +=pki;	

				// The result array grows by copying at each device that has packets. Earlier
				// packets come first, ordered by chain index.
				Pack[] pao = pa;
				pa = new Pack[pkn];
				Array.Copy(pao,pa,pao.Length);

				Array.Copy(pai, 0, pa, pao.Length, pki);
			}
			
			if(pkn>0)
				return pkn;

			// An empty chain or no packets yields -1, with pa left as an empty array.
			return -1;
		}
		private void onDevicePackAdded(object sender, PackEventArgs e)
		{
            // Each packet a slave queues wakes the polling thread ahead of its 500 ms timeout.
            // AutoReset means several wakes before the thread runs collapse into one cycle.
            _semaphore.Set();
		}

		protected virtual void onDevicePackReady(object sender, PackEventArgs e)
		{
			if(PackReady != null)
			   PackReady(this, e);
		}

		protected virtual void onDevicePackLost(object sender, EventArgs e)
		{
			SPISlave ts = (SPISlave)sender;
			// A lost-packet notice carries only the chain index of the source slave.
			Pack p = new Pack(ts.ChainIndex, null, null);
			if(PackLost != null)
				PackLost(this, new PackEventArgs(p));
		}

		protected virtual void onDevicePendingPackLost(object sender, EventArgs e)
		{
			SPISlave ts = (SPISlave)sender;
			Pack p = new Pack(ts.ChainIndex, null, null);
			if(PackLost != null)
				PackLost(this, new PackEventArgs(p));
		}
		/// <summary>
		/// Start polling thread for automatic data communication.
		/// </summary>
		public void StartPolling()
		{
			if(!Initializated) return;

			// Only one polling thread runs at a time, so repeated calls while it is alive do
			// nothing.
			if(_TPolling != null && _TPolling.IsAlive)
				return;

			onCommunicationThreadStarting();

			_TPolling = new Thread(new ThreadStart(PollingThreadCode));
			// As a background thread it does not keep the process alive at exit.
			_TPolling.IsBackground = true;
			_TPolling.Priority = ThreadPriority.Normal;
			_RunTPolling = true;
			try
			{ _TPolling.Start(); }
			catch( System.OutOfMemoryException )
			{
				_RunTPolling = false;
				new System.OutOfMemoryException("_TPolling thread cannot be started cause System OutOfMamory error.");
				_TPolling = null;
				throw;
			}

			onCommunicationThreadStarted();
		}
		/// <summary>
		/// Stop communication polling thread for automatic data communication.
		/// </summary>
		public void StopPolling()
		{
			if(_TPolling == null) return;
			if(!_TPolling.IsAlive) return;

			onCommunicationThreadStopping();

			_RunTPolling = false;
			// Waits up to TPOLLING_STOP_TIMEOUT ms, then aborts the thread and throws
			// TimeoutException to the caller.
			if(!_TPolling.Join(TPOLLING_STOP_TIMEOUT))
			{
				_TPolling.Abort();
				throw new System.TimeoutException("_TPolling thread does not been stopped within expected time."); 
			}
		}
		#endregion
		#region Events calling code
		/// <summary>
		/// Thread body which is responsible for communication in automatic mode.
		/// </summary>
		private void PollingThreadCode()
		{
			try
			{
				do
				{
                    // A timeout still runs AlwaysPerformedThreadCode, so subclass housekeeping
                    // happens at least every TPOLLING_TIME ms.
                    if (_semaphore.WaitOne(TPOLLING_TIME,false))
                    {
                        this.BeforeSendPollingThreadCode();
    					#region Data send
                        // A negative Send or Receive result breaks the loop while _RunTPolling is
                        // still true. The finally block then reports this as
                        // CommunicationThreadError instead of a stop.
                        if( this.Send()<0 )
                        {
                            break;   	
                        }
                        #endregion
						#region Data reception
						this.BetweenSendReceivePollingThreadCode();
                        if( this.Receive()<0 )
							break;
						#endregion

						this.AfterReceivePollingThreadCode();
					}
					this.AlwaysPerformedThreadCode();
				}
				while(_RunTPolling);
			}
			catch(ThreadAbortException)
			{
				this.AbortPollingThreadCode();
				_RunTPolling = false;
				// An abort can land between Send and Receive. Draining the reply leaves the board
				// free for a later Send.
				if(_waitans)
					Receive();
				// Cancels the abort so the thread ends through the finally block and raises its
				// stopped event.
				Thread.ResetAbort();
			}
			catch(System.TimeoutException)
			{
				this.AbortPollingThreadCode();
				_RunTPolling = false;
				// On a BUSY timeout the board is disconnected and reset, and _RunTPolling is
				// cleared so the exit counts as a stop.
				_board.DisconnectBoard();
				_board.ResetBoard();
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				// _RunTPolling is still true only when the loop left on its own, through a failed
				// transfer or an unexpected exception.
				if(_RunTPolling)
				{
					this.onCommunicationThreadError();
					_RunTPolling = false;
				}
				else
					this.onCommunicationThreadStopped();
			}
		}
		#endregion

		#region communication thread handler
		/// <summary>
		/// This method is called constantly within polling thread loop.
		/// </summary>
		protected virtual void AlwaysPerformedThreadCode()
		{
		}
		/// <summary>
		/// This method is called each time before data is send from inside polling thread.
		/// </summary>
		protected virtual void BeforeSendPollingThreadCode()
		{
		}
		/// <summary>
		/// This method is called each time between data send and data received from polling thread.
		/// </summary>
		protected virtual void BetweenSendReceivePollingThreadCode()
		{
		}
		/// <summary>
		/// This method is called each time after data is received from polling thread.
		/// </summary>
		protected virtual void AfterReceivePollingThreadCode()
		{
		}
		/// <summary>
		/// This method is called each time when polling thread is aborted.
		/// </summary>
		protected virtual void AbortPollingThreadCode()
		{
		}
		#endregion

		#region Events code
		protected virtual void onSlaveAdded(SPISlave s)
		{
			if(SlaveAdded != null)
				SlaveAdded(this, new SlaveAddedEventArgs(s));
		}
		protected virtual void onChainClearing()
		{
			if(ChainClearing != null)
				ChainClearing(this, EventArgs.Empty);
		}
		protected virtual void onChainCleared()
		{
			if(ChainCleared != null)
				ChainCleared(this, EventArgs.Empty);
		}
		protected virtual void onSendBegin()
		{
			if(SendBegin != null)
				SendBegin(this, EventArgs.Empty);
		}
		protected virtual void onSendFail()
		{
			if(SendFail != null)
				SendFail(this, EventArgs.Empty);
		}
		protected virtual void onSendEnd()
		{
			if(SendEnd != null)
				SendEnd(this, EventArgs.Empty);
		}
		protected virtual void onReceiveBegin()
		{
			if(ReceiveBegin != null)
				ReceiveBegin(this, EventArgs.Empty);
		}
		protected virtual void onReceiveFail()
		{
			if(ReceiveFail != null)
				ReceiveFail(this, EventArgs.Empty);
		}
		protected virtual void onReceiveEnd()
		{
			if(ReceiveEnd != null)
				ReceiveEnd(this, EventArgs.Empty);
		}

		protected virtual void onCommunicationThreadStarting()
		{
			if(CommunicationThreadStarting != null)
				CommunicationThreadStarting(this, EventArgs.Empty);
		}
		protected virtual void onCommunicationThreadStarted()
		{
			if(CommunicationThreadStarted != null)
				CommunicationThreadStarted(this, EventArgs.Empty);
		}
		protected virtual void onCommunicationThreadStopping()
		{
			if(CommunicationThreadStopping != null)
				CommunicationThreadStopping(this, EventArgs.Empty);
		}
		protected virtual void onCommunicationThreadStopped()
		{
			EventHandler ev = CommunicationThreadStopped;
			if(ev != null)
			{
				foreach(Delegate sub in ev.GetInvocationList())
				{
					// Handlers owned by an ISynchronizeInvoke target are marshalled to that
					// target's thread, because the event fires from the polling thread. Stopped
					// uses BeginInvoke so the polling thread does not wait for it.
					ISynchronizeInvoke obj = sub.Target as ISynchronizeInvoke;
					if(obj != null && obj.InvokeRequired)
						obj.BeginInvoke(sub, new object[] { this, EventArgs.Empty });
					else
						sub.DynamicInvoke(this, EventArgs.Empty);
				}
			}
		}

		private void onCommunicationThreadError()
		{
			EventHandler ev = CommunicationThreadError;
			if(ev != null)
			{
				foreach(Delegate sub in ev.GetInvocationList())
				{
					// Error uses a blocking Invoke, so the polling thread waits until each
					// marshalled handler has run.
					ISynchronizeInvoke obj = sub.Target as ISynchronizeInvoke;
					if(obj != null && obj.InvokeRequired)
						obj.Invoke(sub, new object[] { this, EventArgs.Empty });
					else
					   sub.DynamicInvoke(this, EventArgs.Empty);
				}
			}
		}
		#endregion
		#endregion



	}
}
