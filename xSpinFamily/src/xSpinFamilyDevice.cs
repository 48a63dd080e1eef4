/*
 * Mirrors the register map of a motor driver on an SPI bus and builds the command packets sent to
 * it. Register holds one integer value split into Parameter fields. It raises ValueChanging and
 * ValueChanged on user writes, and Updated when a value is forced from the device side.
 * xSpinRegister adds write-permission flags and a driving mode that picks one half of a
 * slash-separated name and description. xSpinFamilyDevice owns the register array and re-raises
 * each register's events with device context; its command methods queue byte packets through
 * SPISlave, and each completed pack is decoded by PackAnalyzer so the local registers follow the
 * device. Setups are saved to and loaded from XML through a DataTable of address/value rows.
 */
using System;
using System.Globalization;
using LordaTia;
using LordaTia.SPI;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

namespace xSpinFamily
{
	#region Register

	/// <summary>
	/// Holds one device register as an integer plus the Parameter fields carved out of it; user
	/// writes go through Value, while ForceRegister stores values learned from the device.
	/// </summary>
	public class Register
        {
		protected byte _address;
		/// <summary>
		/// Current register content, initialised from the default; the Value setter keeps it
		/// non-negative, but ForceRegister stores whatever it is given.
		/// </summary>
		protected int _value;
		/// <summary>
		/// Register width in bytes; the constructor rejects zero or less, and GetParam and SetParam
		/// use it as the transfer length.
		/// </summary>
		protected int _nbyte;
		protected int _max;
		protected int _default;
		protected string _name;
		protected string _desc;

		public byte Address
		{
			get{return _address;}
		}
		public int Length
		{
			get{return _nbyte;}
		}
		public int MaxVal
		{
			get{return _max;}
		}
		public virtual string Name
		{
			get{return _name;}
		}
		public virtual string Description
		{
			get{return _desc;}
		}
		public virtual int Value
		{
			get{return _value;}
			// Writing the value already stored is ignored, so no events fire. A real change raises
			// ValueChanging while the old value is still stored, and ValueChanged after the new
			// one is in place.
			set{if (value!=_value)
			    {
				if (value<0)
				{
					throw new ArgumentOutOfRangeException("Value");
				}
				onRegisterChanging();
				_value = value;
				onRegisterChanged();
			    }
			}
		}
		public virtual int Default
		{
			get{return _default;}
		}
		/// <summary>
		/// Starts as an empty array, so ConfigurationRegister, RegValueStr and the indexers work
		/// before AddParameters is called.
		/// </summary>
		protected Parameter[] _parslist = new Parameter[0];
		public Parameter[] RegParamList
		{
			get{return _parslist;}
		}
		/// <summary>
		/// True as soon as any parameter is flagged as configuration; an empty parameter list gives
		/// false.
		/// </summary>
		public bool ConfigurationRegister
		{
			get
			{
				foreach (Parameter p in _parslist)
				{
				    if (p.isConfiguration)
				    {
					return true;
				    }
				}
				return false;
			}
		}

		/// <summary>
		/// Name must be non-null and nbyte positive; the value starts equal to Def, so a fresh
		/// register already reads its default.
		/// </summary>
		public Register(byte address, int nbyte, int max, int Def, string name, string desc)
		{
			if (name==null)
			{
				throw new ArgumentNullException("Name");
			}
			if (nbyte<=0)
			{
				throw new ArgumentOutOfRangeException("Length");
			}
			_address = address;
			_nbyte = nbyte;
			_max = max;
			_default = Def;
			_name = name;
			_desc = desc;
			_value = Def;
		}

