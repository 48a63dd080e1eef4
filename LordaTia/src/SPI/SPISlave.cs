using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LordaTia.SPI
{

	/// <summary>
	/// Pack Structure
	/// </summary>
	public struct Pack
	{
		/// <summary>
		/// Chain index of the slave that sent the pack
		/// </summary>
		public int ChainIndex;

		/// <summary>
		/// The command send to the slave
		/// </summary>
		public byte[] Command;

		/// <summary>
		/// The response it got from the slave (If the slave doesn't have anything to send everytime we send a command the it will be dummyBytes)
		/// </summary>
		public byte[] Response;

		/// <summary>
		/// Creates a pack
		/// </summary>
		/// <param name="i ">The chain index of the slave that sent the pack IN</param>
		/// <param name="c ">The command send to the slave IN</param>
		/// <param name="r ">The response it got from the slave (If the slave doesn't have anything to send everytime we send a command the it will be dummyBytes) IN</param>
		public Pack(int i, byte[] c, byte[] r)	
		{ 
			ChainIndex = i;
			Command = c; 
			Response = r; 
		}
    }

	#region EventHandlers
	/*****************
	 * EventHandlers *
	 *****************/

	/// <summary>
	/// issued when some actions are done with a pack
	/// </summary>
	public class PackEventArgs : EventArgs//used when something caused with packs is issued
	{
		/// <summary>
		/// The pack that caused the event
		/// </summary>
		public Pack Pack;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="p ">the Pack that caused the event IN</param>
		public PackEventArgs(Pack p) //constructor
		{
			Pack = p;
		}
	}

	/// <summary>
	/// issued when a slave is added
	/// </summary>
	public class SlaveAddedEventArgs : EventArgs//used when a slave is added
	{
		/// <summary>
		/// The slave that has been added
		/// </summary>
		public SPISlave Slave;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="s ">The slave that caused the event IN</param>
		public SlaveAddedEventArgs(SPISlave s)	//constructor
		{
			Slave = s;
		}
	}
	#endregion

	/// <summary>
	/// This class implements a basic SPI slave
	/// It works as a FIFO queue
	/// </summary>
	public class SPISlave
	{
		#region const
		/// <summary>
		/// The max allowed queue size
		/// </summary>
		public const int BUFFER_LENGTH_MAX = 256;

		#endregion

		#region PackStackElement subclass
		/// <summary>
		/// Contains info about the Packs
		/// </summary>
		protected class PackStackElement
		{ //describes the states the packs are in
			/// <summary>
			/// The counts start at the array lengths and go down to 0. The Tx counters track bytes
			/// handed out for sending, and the Rx counters track bytes taken in. The element is
			/// Ready only once all four reach zero.
			/// </summary>
			private Pack _P;
			private int _cTx;
			private int _cRx;
			private int _rTx;
			private int _rRx;

			/// <summary>
			/// The pack
			/// </summary>
			public Pack P { get { return _P; } }

			/// <summary>
			/// Bytes of command left to send
			/// </summary>
			public int CommandTxLeft { get { return _cTx; } }

			/// <summary>
			/// Bytes of command left to receive
			/// </summary>
			public int CommandRxLeft { get { return _cRx; } }

			/// <summary>
			/// Bytes of response left to send
			/// </summary>
			public int ResponseTxLeft { get { return _rTx; } }

			/// <summary>
			/// Bytes of response left to receive
			/// </summary>
			public int ResponseRxLeft { get { return _rRx; } }

			/// <summary>
			/// If the pack is ready to be processed
			/// </summary>
			public bool Ready { get { return ((_cTx + _cRx + _rRx + _rTx) == 0); } }

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="p ">the Pack IN</param>
			public PackStackElement(Pack p)
			{
				_P = p;
				// This throws if the Pack's Command or Response is null. AddTXPack always supplies
				// both arrays.
				_cTx = p.Command.Length;
				_cRx = p.Command.Length;
				_rTx = p.Response.Length;
				_rRx = p.Response.Length;
			}

			/// <summary>
			/// Returns n bytes from the Tx queue
			/// </summary>
			/// <param name="n ">bytes desired as maximum IN</param>
			/// <param name="b ">The extracted bytes OUT</param>
			/// <returns>The number of requested bytes that the Pack could not supply, 0 if all were supplied</returns>
			public int PopTxByte(int n, out byte[] b)
			{
				// The command bytes are sent first, then the response placeholder bytes, which are
				// the dummy bytes. The index Length minus counter walks forward through each
				// array: with a Command of length 3 and _cTx at 3, 2 and 1, it reads indexes 0, 1
				// and 2.
				b = new byte[n];
				for (int i = 0; i < n; i++)
				{
					if (_cTx != 0)//First comand
					{

						b[i] = P.Command[P.Command.Length - _cTx];
						_cTx--;
					}
					else if (_rTx != 0)//Then response
					{

						b[i] = P.Response[P.Response.Length - _rTx];
						_rTx--;
					}
					else//or if there's no more bytes to send
					{

						// Returns the shortfall, n - i. For example, with n 5 and 2 bytes left,
						// the method returns 3.
						byte[] b2 = new byte[i];
						Array.Copy(b, b2, i);
						b = b2;
						return (n - i);
					}
				}

				return 0;
			}

			/// <summary>
			/// Adds n bytes to the RX queue
			/// </summary>
			/// <param name="b ">the bytes to push IN</param>
			/// <returns>Returns the remaining bytes to complete the data stream</returns>
			public int PushRxByte(byte[] b)
			{
				// Each incoming byte is matched to one byte that was sent. The echo of the command
				// is thrown away, and only the bytes that line up with the response are kept in
				// Response. The return value is how many input bytes were not used, for the next
				// pack.
				for (int i = 0; i < b.Length; i++)
				{
					if (_cRx != 0)//First send the command
					{
						_cRx--;
					}
					else if (_rRx != 0)//Then receive response
					{

						P.Response[P.Response.Length - _rRx] = b[i];
						_rRx--;
					}
					else//or if the pack is ready
					{
						return (b.Length - i);
					}
				}

				return 0;
			}


		}
		#endregion

		#region variables
		/// <summary>
		/// The chain index
		/// </summary>
		protected int _chainindex;

		/// <summary>
		/// The slave name
		/// </summary>
		protected string _name;
		
		private List<PackStackElement> packStack; //holds the pack pointers, here is where is decided which pack should send a byte
		private int _npacks;
		private int _nrxpacks;



		/// <summary>
		/// this variable helps to process the Packs' information
		/// </summary>
		protected Pack _workingPack;//helps methods to deal with the packs

		private int _queuelength;
		private int _pendingBytes;
		

		/// <summary>
		/// dummy bytes to send
		/// </summary>
		protected byte _dummy;

		/// <summary>
		/// this var decides if the class is processes automatically the RX Packs that have been readed in. Must be false if the user code is assigned to the PackReady event so the user can decide when to retrieve the rx packs.
		/// </summary>
		protected bool _autogetpack = true;
		#endregion

		#region constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="index ">The slave ChainIndex IN</param>
		/// <param name="name ">The slave name IN</param>
		/// <param name="qlength ">Queue length IN</param>
		/// <param name="dummyb ">dummy byte IN</param>
		public SPISlave(int index, string name, int qlength, byte dummyb)
		{
			_dummy = dummyb;
			// Larger requests are capped at BUFFER_LENGTH_MAX. This only sets the list's starting
			// capacity, since nothing shown refuses a pack when the queue is full.
			_queuelength = ((qlength < BUFFER_LENGTH_MAX) ? qlength : BUFFER_LENGTH_MAX); //define the queue length
			_chainindex = index;
			_name = name;
			// The list is in FIFO order. Packs are received in the order they were added, so the
			// ready packs always sit at the front, which is what the index-based removal relies
			// on.
			packStack = new List<PackStackElement>(_queuelength); //creates the pack stack with the defined maximum length
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="index ">The slave ChainIndex IN</param>
		public SPISlave(int index)
			: this(index, "Generic SPI slave", 256, 0x00)
		{ }
		#endregion

		#region Properties
		/// <summary>
		/// Chain index of the slave
		/// </summary>
		public int ChainIndex
		{
			get
			{
				return _chainindex;
			}
			set
			{
				if(value<0)
					throw new ArgumentOutOfRangeException();
				_chainindex = value;
			}
		}

		/// <summary>
		/// Name of the slave
		/// </summary>
		public string Name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// Size of the queue
		/// </summary>
		public int MaxQueqeLength { get { return _queuelength; } }

		/// <summary>
		/// How many bytes left to be send
		/// </summary>
		public int PendingTXBytes { get { return _pendingBytes; } }

		/// <summary>
		/// Decides if the class should fecteh the packs or the user should do it. Note that when it is true, it will remove the readed packs from the queque BEFORE calling the events PackReady so the user code, if assignment is done there, shouldn't use the GetRXPack functions or we'll get an Pack lost event.
		/// </summary>
		public bool GetReadyPacksonEvent
		{
			get
			{
				return _autogetpack;
			}
			set
			{
				_autogetpack = value;
			}
		}

		/// <summary>
		/// Returns if there's anything pending to be send on the queue
		/// </summary>
		public bool TxQueueEmpty { get { return (packStack.Count == 0); } }

		/// <summary>
		/// How many packs are pending to be send
		/// </summary>
		public int PendingPacks { get { return (_npacks - _nrxpacks); } }

		/// <summary>
		/// How many packs have been received and are pending to be caught
		/// </summary>
		public int ReadyPacks { get { return _nrxpacks; } }

		/// <summary>
		/// The dummy byte to be send. This byte is send everytime the respond of the slave is ignored
		/// </summary>
		public byte DummyByte { get { return _dummy; } set { _dummy = value; } }

		#endregion
		
		#region functions
		/// <summary>
		/// Adds a Pack to the TX queque
		/// </summary>
		/// <param name="b ">The bytes to send IN</param>
		/// <returns>0</returns>
		public int AddTXPack(byte[] b) //send without responseexpect
		{
			return AddTXPack(b, 0);
		}
		
		/// <summary>
		/// Adds a Pack to the TX queque
		/// </summary>
		/// <param name="b ">The byte to send IN</param>
		/// <returns>0</returns>
		public int AddTXPack(byte b)
		{
			byte[] _t = { b };
			return AddTXPack(_t, 0);
		}

		/// <summary>
		/// Adds a Pack to the TX queque
		/// </summary>
		/// <param name="b ">The byte to send IN</param>
		/// <param name="resLength ">The expected length of the response of the slave IN</param>
		/// <returns>0</returns>
		public int AddTXPack(byte b, int resLength)
		{
			byte[] _t = { b };
			return AddTXPack(_t, resLength);
		}

		/// <summary>
		/// Adds a Pack to the TX queque
		/// </summary>
		/// <param name="b ">The bytes to send IN</param>
		/// <param name="resLength ">The expected length of the response of the slave IN</param>
		/// <returns>0</returns>
		// Other threads queue packs while the polling thread takes and fills them; the queue is
		// changed by one thread at a time.
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int AddTXPack(byte[] b, int resLength)
		{
			if (b == null) { throw new ArgumentNullException(); }
			if (resLength < 0) { throw new ArgumentOutOfRangeException(); }

			// The expected response starts filled with the dummy byte. Because these bytes are
			// also what gets sent while the response is clocked in, the dummy byte goes out during
			// the response phase.
			byte[] _temp = new byte[resLength];
			for (int i = 0; i < resLength; i++) { _temp[i] = _dummy; }
			
			// Handlers of the adding event see the new pack in _workingPack before it is queued.
			_workingPack = new Pack(_chainindex, b, _temp); //adds the pack

			OnPackAdding();

			packStack.Add(new PackStackElement(_workingPack));

			_npacks++;
			// Pending bytes count both the command bytes and the response bytes, since both are
			// sent on the bus.
			_pendingBytes += (_workingPack.Command.Length + _workingPack.Response.Length);

			OnPackAdded();

			return 0;
		}

		/// <summary>
		/// RX Pack retrieval
		/// </summary>
		/// <param name="p ">Extracted pack OUT</param>
		/// <returns>-1 if the queue is empty, else returns pending pack counter</returns>
		public int GetRXPack(out Pack p)
		{
			return GetReadyPack(out p, 1, true);
		}

		/// <summary>
		/// RX Pack retrieval
		/// </summary>
		/// <param name="p ">Extracted pack OUT</param>
		/// <param name="num ">desired pack pending index IN</param>
		/// <param name="remove ">if the pack should be removed from the queue IN</param>
		/// <returns>-1 if the queue is empty, else returns pending pack counter</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected int GetReadyPack(out Pack p, int num, bool remove)
		{
			if (num <= 0)//invalid
			{
				throw new ArgumentOutOfRangeException("num");
			}
			// A num beyond the number of ready packs returns -1 along with a pack whose Command
			// and Response are null.
			if (_nrxpacks == 0 | (num > _nrxpacks))//empty
			{
				p = new Pack(_chainindex, null, null);
				return -1;
			}
			else
			{
				// A num of 1 is the oldest pack. This is only correct because ready packs always
				// sit at the front of the list.
				p = packStack[num - 1].P;

				if (remove == true)
				{
					RemovePackPointer(num);

					_npacks--;
					_nrxpacks--;
				}

				return _nrxpacks;
			}

		}
		/// <summary>
		/// RX Pack retrieval
		/// </summary>
		/// <param name="p ">Extracted pack OUT</param>
		/// <param name="remove ">if the pack should be removed from the queue IN</param>
		/// <returns>-1 if the queue is empty, else returns pending pack counter</returns>
		protected int GetReadyPack(out Pack p, bool remove)
		{
			// This passes _nrxpacks, so it picks the newest ready pack. With no ready packs, 1 is
			// passed instead, so the call returns -1.
			return GetReadyPack(out p, Math.Max(_nrxpacks, 1), remove);
		}

		/// <summary>
		/// Removes a pending Pack from the queue 
		/// </summary>
		/// <returns>-1 if there's no packs pending</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int TrashPack()
		{
			if (_npacks == 0) { return -1; }
			
			//if it has been RXed or is being RXed then we rise the event
			if (_nrxpacks > 0)
			{
				_workingPack = packStack[0].P;
				OnPackLost();
			}

			RemovePackPointer(1);
			_npacks--;
			if (_nrxpacks > 0) { _nrxpacks--; }

			return _npacks;
		}

		/// <summary>
		/// Removes all pending packs from the queue 
		/// </summary>
		/// <returns>Number of removed Packs</returns>
		public int TrashAllPacks() //remove al lpending packs
		{
			int _return=0;
			while (TrashPack() != -1) { _return++; }

			return _return;
		}


		/// <summary>
		/// removes the pointer to a pack
		/// </summary>
		/// <param name="num">the pack number to be removed</param>
		private void RemovePackPointer(int num)
		{
			// Only the bytes not yet sent are taken off the pending count, since bytes already
			// handed out were subtracted at that time.
			_pendingBytes -= (packStack[num - 1].CommandTxLeft + packStack[num - 1].ResponseTxLeft);
			packStack.RemoveAt(num - 1);
		}

		/// <summary>
		/// Retrieves the next pending byte
		/// </summary>
		/// <param name="b ">the desired byte, or dummy byte if queue is empty. OUT</param>
		/// <returns>1</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetTXByte(out byte b) 
		{
			b = _dummy;

			// This picks the first pack that still has bytes to send. When nothing is queued, the
			// dummy byte goes out instead.
			PackStackElement _p = packStack.Find(pse => (pse.CommandTxLeft != 0) | (pse.ResponseTxLeft != 0));
			
			if (_p != null)
			{
				byte[] _array;
				_p.PopTxByte(1, out _array);
				_pendingBytes--;

				b = _array[0];
			}

			return 1;
		}	
		
		
		/// <summary>
		/// Retrieves the next n pending bytes
		/// </summary>
		/// <param name="n ">desired bytes IN</param>
		/// <param name="ba ">the asked byte, or the finished ones with _dummy bytes padded OUT</param>
		/// <returns>n</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetTXByte(int n, out byte[] ba)
		{
			// A negative n throws at this allocation.
			ba = new byte[n];
			int _toThrow = n;

			//foreach does not allow modifications
			List<PackStackElement> _BytesToSend = packStack.FindAll(pse => (pse.CommandTxLeft != 0) | (pse.ResponseTxLeft != 0));
			foreach(PackStackElement _f in _BytesToSend)
			{
				int _a;
				byte[] _b;

				_a = _f.PopTxByte(_toThrow, out _b);
				// Each pack fills the output from where the previous one stopped. ba.Length -
				// _toThrow is the number of bytes written so far.
				Array.Copy(_b, 0, ba, ba.Length - _toThrow, _b.Length);

				_pendingBytes -= (_toThrow - _a);

				_toThrow = _a;

				if (_toThrow == 0) { break; }

			}

			//if still there's missing bytes then we just fill them with dummybytes
			if(_toThrow!=0)
			{
				byte[] _s;
				_s = new byte[_toThrow];

				for(int i=0; i<_toThrow; i++)
					_s[i] = _dummy;

				Array.Copy(_s, 0, ba, ba.Length - _toThrow, _s.Length);
			}

			return n;
		}

		/// <summary>
		/// Adds bytes to the Packs
		/// </summary>
		/// <param name="ba ">Bytes to add IN</param>
		/// <returns>returns count of Ready Packs</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int AddRXByte(byte[] ba)
		{ //we add the byte to pack with sequency count, ideal if we're in TX/RX mode

			int _p = 0;
			if (ba == null) throw new ArgumentNullException();

			int _toBeThrown = ba.Length;


			//foreach does not allow modifications
			List<PackStackElement> _BytesToFill = packStack.FindAll(pse => pse.Ready == false);
			foreach (PackStackElement _f in _BytesToFill)
			{
				//throw the data
				byte[] _tothrow = new byte[_toBeThrown];
				// Only the bytes earlier packs did not use are passed on. For example, with 6
				// bytes of which the first pack takes 4, the next pack gets the last 2.
				Array.Copy(ba, ba.Length - _toBeThrown, _tothrow, 0, _toBeThrown);
				_toBeThrown = _f.PushRxByte(_tothrow);

				//if complete pack, we call the event
				if (_f.Ready == true)
				{
					_workingPack = _f.P;
					_nrxpacks++;
					// The pack is counted as ready before the event is raised, so handlers that
					// call GetRXPack find it.
					OnPackReady();
					_p++;
				}

				if (_toBeThrown == 0) { break; }
			}

			//if we're in automatic handling mode then we'll remove all pending packs
			if (_autogetpack == true)
				RemoveReadyPacks();

			return _p;
		}

		/// <summary>
		/// Adds bytes to the Packs
		/// </summary>
		/// <param name="b ">Bytes to add IN</param>
		/// <returns>returns count of Ready Packs</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int AddRXByte(byte b)
		{ //we add the byte to pack with sequency count, ideal if we're in TX/RX mode

			int _p = 0;


			byte[] _tothrow = { b };

			PackStackElement _f = packStack.Find(pse => pse.Ready == false);
			
			if (_f != null) //if it's not null, we add the byte
			{
				//throw the data
				_f.PushRxByte(_tothrow);

				//if complete pack, we call the event
				if (_f.Ready == true)
				{
					_workingPack = _f.P;
					_nrxpacks++;
					OnPackReady();

					_p = 1;
				}
			}

			//if we're in automatic handling mode then we'll remove all pending packs
			if (_autogetpack == true)
				RemoveReadyPacks();

			return _p;
		}

		

		private void RemoveReadyPacks()
		{
			// Removing index 1 repeatedly takes the oldest packs. This is correct because ready
			// packs are always at the front of the list.
			for (int i = 0; i < _nrxpacks; i++)
			{
				RemovePackPointer(1);
				
				_npacks--;
			}
			_nrxpacks = 0;
		}


		#endregion



		#region EventHandlingCore
		/*********************
		 * EventHandling Core*
		 *********************/

		/// <summary>
		/// Issued when a pack is ready to be process.
		/// </summary>
		public event PackEventHandler PackReady;

		/// <summary>
		/// When the pack is ready
		/// </summary>
		protected virtual void OnPackReady()
		{
			if (PackReady != null)
			{
				PackReady(this, new PackEventArgs(_workingPack));
			}
		}
		#endregion

		#region events

		/// <summary>
		/// Issued then the master is going to add a Pack
		/// </summary>
		public event PackEventHandler PackAdding;

		/// <summary>
		/// When the master is going to add a Pack
		/// </summary>
		protected virtual void OnPackAdding()
		{
			if (PackAdding != null)
			{
				PackAdding(this, new PackEventArgs(_workingPack));
			}
		}

		/// <summary>
		/// Issued when the master has added a pack
		/// </summary>
		public event PackEventHandler PackAdded;

		/// <summary>
		/// When the master has added a pack and we waiting for a bus access
		/// </summary>
		protected virtual void OnPackAdded()
		{
			if (PackAdded != null)
			{
				PackAdded(this, new PackEventArgs(_workingPack));
			}
		}

		/// <summary>
		/// Issued when some part of the packs are removed without complete
		/// </summary>
		public event EventHandler PackLost;

		/// <summary>
		/// When Pack is lost
		/// </summary>
		protected virtual void OnPackLost()
		{
			if (PackLost != null)
			{
				PackLost(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued then there are packs pending to be send and which aren't sent and clearPendingPacks is called
		/// </summary>
		public event EventHandler PendingPackLost;

		/// <summary>
		/// When there are packs pending to send. think of it like a pending pack lost, wich isnt lost but refused to be send
		/// </summary>
		protected virtual void OnPendingPackLost()
		{
			if (PendingPackLost != null)
			{
				PendingPackLost(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when the queue is full and the master tries to add more packs
		/// </summary>
		public event EventHandler QueueOverflow;

		/// <summary>
		/// When queue is full
		/// </summary>
		protected virtual void OnQueueOverflow()
		{
			if (QueueOverflow != null)
			{
				QueueOverflow(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when the adviser has sent every command
		/// </summary>
		public event EventHandler EndofTXQueue;

		/// <summary>
		/// when the adviser has sent every command
		/// </summary>
		protected virtual void OnEndofTXQueue()
		{
			if (EndofTXQueue != null)
			{
				EndofTXQueue(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when all RX Pack are Ready
		/// </summary>
		public event EventHandler EndofRXQueue;

		/// <summary>
		/// When all RX Pack are Ready
		/// </summary>
		protected virtual void OnEndofRXQueue()
		{
			if (EndofRXQueue != null)
			{
				EndofRXQueue(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when we have bytes received but we haven't told the slave to send them
		/// </summary>
		public event EventHandler RXOverTX;

		/// <summary>
		/// When we have bytes received but we haven't told the slave to send them
		/// </summary>
		protected virtual void OnRXOverTX()
		{
			if (RXOverTX != null)
			{
				RXOverTX(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when is pending RX Packs
		/// </summary>
		public event EventHandler QueueCleaning;

		/// <summary>
		/// When is pending RX Packs
		/// </summary>
		protected virtual void OnQueueCleaning()
		{
			if (QueueCleaning != null)
			{
				QueueCleaning(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when when the RX Packs have been cleaned
		/// </summary>
		public event EventHandler QueueCleaned;

		/// <summary>
		/// When the RX Packs have been cleaned
		/// </summary>
		protected virtual void OnQueueCleaned()
		{
			if (QueueCleaned != null)
			{
				QueueCleaned(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when some bytes are left to send but we are going to clear them
		/// </summary>
		public event EventHandler QueueClearing;

		/// <summary>
		/// When some bytes are left to send but we are going to clear them
		/// </summary>
		protected virtual void OnQueueClearing()
		{
			if (QueueClearing != null)
			{
				QueueClearing(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Issued when everything has been sent. it doesnt mean that the Pack is ready, just we've sent every single byte
		/// </summary>
		public event EventHandler QueueCleared;

		/// <summary>
		/// When the queue has been cleared
		/// </summary>
		protected virtual void OnQueueCleared()
		{
			if (QueueCleared != null)
			{
				QueueCleared(this, EventArgs.Empty);
			}
		}

		#endregion

	}
}//namespace LordaTia