		/// <summary>
		/// An unknown name gives index -1, so the array access throws IndexOutOfRangeException; the
		/// message is logged to the console and the same exception is rethrown.
		/// </summary>
		public Parameter this[string s]
		{
			get{
				int index = NametoIndex(s);

				try
				{
					return _parslist[index];
				}
				catch (Exception e)
				{
    					Console.WriteLine ("An exception was thrown. Message was: {0}", e.Message);
					throw;
				}
			}
		}
		public Parameter this[int i]
		{
			get{
				try
				{
					return _parslist[i];
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Linear search with ordinal string equality; if names repeat, the first match wins.
		/// </summary>
		private int NametoIndex(string n)
		{
			for (int i = 0; i < _parslist.Length; i++)
			{
			    if (_parslist[i].Name==n)
			    {
				return i;
			    }
			}
			return -1;
		}

		//for internal use only
		protected internal void ForceRegister(int v)
		{
			// Skips the equality and negative checks of Value and raises only Updated, so
			// ValueChanging and ValueChanged handlers are not called for values mirrored from the
			// bus.
			_value = v;
			onRegisterUpdated();
		}
		/// <summary>
		/// Raises Updated without touching the value.
		/// </summary>
		protected internal void ForceRegister()
		{
			onRegisterUpdated();
		}

		/// <summary>
		/// A null array is rejected before any linking. Each parameter is linked back to this
		/// register through AddRegister, then the list is replaced, not appended to.
		/// </summary>
		public virtual void AddParameters(Parameter[] pars)
		{
			if (pars==null)
			{
				throw new ArgumentNullException("pars");
			}
			foreach (Parameter p in pars)
			{
			    p.AddRegister(this);
			}
			_parslist = pars;
		}

		/// <summary>
		/// Both the name and index forms end in the int indexer, so an unknown name (index -1) or
		/// an out-of-range index throws IndexOutOfRangeException.
		/// </summary>
		public virtual double GetParamValue(string n)
		{
			int index = NametoIndex(n);
			return GetParamValue(index);
		}
		public virtual double GetParamValue(int idx)
		{
			return this[idx].ToDouble();
		}
		public virtual string GetParamString(string n, string f, IFormatProvider fp)
		{
			int index = NametoIndex(n);
			return this[index].ToString(f, fp);
		}
		/// <summary>
		/// When no format is given, 'U' is passed to Parameter.ToString; when no provider is given,
		/// the current culture is used.
		/// </summary>
		public virtual string GetParamString(string n, IFormatProvider fp)
		{
			int index = NametoIndex(n);
			return this[index].ToString("U", fp);
		}
		public virtual string GetParamString(string n)
		{
			int index = NametoIndex(n);
			return this[index].ToString("U", CultureInfo.CurrentCulture);
		}
		public virtual string GetParamString(int idx, string f, IFormatProvider fp)
		{
			return this[idx].ToString(f, fp);
		}
		public virtual string GetParamString(int idx, IFormatProvider fp)
		{
			return this[idx].ToString("U", fp);
		}
		public virtual string GetParamString(int idx)
		{
			return this[idx].ToString("U", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Joins the non-empty strings of all parameters with ', ' and trims the final separator.
		/// For example, parameters printing 'A', '' and 'B' give 'A, B', and a list with no
		/// parameters gives an empty string.
		/// </summary>
		public virtual string RegValueStr()
		{
			string str = "";
			if (_parslist!=null)
			{
			    string s;
			    foreach (Parameter p in _parslist)
			    {
				s = p.ToString();
				if (s!="")
				{
				    str += p.ToString() + ", ";
				}
			    }
			}
			return (str.Length > 0 ? str.Remove(str.Length-2) : str);
		}

		public event EventHandler ValueChanged;
		public event EventHandler Updated;
		public event EventHandler ValueChanging;

		/// <summary>
		/// Called before the new value is assigned, so handlers still read the old value.
		/// </summary>
		protected virtual void onRegisterChanging()
		{
			if (ValueChanging!=null)
			{
				ValueChanging(this, EventArgs.Empty);
			}
		}
		protected virtual void onRegisterChanged()
		{
			if (ValueChanged!=null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}
		protected virtual void onRegisterUpdated()
		{
			if (Updated!=null)
			{
				Updated(this,EventArgs.Empty);
			}
		}
	}
	#endregion

	#region Parameter
	/// <summary>
	/// Parameter is an abstract class that represent a shortened demention of a device register.
	/// In addition, parameter holds a value and allows its conversion to printable string and
	/// to double.
	/// </summary>
	public abstract class xSpinParameter : Parameter
	{
		//this parameter is valid for voltage mode
		protected bool _VM;
		//this parameter is valid for current mode
		protected bool _CM;

		public bool isVoltageMode
		{
			get{return _VM;}
		}
		public bool isCurrentMode
		{
			get{return _CM;}
		}
		/// <summary>
		/// Passes the shared fields to Parameter and adds the two mode flags that
		/// VoltageModeAvailable and CurrentModeAvailable scan.
		/// </summary>
		public xSpinParameter(string n, string desc, int mx, int mn, int l, int p, bool parCFG, bool VM, bool CM ):
			base(n, desc, mx, mn, l, p, parCFG)
		{
			_VM = VM;
			_CM = CM;
		}
		/// <summary>
		/// Builds a parameter from a positional row: name, description, max, min, length, position,
		/// configuration flag, voltage-mode flag, current-mode flag. Each element must be boxed
		/// with exactly that type, or the unboxing cast throws InvalidCastException.
		/// </summary>
		public xSpinParameter(object[] r):
			this((string)r[0], (string)r[1], (int)r[2], (int)r[3], (int)r[4], (int)r[5], (bool)r[6], (bool)r[7], (bool)r[8])
		{}
	}
	#endregion

	#region NumParameter
	/// <summary>
	/// Shows a field as raw hexadecimal: it is printed as 0x followed by uppercase hex digits and
	/// parsed back with TryHexParse.
	/// </summary>
	public class NumParameter : xSpinParameter
	{
		/// <summary>
		/// The max is the all-ones mask of the field width and the min is 0. For length 4, -1
		/// &lt;&lt; 4 is ...FFF0, and its complement is 0xF, i.e. 15.
		/// </summary>
		public NumParameter(string n, string desc, int position, int length, bool CFG, bool VM, bool CM):
			base(n, desc, ~(-1 << length), 0, length, position, CFG, VM, CM)
		{}

		/// <summary>
		/// The int cast drops the fraction, so 3.9 stores 3.
		/// </summary>
		public override void FromDouble(double v)
		{
			Value = (int)v;
		}
		public override double ToDouble()
		{
			return Value;
		}
		/// <summary>
		/// Copies the parsed integer into val and passes on the success flag from TryHexParse.
		/// </summary>
		protected override bool ParseValue(string s, out double val)
		{
			int i;
			bool b = Victorinox.TryHexParse(s, out i);
			val = i;
			return b;
		}
		protected override string FormatValue(double val, IFormatProvider fp)
		{
			return string.Format("0x{0:X}", (int)val);
		}
	}
	#endregion

	#region xSpinRegister
	/// <summary>
	/// Adds write-permission flags, a reserved marker and a driving mode. Names and descriptions
	/// written as 'voltage/current' are split, so the active mode shows its own half.
	/// </summary>
	public class xSpinRegister : Register
	{
		protected bool _WH; //writable when BUSY=high
		protected bool _WS; //writable when motor is stopped
		protected bool _WR; //writable when motor is running
		protected DrivingMode _ActiveMode;
		protected bool _RESERVED;

		public DrivingMode DrivingMode
		{
			get{return _ActiveMode;}
			// DrivingModeChanged is raised before the new mode is stored, so handlers still see
			// the old mode through DrivingMode and Name.
			set{if (_ActiveMode != value)
			    {
					onDrivingModeChange();
			    }
			    _ActiveMode = value;
			}
		}
		public override string Name
		{
			get{
				if (_ActiveMode==DrivingMode.VM)
				{
				    return VoltageModeName;
				}
				else
				{
				    return CurrentModeName;
				}
			}
		}
		public override string Description
		{
			get{
				if (_ActiveMode==DrivingMode.VM)
				{
				    return VoltageModeDescription;
				}
				else
				{
				    return CurrentModeDescription;
				}
			}
		}
		public string VoltageModeName
		{
			get{
				// Only a slash after the first character splits: 'AB/CD' gives 'AB' here and 'CD'
				// in CurrentModeName. A name with no slash, or one starting with '/', is returned
				// whole.
				int sep = _name.IndexOf("/");
				if (sep>0)
				{
				    return _name.Remove(sep);
				}
				else
				{
				    return _name;
				}
			}
		}
		public string CurrentModeName
		{ 
			get{
				int sep = _name.IndexOf("/");
				if (sep>0)
				{
				    return _name.Substring(sep + 1);
				}
				else
				{
				    return _name;
				}
			}
		}
		public string VoltageModeDescription
		{
			get{
				// Same split rule as the names, applied to the description.
				int sep = _desc.IndexOf("/");
				if (sep>0)
				{
				    return _desc.Remove(sep);
				}
				else
				{
				    return _desc;
				}
			}
		}
		public string CurrentModeDescription
		{
			get{
				int sep = _desc.IndexOf("/");
				if (sep>0)
				{
				    return _desc.Substring(sep + 1);
				}
				else
				{
				    return _desc;
				}
			}
		}
		public bool VoltageModeAvailable
		{
			get{
				// The foreach casts every parameter to xSpinParameter. The result is true if any
				// parameter allows voltage mode, and false for an empty list.
				foreach (xSpinParameter p in _parslist)
				{
				    if (p.isVoltageMode)
				    {
					return true;
				    }
				}
				return false;
			}
		}
		public bool CurrentModeAvailable
		{
			get{
				foreach (xSpinParameter p in _parslist)
				{
				    if (p.isCurrentMode)
				    {
					return true;
				    }
				}
				return false;
			}
		}
		/// <summary>
		/// A read-only register cannot be written in any condition.
		/// </summary>
		public bool ReadOnly
		{
			// Read-only means none of the three write flags is set; both setup save and Addr/Hex
			// load skip such registers.
			get{return !(_WH || _WR || _WS);}
		}
		/// <summary>
		/// A writable-on-move register can be written while the motor is running.
		/// </summary>
		public bool WritableonMove
		{
			get{return _WR;}
		}
		/// <summary>
		/// A writable-on-stop register can be written if the device is powered
		/// and if the motor driver is stopped.
		/// </summary>
		public bool WritableonStop
		{
			get{return _WS;}
		}
		/// <summary>
		/// A RESERVED register is not present in the datasheet and it does not
		/// map any feature of the device.
		/// </summary>
		public bool Reserved
		{
			get{return _RESERVED;}
		}

		/// <summary>
		/// This shorter constructor leaves Reserved false.
		/// </summary>
		public xSpinRegister(byte address, int nbyte, int max, int Def, string name, string desc, bool WH, bool WS, bool WR):
			base(address, nbyte, max, Def, name, desc)
		{
			_WH = WH;
			_WS = WS;
			_WR = WR;
		}
		public xSpinRegister(byte address, int nbyte, int max, int Def, string name, string desc, bool WH, bool WS, bool WR, bool RESERVED):
			base(address, nbyte, max, Def, name, desc)
		{
			_WH = WH;
			_WS = WS;
			_WR = WR;
			_RESERVED = RESERVED;
		}

		/// <summary>
		/// Lets registers list their xSpinParameter fields inline; it forwards to
		/// Register.AddParameters, which replaces any earlier list.
		/// </summary>
		public virtual void AddParameters(params xSpinParameter[] pars)
		{
			base.AddParameters(pars);
		}

		public event EventHandler DrivingModeChanged;

		protected virtual void onDrivingModeChange()
		{
			if (DrivingModeChanged!=null)
			{
				DrivingModeChanged(this,EventArgs.Empty);
			}
		}
	}
	#endregion

	#region xSpinFamily base
	/// <summary>
	/// Mirrors one device on the SPI bus. The register array is the local copy of device state, the
	/// command methods queue packets through the base class, and PackAnalyzer updates registers
	/// after each pack completes.
	/// </summary>
	public class xSpinFamilyDevice : SPISlave
	{
		protected const int POS_LENGTH		= 3;
		protected const int SPD_LENGTH		= 3;
		protected const int STATUS_LENGTH	= 2;
		
		/// <summary>
		/// Limits for the 20-bit speed field, the 22-bit signed absolute position and the 22-bit
		/// step count used by Run, GoUntil, GoTo and Move.
		/// </summary>
		public const int MAX_SPEED			= 0xFFFFF;
		public const int MIN_SPEED			= 0x00000;
		
		public const int MAX_ABSPOS			= 0x1FFFFF;
		public const int MIN_ABSPOS			= -0x200000;
		
		public const int MAX_MOVE			= 0x3FFFFF;
		
		/// <summary>
		/// Equals 0x400000, or 2^22. Adding it to a negative position gives that position's 22-bit
		/// two's-complement form, so -1 becomes 0x3FFFFF.
		/// </summary>
		protected const int ABSPOS_2comp	= -MIN_ABSPOS*2;
		
		protected DeviceType _type;
		public virtual DeviceType Type{get{return _type;}}
		
		protected xSpinRegister[] _reglist;
		public virtual xSpinRegister[] RegisterMap	{get{return _reglist;}}

		protected DrivingMode _mode;
		public virtual DrivingMode DrivingMode
		{
			get{return _mode;}
			set{if (value!=_mode)
			    {
				// A device built without registers has none to switch yet.
				foreach(xSpinRegister r in _reglist ?? new xSpinRegister[0])
				{
				    r.DrivingMode = value;
				}
				_mode = value;
				onDrivingModeChanged();
			    }
			}
		}
		
		#region C/D
		/// <summary>
		/// Registers passed here are wired up at once; a null list leaves _reglist null until
		/// AddRegisters supplies one.
		/// </summary>
		public xSpinFamilyDevice(int index, string name, xSpinRegister[] reglist): base(index, name, 0x80, 0x00)
		{
			_reglist = reglist;
			if (_reglist!=null)
			{
				InitRegisters(_reglist);
			}
		}

		#endregion
		
		#region object management
		/// <summary>
		/// Both indexers throw IndexOutOfRangeException when no register matches, because the
		/// lookup returns -1.
		/// </summary>
		public virtual xSpinRegister this[byte addr]
		{
			get{
				int i = AddrtoIndex(addr);
				if (i < 0 || i >= _reglist.Length)
				{
				    throw new IndexOutOfRangeException();
				}
				return _reglist[i];
			}
		}
		public virtual xSpinRegister this[string name]
		{
			get{
				int i = NametoIndex(name);
				if (i < 0 || i >= _reglist.Length)
				{
				    throw new IndexOutOfRangeException();
				}
				return _reglist[i];
			}
		}
		/// <summary>
		/// Matches against Name, which depends on the register's driving mode, so a
		/// 'voltage/current' register is found only by the half of its name that is active.
		/// </summary>
		protected virtual int NametoIndex(string n)
		{
			for (int i = 0; i < _reglist.Length; i++)
			{
			    if (_reglist[i].Name==n)
			    {
				return i;
			    }
			}
			return -1;
		}
		protected virtual int AddrtoIndex(byte addr)
		{
			for (int i = 0; i < _reglist.Length; i++)
			{
			    if (_reglist[i].Address == addr)
			    {
				return i;
			    }
			}
			return -1;
		}
		#endregion

		#region register management
		/// <summary>
		/// Gives each register the device's current mode. It also routes each register's Updated
		/// and ValueChanged events into the device's RegisterUpdated and RegisterValueChange
		/// events.
		/// </summary>
		protected virtual void InitRegisters(xSpinRegister[] regs)
		{
			for (int i = 0; i < regs.Length; i++)
			{
				regs[i].DrivingMode = _mode;
				regs[i].Updated += new EventHandler(onDeviceRegisterUpdated);
				regs[i].ValueChanged += new EventHandler(onDeviceRegisterValueChange);
			}
		}
		/// <summary>
		/// Removing a freshly built delegate works because delegates compare equal when their
		/// target and method match.
		/// </summary>
		protected virtual void ClearRegistersEventHandlers()
		{
			for (int i = 0; i < _reglist.Length; i++)
			{
				_reglist[i].Updated -= new EventHandler(onDeviceRegisterUpdated);
				_reglist[i].ValueChanged -= new EventHandler(onDeviceRegisterValueChange);
			}
		}
		/// <summary>
		/// Detaches handlers first so the dropped registers no longer raise device events, then
		/// leaves an empty, non-null list.
		/// </summary>
		public virtual void ClearRegList()
		{
			ClearRegistersEventHandlers();
			_reglist = new xSpinRegister[0];
		}
		/// <summary>
		/// New registers are wired up, then appended after the existing ones. This method does not
		/// look for repeated addresses or names; CheckRegisterListIntegrity reports on that.
		/// </summary>
		public virtual void AddRegisters(xSpinRegister[] regs)
		{
			if (regs==null)
			{
				throw new ArgumentNullException("regs");
			}
			InitRegisters(regs);
			if (_reglist!=null)
			{
				//combine old reglist with new reglist
				int nOld = _reglist.Length;
				int nAdd = regs.Length;
				xSpinRegister[] temp = new xSpinRegister[nOld+nAdd];
				Array.Copy(_reglist,temp,nOld);
				Array.Copy(regs,0,temp,nOld,nAdd);
				_reglist = temp;
				return;
			}
			_reglist = regs;
		}

		/// <summary>
		/// For each register, counts how many registers share its address or its name, itself
		/// included, and stops at the first count above one. True means every register is unique;
		/// an empty list returns false because count stays 0.
		/// </summary>
		public virtual bool CheckRegisterListIntegrity()
		{
			int count = 0;
			
			foreach (Register r in _reglist)
			{
				count = 0;
				foreach (Register rr in _reglist)
				{
				    if (rr.Address == r.Address || rr.Name == r.Name)
				    {
				    	count += 1;
				    }
				}
				if (count > 1)
				{
					break;
				}
			} 
			return (count == 1);
		}
		#endregion

		#region save & load
		/// <summary>
		/// FileMode.Create overwrites an existing file, and the stream is closed even if writing
		/// fails.
		/// </summary>
		public void SaveDeviceSetup(string path)
		{			
			FileStream f = null;
			try
			{
				f = new FileStream(path, FileMode.Create);
				SaveDeviceSetup(f);
			}
			finally
			{
				if (f!=null)
				{
					f.Close();
					f.Dispose();
				}
			}
		}
		/// <summary>
		/// A null stream is ignored without error, whereas LoadDeviceSetup throws for one.
		/// </summary>
		public void SaveDeviceSetup(Stream s)
		{
			if (s==null)
			{
				return;
			}
			// Declare DataTable & DataColumn array.
			DataTable dt = GenerateDataTable();
			// Writing the schema keeps the Byte and Int32 column types, which the unboxing casts
			// in LoadDeviceSetup rely on when the file is read back.
			try
			{
				// Write the SetupTable object to a file
				dt.WriteXml(s, XmlWriteMode.WriteSchema);
			}
			finally
			{
				dt.Dispose();
			}
		}
		/// <summary>
		/// Only registers that are writable in some state and not reserved get a row, holding the
		/// address and the raw value.
		/// </summary>
		public DataTable GenerateDataTable()
		{
			DataTable dt = new DataTable("Registers");
			DataColumn[] dc = new DataColumn[]
				{new DataColumn("Addr", System.Type.GetType("System.Byte")),
				new DataColumn("Hex", System.Type.GetType("System.Int32"))};
			// Add the Columns to SetupTable object
			dt.Columns.AddRange(dc);
			
			foreach (xSpinRegister r in _reglist)
			{
			    if (!r.ReadOnly & !r.Reserved)
			    {
				dt.Rows.Add(new object[] {r.Address, r.Value});
			    }
			}
			return dt;
		}

		public void LoadDeviceSetup(string path)
		{
			FileStream f = null;
			try
			{
				f = new FileStream(path, FileMode.Open);
				LoadDeviceSetup(f);
			}
			finally
			{
				if (f!=null)
				{
					f.Close();
					f.Dispose();
				}
			}
		}
		/// <summary>
		/// Two layouts are accepted: Addr/Hex rows looked up by address, and Name/TempHex rows
		/// looked up by mode-dependent name. Any failure, including an unknown address or name, a
		/// cast error or an unknown layout, surfaces as ApplicationException 'Bad file format'.
		/// Values go through the Value setter, so RegisterValueChange fires for each real change.
		/// </summary>
		public void LoadDeviceSetup(Stream s)
		{
			if (s==null)
			{
				throw new ArgumentNullException();
			}
			DataTable dt = new DataTable();
			try
			{
				dt.ReadXml(s);
				if (dt.Columns.Contains("Addr") &
				    dt.Columns.Contains("Hex"))
				{
					byte addr;
					xSpinRegister r;
					foreach (DataRow row in dt.Rows)
					{
						addr = (byte)row["Addr"];
						r = this[addr];
						// Addr/Hex rows skip only read-only registers, whereas the Name/TempHex
						// branch also skips reserved ones.
						if (!r.ReadOnly)
						{
						    r.Value = (int)row["Hex"];
						}
					}
				}
				else if (dt.Columns.Contains("Name") &
				    dt.Columns.Contains("TempHex"))
				{
					string name;
					xSpinRegister r;
					foreach (DataRow row in dt.Rows)
					{
						name = (string)row["Name"];
						r = this[name];
						if (!r.ReadOnly & !r.Reserved)
						{
						    // TempHex is unboxed as uint and then converted to int, so that column
						    // must hold UInt32 values.
						    r.Value = (int)(uint)row["TempHex"];
						}
					}
				}
				else
				{
					dt.Dispose();
					throw new ApplicationException("Bad file format");
				}
			}
			catch
			{
				throw new ApplicationException("Bad file format");
			}
			finally
			{
				dt.Dispose();
			}
		}
		#endregion

		#region protocol
		/// <summary>
		/// The first command byte splits into a 3-bit opcode and a 5-bit address: 0x25 gives cmd 1
		/// (GET PARAM) and register 5, while 0xD0 gives cmd 6 and 0x10. A pack whose low bits match
		/// no register address is ignored, cmd 6 commands included.
		/// </summary>
		private void PackAnalyzer(Pack p)
		{		
			byte Command = p.Command[0];

			//the three most significant bits of the command
			byte cmd = (byte)(Command>>5);

			//the five least significant bits: register address
			byte reg = (byte)(Command-(cmd<<5));

			int i = AddrtoIndex(reg);
			if (i<0)
			{
			    return;
			}
			int temp;
			byte[] DataArray,reverseDataArray;
			switch (cmd)
			{
				//SET PARAM
				case 0x000:
					// The SET PARAM payload is the bytes after the command. It is reversed back
					// before conversion, undoing the reversal in SetParam; a command with no
					// payload changes nothing.
					temp = p.Command.Length-1;
					if (temp == 0) break;
					DataArray = new byte[temp];
					Array.Copy(p.Command,1,DataArray,0,temp);
					Array.Reverse(DataArray);
					_reglist[i].ForceRegister(myByteConverter.toInt(DataArray));
					break;
				//GET PARAM
				case 0x001:
					// GET PARAM takes the value from the response bytes, reversed the same way.
					reverseDataArray = (byte[])p.Response.Clone();
					Array.Reverse(reverseDataArray);
					_reglist[i].ForceRegister(myByteConverter.toInt(reverseDataArray));
					break;
				//CMD
				case 0x006:
					// For cmd 6, the low bits pick the command. 0xC0 forces every register back to
					// its default, 0xD0 copies the status response into STATUS, and 0xD8 forces
					// ABS_POS to 0.
					switch (reg)
					{
						case 0x000:
							foreach(Register r in _reglist)
							{
									r.ForceRegister(r.Default);
							}
							break;
						case 0x010:
							int n = NametoIndex("STATUS");
							reverseDataArray = (byte[])p.Response.Clone();
							Array.Reverse(reverseDataArray);
							_reglist[n].ForceRegister(myByteConverter.toInt(reverseDataArray));
							break;
						case 0x018:
							int m = NametoIndex("ABS_POS");
							_reglist[m].ForceRegister(0);//0x00000000
							break;
					}										
					break;
			}
		}

		public virtual void NOP()
		{
			base.AddTXPack(0);
		}
		/// <summary>
		/// Read commands add 0x20 to the address, so address 0x05 goes out as 0x25; nbyte is passed
		/// on as the expected response length.
		/// </summary>
		public virtual void GetParam(byte ADDR, int nbyte)
		{
			base.AddTXPack((byte)(ADDR + 0x20),nbyte);
		}
		public virtual void GetParam(byte addr)
		{
			GetParam(addr, this[addr].Length);
		}
		public virtual void GetParam(string name)
		{
			GetParam(this[name].Address, this[name].Length);			
		}
		/// <summary>
		/// Builds [ADDR, value bytes in reverse order]; value must hold at least nbyte bytes. The
		/// clone leaves the caller's array unreversed, and opcode 0 in the top bits matches the SET
		/// PARAM case in PackAnalyzer.
		/// </summary>
		public virtual void SetParam(byte ADDR, int nbyte, byte[] value)
		{
			byte[] spdArr = new byte[nbyte+1];
			spdArr[0] = ADDR;
			byte[] temp = (byte[])value.Clone();
			Array.Reverse(temp);
			Array.Copy(temp,0,spdArr,1,nbyte);
			base.AddTXPack(spdArr);
		}
		/// <summary>
		/// The byte count comes from the register's Length, so the address must be in the map.
		/// </summary>
		public virtual void SetParam(byte ADDR, int value)
		{
			int l = this[ADDR].Length;
			SetParam(ADDR,l,myByteConverter.toByteArray(value, l));
		}
		public virtual void SetParam(string name, int value)
		{
			SetParam(this[name].Address,value);
		}
		/// <summary>
		/// Opcode 0x50, plus 1 for the direction flag, followed by the three speed bytes in reverse
		/// order.
		/// </summary>
		public virtual void Run (byte[] spd,bool dir)
		{
			byte[] spdArr = new byte[4];
			spdArr[0] = (byte)(dir?0x051:0x050);
			byte[] temp = (byte[])spd.Clone();
			Array.Reverse(temp);
			Array.Copy(temp,0,spdArr,1,SPD_LENGTH);
			base.AddTXPack(spdArr);
		}
		public virtual void Run(int spd,bool dir)
		{
			// The speed must fit the 20-bit field, 0 to 0xFFFFF.
			if (spd> MAX_SPEED | spd<0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] spdarr = myByteConverter.toByteArray(spd,SPD_LENGTH);
			Run(spdarr,dir);
		}
		public virtual void Run(int spd, int dir)
		{
			Run(spd, dir>0);
		}
		/// <summary>
		/// Text speed is parsed and scaled to register units by Victorinox before the range check
		/// in Run(int, bool).
		/// </summary>
		public virtual void Run(string spd, int dir)
		{
			double _spd;
			if (!Victorinox.ParseSpeed(spd, out _spd))
			{
				throw new FormatException("spd does not represent a speed in a valid format.");
			}
			int _spdreg = Victorinox.SpeedToRegister(_spd, 0x1C);
			Run(_spdreg, (dir>0));
		}
		public virtual void Run(string spd, string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}
			Run(spd, (int)_dir);
		}

		/// <summary>
		/// Sends 0x58 or 0x59, with the direction in bit 0 and no payload.
		/// </summary>
		public virtual void StepClock(bool dir)
		{
			byte cmd = (byte)(dir? 0x059:0x058);
			base.AddTXPack(cmd);
		}
		public virtual void StepClock(int dir)
		{
			StepClock(dir > 0);
		}
		public virtual void StepClock(string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}
			StepClock(_dir > 0);
		}

		/// <summary>
		/// Same layout as Run, with opcode 0x40 or 0x41 and a 3-byte step count.
		/// </summary>
		public virtual void Move(byte[] nstep,bool dir)
		{
			byte[] posArr = new byte[4];
			posArr[0] = (byte)(dir?0x041:0x040);
			byte[] temp = (byte[])nstep.Clone();
			Array.Reverse(temp);
			Array.Copy(temp,0,posArr,1,POS_LENGTH);
			base.AddTXPack(posArr);
		}
		public virtual void Move(int nstep,bool dir)
		{
			if (nstep>MAX_MOVE)
			{
                throw new ArgumentOutOfRangeException();
			}
			byte[] stepArr = myByteConverter.toByteArray(nstep,POS_LENGTH);
			Move(stepArr, dir);
		}
		public virtual void Move(int nstep, int dir)
		{
			Move(nstep, dir>0);
		}
		public virtual void Move(int nstep, string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}
			Move(nstep, _dir > 0);
		}

		/// <summary>
		/// Opcode 0x60 followed by the 3-byte position.
		/// </summary>
		public virtual void GoTo(byte[] pos)
		{
			byte[] posArr = new byte[4];
			posArr[0] = 0x60;
			byte[] temp = (byte[])pos.Clone();
			Array.Reverse(temp);
			Array.Copy(temp,0,posArr,1,POS_LENGTH);
			base.AddTXPack(posArr);
		}
		public virtual void GoTo(int pos)
		{
			if (pos>MAX_ABSPOS | pos<MIN_ABSPOS)
			{
				throw new ArgumentOutOfRangeException();
			}
			// Negative targets are mapped to two's complement: -5 + 0x400000 = 0x3FFFFB.
			int newpos = (pos<0)? pos + ABSPOS_2comp : pos;
			byte[] posarr = myByteConverter.toByteArray(newpos,POS_LENGTH);
			GoTo(posarr);
		}

		/// <summary>
		/// Opcode 0x68 or 0x69, with the direction in bit 0.
		/// </summary>
		public virtual void GoTo(byte[] pos, bool dir)
		{
			byte[] posArr = new byte[4];
			posArr[0] = (byte)(dir?0x069:0x068);
			byte[] temp = (byte[])pos.Clone();
			Array.Reverse(temp);
			Array.Copy(temp,0,posArr,1,POS_LENGTH);
			base.AddTXPack(posArr);
		}
		public virtual void GoTo(int pos, bool dir)
		{
			if (pos>MAX_ABSPOS | pos<MIN_ABSPOS)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] posarr = myByteConverter.toByteArray(pos,POS_LENGTH);
			GoTo(posarr, dir);
		}
		public virtual void GoTo(int pos, int dir)
		{
			GoTo(pos, dir>0);
		}
		public virtual void GoTo(int pos, string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}
			GoTo(pos, _dir > 0);
		}

		public virtual void GoUntil(byte[] spd, bool act, bool dir)
		{
			byte[] spdarr = new byte[4];
			// Opcode 0x82, plus 1 for direction and 8 for the action flag: dir and act both true
			// give 0x8B, both false give 0x82.
			spdarr[0] = (byte)(dir ? (act ? 0x08B : 0x083) : (act ? 0x08A : 0x082));
			byte[] temp = (byte[])spd.Clone();
			Array.Reverse(temp);
			Array.Copy(temp,0,spdarr,1,SPD_LENGTH);
			base.AddTXPack(spdarr);
		}
		//GoUntil(speed, action, direction)
		public virtual void GoUntil(int spd, bool act, bool dir)
		{
			if (spd> MAX_SPEED | spd<0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] spdarr = myByteConverter.toByteArray(spd,SPD_LENGTH);
			GoUntil(spdarr, act, dir);
		}
		public virtual void GoUntil(int spd, int act, int dir)
		{
			GoUntil(spd, act>0, dir>0);
		}
		public virtual void GoUntil(string spd, int act, int dir)
		{
			double _spd;
			if (!Victorinox.ParseSpeed(spd, out _spd))
			{
				throw new FormatException("spd does not represent a speed in a valid format.");
			}
			int _spdreg = Victorinox.SpeedToRegister(_spd, 0x1C);
			GoUntil(_spdreg, act, dir);
		}
		/// <summary>
		/// Direction and action are parsed before the speed, so a bad direction is reported before
		/// a bad speed.
		/// </summary>
		public virtual void GoUntil(string spd, string act, string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}

			double _act;
			if (!Victorinox.ParseAct(act, out _act))
			{
				throw new FormatException("act does not represent a action in a valid format.");
			}
			GoUntil(spd, (int)_act, (int)_dir);
		}
		public virtual void GoUntil(int spd, string act, string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}

			double _act;
			if (!Victorinox.ParseAct(act, out _act))
			{
				throw new FormatException("act does not represent a action in a valid format.");
			}
			GoUntil(spd, _act>0, _dir>0);
		}

		public virtual void ReleaseSW(bool act, bool dir)
		{
			// Same bit layout as GoUntil on base 0x92, with no payload.
			byte cmd = (byte)(dir? (act? 0x09B:0x093) : (act? 0x09A:0x092));
			base.AddTXPack(cmd);
		}
		public virtual void ReleaseSW(int act, int dir)
		{
			ReleaseSW(act>0, dir>0);
		}
		public virtual void ReleaseSW(string act, string dir)
		{
			double _dir;
			if (!Victorinox.ParseDirection(dir, out _dir))
			{
				throw new FormatException("dir does not represent a direction in a valid format.");
			}
			double _act;
			if (!Victorinox.ParseAct(act, out _act))
			{
				throw new FormatException("act does not represent a action in a valid format.");
			}
			ReleaseSW(_act > 0, _dir > 0);
		}

		public virtual void GoHome()
		{
			base.AddTXPack(0x70);
		}
		public virtual void GoMark()
		{
			base.AddTXPack(0x78);
		}
		public void ResetPos()
		{
			base.AddTXPack(0xD8);
		}
		public virtual void ResetDevice()
		{
			base.AddTXPack(0xC0);
		}

		public virtual void Stop(bool hard, bool hiz)
		{
			// hard adds 0x08 and a false hiz adds 0x10 to 0xA0: hard with hiz gives 0xA8, and soft
			// without hiz gives 0xB0.
			byte cmd = (byte)(hard ? (hiz ? 0x0A8 : 0x0B8) : (hiz ? 0x0A0 : 0x0B0));
			base.AddTXPack(cmd);
		}
		/// <summary>
		/// Opcode 0xD0 with a two-byte response, which PackAnalyzer stores in the STATUS register.
		/// </summary>
		public virtual void GetStatus()
		{
			base.AddTXPack(0xD0,STATUS_LENGTH);
		}

		/// <summary>
		/// The local registers are updated from the finished pack before the base class continues
		/// its own handling.
		/// </summary>
		protected override void OnPackReady()
		{
			PackAnalyzer(_workingPack);
			base.OnPackReady();
		}
		#endregion

		#region Eventhandling
		public event EventHandler DrivingModeChanged;

			protected virtual void onDrivingModeChanged()
			{
				if (DrivingModeChanged!=null)
				{
					DrivingModeChanged(this, EventArgs.Empty);
				}
			}

		public event DeviceRegisterEventHandler RegisterUpdated;

			/// <summary>
			/// Wraps the sending register together with this device, so device listeners learn
			/// which register was refreshed from the bus.
			/// </summary>
			protected virtual void onDeviceRegisterUpdated(object sender, EventArgs e)
			{
				if (RegisterUpdated!=null)
				{
					RegisterUpdated(this, new DevRegsEventArgs((Register)sender, this));
				}
			}
		
		public event DeviceRegisterEventHandler RegisterValueChange;

			/// <summary>
			/// Same wrapping for user-side value changes made through Register.Value.
			/// </summary>
			protected virtual void onDeviceRegisterValueChange(object sender, EventArgs e)
			{
				if (RegisterValueChange!=null)
				{
					RegisterValueChange(this, new DevRegsEventArgs((Register)sender, this));
				}
			}
		#endregion
	}
	#endregion
}
