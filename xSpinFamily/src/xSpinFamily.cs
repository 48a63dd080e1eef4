/*
 * Converts between raw integer register fields and engineering values such as step positions,
 * speeds, currents, thresholds and timings, and turns those values to and from display strings
 * with unit suffixes. The static Victorinox helpers come in families for each quantity.
 * XToRegister and RegisterToX scale a value, ParseX strips an optional unit and reads a double,
 * FormatX renders it, and RoundX snaps a value to the nearest representable step by a round trip
 * through the register form. Parameter is an abstract view of one bit field inside a Register: the
 * base class masks, shifts, range-checks and re-raises change events, while subclasses supply the
 * unit conversion. AddRegister must run before Value or Default is read, since both read the
 * attached Register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace xSpinFamily
{
	/// <summary>
	/// Carries a single Register to event handlers.
	/// </summary>
	public class RegsEventArgs : EventArgs {
		public Register Register;
		public RegsEventArgs (Register r) {
			Register = r;
		}
	}

	/// <summary>
	/// Carries a Register paired with an xSpinFamilyDevice, so one handler can tell events from
	/// several devices apart.
	/// </summary>
	public class DevRegsEventArgs : EventArgs {
		public xSpinFamilyDevice Device;
		public Register Register;
		public DevRegsEventArgs (Register r, xSpinFamilyDevice d) {
			Register = r;
			Device = d;
		}
	}

	/// <summary>
	/// Stateless conversion and text helpers. Every ParseX throws ArgumentNullException on null and
	/// returns false on an empty string. The numeric parsers use double.TryParse under the current
	/// culture, and the word parsers match a fixed, case-sensitive list.
	/// </summary>
	public static class Victorinox
	{
		public static bool TryHexParse (string valueString, out int value) {

			value = 0;
			// Only a lowercase "0x" prefix is stripped. The HexNumber style accepts no prefix
			// itself, so "0X1F" fails.
			if (valueString.StartsWith ("0x")) {
				valueString = valueString.Substring (2);
			}
			
			// The invariant culture is used, so "1F" gives 31 under any locale. On failure value
			// ends as 0.
			return Int32.TryParse(valueString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// Treats the register as a 22-bit two's-complement count: values from 0x200000 up wrap to
		/// negative. For example, 0x3FFFFF gives -1 and 0x200000 gives -2097152.
		/// </summary>
		static public double RegisterToPosition (int reg) {
			return (reg > (0x200000 - 1)) ? reg - 0x400000 : reg;
		}

		/// <summary>
		/// Inverse of RegisterToPosition: negatives get 0x400000 added, so -1 maps to 0x3FFFFF. The
		/// int cast truncates toward zero and drops any fraction.
		/// </summary>
		static public int PositionToRegister (double v) {
			return (int) ((v < 0) ? v + 0x400000 : v);
		}

		static public bool ParsePosition (string s, out double res) {
			res = 0;
			if (s == null) throw new ArgumentNullException ();
			if (s == "") return false;

			// The text is cut at its first capital S, so "200 Step" becomes "200 ".
			// double.TryParse accepts that because its default style allows trailing white space.
			if (s.EndsWith ("Step") || s.EndsWith ("S")) {
				return double.TryParse (s.Remove (s.IndexOf ('S')), out res);
			}

			return double.TryParse (s, out res);
		}

		static public string FormatPosition (double pos, IFormatProvider fp) {
			// The quoted part is a literal suffix and #0 rounds to a whole number, so 12.6 renders
			// as "13 Step".
			string fmt = "#0' Step'";
			return pos.ToString (fmt, fp);
		}

		static public double RegisterToElecticalPos (int reg) {
			// The register holds 512 units per 360 degrees: 128 gives 128/512*360 = 90. The double
			// cast keeps the division from being integer division.
			return (double) reg / (1 << 9) * 360;
		}

		static public int ElectricalPosToRegister (double elpos) {
			// Rounds to the nearest unit of 360/512 = 0.703125 degrees, so 45 gives 45/360*512 =
			// 64.
			return (int) Math.Round (elpos / 360 * (1 << 9) );
		}

		static public bool ParseElectricalPos (string s, out double res) {
			if (s == null) throw new ArgumentNullException ();
			if (s == "") {
				res = 0;
				return false;
			}

			res = 0;
			if (s.EndsWith ("Deg") || s.EndsWith("deg")) {
				// Trim
				string ss = s.ToUpper ();
				ss = ss.Remove (ss.IndexOf ("D"));
				return double.TryParse (ss, out res);
			} else if (s.EndsWith ("°")) {
				return double.TryParse (s.Remove (s.IndexOf ("°")), out res);
			}

			return double.TryParse (s, out res);
		}

		static public string FormatElectricalPos (double val, IFormatProvider fp) {
			// Rounds to three decimals before formatting and appends a degree sign.
			string fmt = "0.###' °'";
			return Math.Round (val, 3). ToString (fmt, fp);
		}

		static public int SpeedToRegister (double spd, int decbits) {
			// With decbits 28 the factor is 2^28*0.00000025 = 67.108864, so 100 Step/s becomes
			// round(6710.8864) = 6711. Rounding, not truncation, picks the nearest register value.
			return (int) Math.Round (spd * 0.00000025 * (1 << decbits));
		}

		static public double RegisterToSpeed (int reg, int decbits) {
			// This is the inverse scaling, with no rounding. 6711 with decbits 28 gives
			// 6711/67.108864 ≈ 100.0017 Step/s.
			return reg / 0.00000025 / (1 << decbits);
		}

		static public bool ParseSpeed (string s, out double spd) {
			spd = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}

			if (s == "") {
				spd = 0;
				return false;
			}

			if (s.EndsWith ("Step/s") || s.EndsWith ("S/s")) {
				// Both suffixes are cut at the first capital S, so "500 Step/s" and "500 S/s" both
				// parse as 500.
				string ss = s.Remove (s.IndexOf ('S'));
				return double.TryParse (ss, out spd);
			}

			return double.TryParse (s, out spd);
		}

		static public string FormatSpeed (double spd, IFormatProvider fp) {
			string fmt = "#0.###' Step/s'";
			return Math.Round (spd, 3).ToString (fmt, fp);
		}

		static public double RoundSpeed (double v, int nbit) {
			// Snaps a speed to what the register can hold; with the numbers above, 100 comes back
			// as about 100.0017.
			return RegisterToSpeed (SpeedToRegister (v, nbit), nbit);
		}

		static public int AccToRegister (double acc) {
			// One register unit equals 1/0.068719476736 ≈ 14.55 Step/s², so 100 gives
			// round(6.8719) = 7.
			return (int) Math.Round (acc * 0.068719476736);
		}

		static public double RegisterToAcc (int reg) {
			// 7 converts back to about 101.86, which is what RoundAcceleration(100) returns.
			return reg / 0.068719476736;
		}

		static public bool ParseAcc (string s, out double res) {
			res = 0;
			if (s == null)
				throw new ArgumentNullException ();

			if (s == "") return false;

			// All three suffixes are cut at the first capital S, so the ASCII and superscript
			// forms parse alike.
			if (s.EndsWith ("Step/s2") || s.EndsWith ("S/s2") || s.EndsWith ("Step/s²")) {
				return double.TryParse (s.Remove (s.IndexOf ('S')), out res);
			}

			return double.TryParse (s, out res);
		}

		static public string FormatAcc (double acc, IFormatProvider fp) {
			string fmt = "#0.###' Step/s²'";
			return Math.Round (acc, 3).ToString (fmt, fp);
		}

		static public double RoundAcceleration (double v) {
			return RegisterToAcc (AccToRegister (v));
		}

		static public int SlopeToRegister (double slp) {
			// The unit 0.0000152587890625 equals 2^-16. So 0.001 s/Step gives round(65.536) = 66,
			// which reads back as about 0.0010071.
			return (int) Math.Round(slp / 0.0000152587890625);
		}

		static public double RegisterToSlope (int reg) {
			return reg * 0.0000152587890625;
		}

		static public bool ParseSlope (string s, out double res) {
			res = 0;
			if (s == null)
				throw new ArgumentNullException ();

			if (s == "")
				return false;

			if (s.EndsWith ("s/Step") || s.EndsWith ("s/S")) {
				// The text is cut at the first lowercase s, so "0.001 s/Step" becomes "0.001 ".
				return double.TryParse (s.Remove (s.IndexOf ('s')), out res);
			}

			return double.TryParse (s, out res);
		}

		static public string FormatSlope (double slp, IFormatProvider fp) {
			string fmt = "0.#####' s/Step'";
			// Five decimals are kept because one register unit is only about 0.000015.
			return Math.Round (slp, 5).ToString (fmt, fp);
		}

		static public double RoundSlope (double v) {
			return RegisterToSlope (SlopeToRegister (v));
		}

		static public int PercentToRegister (double val, int nbit) {
			// Fixed point with nbit fraction bits: 0.5 with nbit 8 gives 128, and 1.0 gives 256.
			return (int) Math.Round (val * (1 << nbit));
		}

		static public double RegisterToPercent (int reg, int nbit) {
			return (double) reg / (1 << nbit);
		}

		static public bool ParsePercent (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}

			if (s == "") {
				return false;
			}

			// With a % suffix the number is divided by 100, so "50%" gives 0.5. Without one the
			// text is taken as a fraction already: "0.5" also gives 0.5, but "50" gives 50.
			if (s.EndsWith ("%")) {
				double r;
				if (double.TryParse (s.Remove (s.IndexOf ('%')), out r)) {
					res = r / 100;
					return true;
				} else {
					return false;
				}
			}

			return double.TryParse (s, out res);
		}

		static public string FormatPercent (double val, IFormatProvider fp) {
			// The standard "P" format multiplies by 100, mirroring the division in ParsePercent.
			// 0.5 shows as 50 percent, with culture-specific spacing and decimals.
			return val.ToString ("P", fp);
		}

		static public double RoundPercent (double v, int nbit) {
			return RegisterToPercent (PercentToRegister (v, nbit), nbit);
		}

		static public int CurrentToRegister (double val) {
			// Register n stands for (n+1)/32 A, so the rounded count is reduced by one: 1 A gives
			// 32, stored as 31. Zero and negative counts are not reduced.
			int res = (int) Math.Round (val * 32);
			return res - ((res > 0) ? 1 : 0);
		}

		static public double RegisterToCurrent (int reg) {
			// 31 reads back as 32/32 = 1 A. Register 0 reads back as 1/32 A, so RoundCurrent(0)
			// returns 0.03125 rather than 0.
			return (double) (1 + reg) / 32;
		}

		static public bool ParseCurrent (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("A") || s.EndsWith ("A")) {
				// Cut at the first A, so "1.5 A" parses as 1.5.
				return double.TryParse (s.Remove (s.IndexOf ('A')), out res);
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatCurrent (double val, IFormatProvider fp) {
			return Math.Round (val, 5).ToString ("0.#####' A'", fp);
		}

		static public double RoundCurrent (double v) {
			return RegisterToCurrent (CurrentToRegister (v));
		}

		static public int KthermToRegister (double val) {
			// Offset by 1 in steps of 0.03125: 1.5 gives 0.5/0.03125 = 16, and 1 gives 0.
			return (int) Math.Round ((val - 1.0) / 0.03125);
		}

		static public double RegisterToKtherm (int reg) {
			return 1 + reg * 0.03125;
		}

		static public bool ParseKtherm (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			return double.TryParse (s, out res);
		}

		static public string FormatKtherm (double val, IFormatProvider fp) {
			return Math.Round (val, 5).ToString ("0.#####", fp);
		}

		static public double RoundKtherm (double v) {
			return RegisterToKtherm (KthermToRegister (v));
		}

		static public int OCDThToRegister (double val) {
			// Same minus-one layout as CurrentToRegister, with 0.375 A steps: 3 A gives 8, stored
			// as 7, which reads back as 8*0.375 = 3 A.
			int res = (int) Math.Round (val / 0.375);
			return res - ((res > 0) ? 1 : 0);
		}

		static public double RegisterToOCDTh (int reg) {
			return (1 + reg) * 0.375;
		}

		static public bool ParseOCDTh (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("A") || s.EndsWith ("A")) {
				return double.TryParse (s.Remove (s.IndexOf ('A')), out res);
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatOCDTh (double val, IFormatProvider fp) {
			return Math.Round (val, 3).ToString ("0.###' A'", fp);
		}

		static public double RoundOCDTh (double v) {
			return RegisterToOCDTh (OCDThToRegister (v));
		}

		static public int StallThToRegister (double val) {
			// Uses 0.03125 A steps with the same minus-one offset, so register 0 reads back as
			// 0.03125 A.
			int res = (int) Math.Round (val / 0.03125);
			return res - ((res>0)?1:0);
		}

		static public double RegisterToStallTh (int reg) {
			return (1 + reg) * 0.03125;
		}

		static public bool ParseStallTh (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("A") || s.EndsWith ("A")) {
				return double.TryParse (s.Remove (s.IndexOf ('A')), out res);
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatStallTh (double val, IFormatProvider fp) {
			return Math.Round (val, 5).ToString ("0.#####' A'", fp);
		}

		static public double RoundStallTh (double v) {
			return RegisterToStallTh (StallThToRegister (v));
		}

		static public int VoltageThToRegister (double val) {
			// Uses 31.25 mV steps with the minus-one offset: 500 mV gives 16, stored as 15.
			int res = (int) Math.Round (val / 31.25);
			return res - ((res>0)?1:0);
		}

		static public double RegisterToVoltageTh (int reg) {
			return (1 + reg) * 31.25;
		}

		static public bool ParseVoltageTh (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {return false;}
			// "mV" must be tested before "V" because millivolt text also ends with V. Cutting
			// "500mV" at the V would leave "500m", which fails to parse.
			if (s.EndsWith ("mV")) {
				return double.TryParse (s.Remove (s.IndexOf ("mV")), out res);
			}
			if (s.EndsWith ("V")) {
				double r;
				// Volts are scaled to millivolts, so "0.5V" gives 500. On a failed parse r is 0,
				// so res ends as 0.
				var rt = double.TryParse (s.Remove (s.IndexOf ("V")), out r);
				res = r * 1000;
				return rt;
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatVoltageTh (double val, IFormatProvider fp) {
			return Math.Round (val, 2).ToString ("0.##' mV'", fp);
		}
		static public double RoundVoltageTh (double v) {
			return RegisterToVoltageTh (VoltageThToRegister (v));
		}

		static public bool ParseStepMode (string s, out double res) {
			res = 0;
			if (s == null) throw new ArgumentNullException();
			if (s == "") return false;

			string ss;
			// Strips a unit word before matching. Text containing "ustep" is cut there, text
			// containing "micro" at its first m, and text containing "step" at its first s.
			// "Half-step" thus becomes "Half-", which is why the hyphenated cases exist, and "1/16
			// step" becomes "1/16" after Trim.
			ss = s.Contains ("ustep") ? s.Remove (s.IndexOf ("ustep")) : (s.Contains ("micro") ? s.Remove (s.IndexOf ('m')) : (s.Contains ("step") ? s.Remove (s.IndexOf ('s')) : s));
			ss = ss.Trim ();
			// res is the exponent n in 1/2^n of a full step, the same coding FormatStepMode reads.
			// Only the listed spellings match.
			switch (ss) {
			case "128":
			case "1/128":
				res = 7;
				return true;
			case "64":
			case "1/64":
				res = 6;
				return true;
			case "32":
			case "1/32":
				res = 5;
				return true;
			case "16":
			case "1/16":
				res = 4;
				return true;
			case "8":
			case "1/8":
				res = 3;
				return true;
			case "4":
			case "1/4":
				res = 2;
				return true;
			case "2":
			case "1/2":
			case "Half":
			case "half":
			case "Half-":
			case "half-":
				res = 1;
				return true;
			case "Full":
			case "full":
			case "Full-":
			case "full-":
				res = 0;
				return true;
			default:
				return false;
			}
		}

		static public string FormatStepMode (double val, IFormatProvider fp) {
			// The value is truncated to int, and anything outside 0 to 7 shows as Unknown.
			switch ((int) val) {
			case 0: return "Full-step";
			case 1: return "Half-step";
			case 2: return "1/4 step";
			case 3: return "1/8 step";
			case 4: return "1/16 step";
			case 5: return "1/32 step";
			case 6: return "1/64 step";
			case 7: return "1/128 step";
			default: return "Unknown";
			}
		}

		static public bool ParseEnabler (string s, out double res) {
			// An unrecognised word returns false with res left at -1, while empty text returns
			// false with res 0.
			res = -1;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				res = 0;
				return false;
			}
			
			// Matching is exact and case-sensitive, so "TRUE" or " Enabled" fail.
			switch (s) {
			case "True":
			case "Enabled":
			case "enabled":
				res = 1;
				return true;
			case "False":
			case "Disabled":
			case "disabled":
				res = 0;
				return true;
				
			default:
				return false;
			}
		}

		static public string FormatEnabler (double val, IFormatProvider fp) {
			// Any positive value shows as Enabled; zero and negatives show as Disabled.
			return (val > 0) ? "Enabled" : "Disabled";
		}

		static public bool ParseFlag (string s, bool active_low, out double res) {
			res = -1;
			if (s == null)
				throw new ArgumentNullException ();
			if (s == "") {
				res = 0;
				return false;
			}
			
			// activ is the raw bit value that means Fail: 0 for an active-low flag, 1 otherwise,
			// and Safe is its complement. With active_low true, "Fail" gives 0 and "Safe" gives 1.
			int activ = active_low ? 0 : 1;
			switch (s) {
			case "True":
			case "Fail":
			case "fail":
				res = activ;
				return true;
			case "False":
			case "Safe":
			case "safe":
				res = 1 - activ;
				return true;
				
			default:
				return false;
			}
		}

		static public string FormatFlag (double val, bool active_low, IFormatProvider fp) {
			// Inverse of ParseFlag: for an active-low flag, a positive value reads Safe.
			if (active_low) {
				return (val > 0) ? "Safe" : "Fail";
			} else {
				return (val > 0) ? "Fail" : "Safe";
			}
		}
		
		static public string FormatClockConfig (double val, IFormatProvider fp) {
			string res;
			// Looks up a five-bit code. The four codes 0 to 3 share one text, and codes outside
			// the table show as Unknown.
			switch ((int) val) {
			case 0b01000:
				res = "Int. osc @16MHz (2MHz output)";
				break;
			case 0b01001:
				res = "Int. osc @16MHz (4MHz output)";
				break;
			case 0b01010:
				res = "Int. osc @16MHz (8MHz output)";
				break;
			case 0b01011:
				res = "Int. osc @16MHz (16MHz output)";
				break;

			case 0b00100:
				res = "Ext. xtal @8MHz";
				break;
			case 0b00101:
				res = "Ext. xtal @16MHz";
				break;
			case 0b00110:
				res = "Ext. xtal @24MHz";
				break;
			case 0b00111:
				res = "Ext. xtal @32MHz";
				break;

			case 0b01100:
				res = "Ext. clock @8MHz";
				break;
			case 0b01101:
				res = "Ext. clock @16MHz";
				break;
			case 0b01110:
				res = "Ext. clock @24MHz";
				break;
			case 0b01111:
				res = "Ext. clock @32MHz";
				break;

			case 0b00000:
			case 0b00001:
			case 0b00010:
			case 0b00011:
				res = "Int. osc @16MHz (no clock output)";
				break;
				
			default:
				res = "Unknown"; break;
			}

			return res;
		}

		static public string FormatSlewRate (double val, IFormatProvider fp) {
			string res;
			// Looks up a two-bit code. Code 0 maps to Fastest and 1 to Slow, so the texts do not
			// follow numeric order.
			switch ((int) val) {
			case 0x02:
				res = "Medium"; break;
			case 0x03:
				res = "Fast"; break;
			case 0x00:
				res = "Fastest"; break;
			case 0x01:
				res = "Slow"; break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}

		static public string FormatPWMMult (double val, IFormatProvider fp) {
			string res;
			// Maps a three-bit code to multiplier text; other values show as Unknown.
			switch ((int) val) {
			case 0b000:
				res = "0.625";break;
			case 0b001:
				res = "0.75";break;
			case 0b010:
				res = "0.875";break;
			case 0b011:
				res = "1";break;
			case 0b100:
				res = "1.25";break;
			case 0b101:
				res = "1.5"; break;
			case 0b110:
				res = "1.75"; break;
			case 0b111:
				res = "2"; break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}
		static public string FormatPWMDiv (double val, IFormatProvider fp) {
			string res;
			// Maps a three-bit code to divider text; other values show as Unknown.
			switch ((int) val) {
			case 0x00:
				res = "512"; break;
			case 0x01:
				res = "1024"; break;
			case 0x02:
				res = "1536"; break;
			case 0x03:
				res = "2048"; break;
			case 0x04:
				res = "2560"; break;
			case 0x05:
				res = "3072"; break;
			case 0x06:
				res = "3584"; break;
			case 0x07:
				res = "3584"; break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}
		static public string FormatGateCurrent (double val, IFormatProvider fp) {
			string res;
			switch ((int)val) {
			case 0:
				res = "4 mA"; break;
			case 1:
				res = "4 mA"; break;
			case 2:
				res = "8 mA"; break;
			case 3:
				res = "16 mA"; break;
			case 4:
				res = "24 mA"; break;
			case 5:
				res = "32 mA"; break;
			case 6:
				res = "64 mA"; break;
			case 7:
				res = "96 mA"; break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}
		static public string FormatTBoost (double val, IFormatProvider fp) {
			string res;
			switch ((int)val) {
			case 0:
				res = "Disabled";break;
			case 1:
				res = "62.5 ns"; break;
			case 2:
				res = "125 ns"; break;
			case 3:
				res = "250 ns"; break;
			case 4:
				res = "375 ns"; break;
			case 5:
				res = "500 ns"; break;
			case 6:
				res = "750 ns"; break;
			case 7:
				res = "1000 ns"; break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}

		static public double RegisterToGateTiming (int reg) {
			// Register n stands for (n+1)*125 ns, so 0 means 125 ns.
			return (reg + 1) * 125;
		}

		static public int GateTimingToRegister (double val) {
			// 250 ns gives 2, stored as 1. A count of 0 stays 0 rather than becoming -1.
			int res = (int) Math.Round (val / 125);
			return res - ((res > 0) ? 1 : 0);
		}

		static public bool ParseGateTiming (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("ns")) {
				int p = s.IndexOf ("ns");
				return double.TryParse (s.Remove (p), out res);
			} else if (s.EndsWith ("us")) {
				double r;
				int p = s.IndexOf ("us");
				var rt = double.TryParse (s.Remove (p), out r);
				res = r * 1000;
				return rt;
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatGateTiming (double val, IFormatProvider fp) {
			return Math.Round (val).ToString ("0' ns'", fp);
		}

		static public double RoundGateTiming (double v) {
			return RegisterToGateTiming (GateTimingToRegister (v));
		}

		static public double RegisterToFastTiming (int reg) {
			// Register n stands for (n+1)*2 μs.
			return (reg + 1) * 2;
		}

		static public int FastTimingToRegister (double val) {
			int res = (int) Math.Round (val / 2);
			return res - ((res > 0) ? 1 : 0);
		}

		static public bool ParseFastTiming (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("us")) {
				int p = s.IndexOf ("us");
				var rt = double.TryParse (s.Remove (p), out res);
				return rt;
			} else if (s.EndsWith ("μs")) {
				int p = s.IndexOf ("μs");
				var rt = double.TryParse (s.Remove (p), out res);
				return rt;
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatFastTiming (double val, IFormatProvider fp) {
			return Math.Round (val).ToString ("0' μs'", fp);
		}

		static public double RoundFastTiming (double v) {
			return RegisterToFastTiming (FastTimingToRegister (v));
		}

		static public double RegisterToMinTime (int reg) {
			// Uses 0.5 μs steps with the minus-one offset, so register 5 reads back as 3 μs.
			return (reg + 1) * 0.5;
		}

		static public int MinTimeToRegister (double val) {
			int res = (int) Math.Round (val / 0.5);
			return res - ((res > 0) ? 1 : 0);
		}

		static public bool ParseMinTime (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("us")) {
				int p = s.IndexOf ("us");
				var rt = double.TryParse (s.Remove (p), out res);
				return rt;
			} else if (s.EndsWith ("μs")) {
				int p = s.IndexOf ("μs");
				var rt = double.TryParse (s.Remove (p), out res);
				return rt;
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatMinTime (double val, IFormatProvider fp) {
			return Math.Round (val, 1).ToString ("0.#' μs'", fp);
		}

		static public double RoundMinTime (double v) {
			return RegisterToMinTime (MinTimeToRegister (v));
		}

		static public double RegisterToTsw (int reg) {
			// There is no +1 offset here: register n is n*4 μs, so 0 means 0 μs and 10 μs rounds
			// to register 3 (12 μs).
			return (reg) * 4;
		}

		static public int TswToRegister (double val) {
			int res = (int) Math.Round (val / 4);
			return res;
		}

		static public bool ParseTsw (string s, out double res) {
			res = 0;
			if (s == null) {
				throw new ArgumentNullException ();
			}
			if (s == "") {
				return false;
			}

			if (s.EndsWith ("us")) {
				int p = s.IndexOf ("us");
				var rt = double.TryParse (s.Remove (p), out res);
				return rt;
			} else if (s.EndsWith ("μs")) {
				int p = s.IndexOf ("μs");
				var rt = double.TryParse (s.Remove (p), out res);
				return rt;
			} else {
				return double.TryParse (s, out res);
			}
		}

		static public string FormatTsw (double val, IFormatProvider fp) {
			return Math.Round (val).ToString ("0' μs'", fp);
		}

		static public double RoundTsw (double v) {
			return RegisterToTsw (TswToRegister (v));
		}

		static public string FormatVCCVal (double val, IFormatProvider fp) {
			// Only the lowest bit is tested; higher bits are ignored.
			return ((((int) val) & 0b1) == 1) ? "15 V" : "7.5 V";
		}

		static public string FormatUVLOVal (double val, IFormatProvider fp) {
			return ((((int) val) & 0b1) > 0) ? "11 V (10 V on boot)" : "7 V (6 V on boot)";
		}

		static public string FormatSWStatus (double val, IFormatProvider fp) {
			return ((((int) val) & 0b1) == 1) ? "Closed" : "Open";
		}

		static public bool ParseDirection(string s, out double res){
			res = 0; 
			if (s == null) throw new ArgumentNullException();
			if (s == "") return false;
			
			// Clockwise and forward words map to 1, and counterclockwise and backward words map to
			// 0. FormatDirection reads the same bit.
			switch (s){
			case "cw":
			case "CW":
			case "Clockwise":
			case "clockwise":
			case "fw":
			case "FW":
			case "Forward":
			case "forward":
				res = 1;
				return true;
			case "ccw":
			case "CCW":
			case "Counterclockwise":
			case "counterclockwise":
			case "bw":
			case "BW":
			case "Backward":
			case "backward":
				res = 0;
				return true;
			default: return false;
			}
		}		
		
		
		static public string FormatDirection (double val, IFormatProvider fp) {
			return ((((int) val) & 0b1) == 1) ? "Clockwise" : "Counterclockwise";
		}

		static public string FormatMotorStatus (double val, IFormatProvider fp) {
			string res;
			switch ((int) val) {
			case 0:
				res = "Stopped";break;
			case 1:
				res = "Acceleration";break;
			case 2:
				res = "Deceleration";break;
			case 3:
				res = "Constant speed";break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}
		static public string FormatThermalStatus (double val, IFormatProvider fp) {
			string res;
			switch ((int) val) {
			case 0b00:
				res = "OK";break;
			case 0b01:
				res = "Warning";break;
			case 0b10:
				res = "Bridges shutdown";break;
			case 0b11:
				res = "Device shutdown";break;
			default:
				res = "Unknown"; break;
			}
			return res;
		}
		/// <summary>
		/// "home" words give 0 and "mark" words give 1, in three fixed spellings each.
		/// </summary>
		static internal bool ParseAct (string s, out double res) {
			res = 0;
			if (s == null)throw new ArgumentNullException();
			if (s == "") return false;
			switch (s) {
			case "home":
			case "Home":
			case "HOME":
				res = 0;
				return true;
			case "mark":
			case "Mark":
			case "MARK":
				res = 1;
				return true;
			default:
				return false;
			}
		}
	}

	public abstract class Parameter
	{
		protected string _Name;
		protected string _Info;
		protected int _Max;
		protected int _Min;
		protected bool _ConfigParam;

		protected int _Length;
		protected int _Position;
		/// <summary>
		/// Field mask already shifted into place; the constructor computes it once.
		/// </summary>
		protected int _bitMask;
		/// <summary>
		/// Null until AddRegister runs, and Value and Default dereference it.
		/// </summary>
		protected Register _Register;

		protected abstract string FormatValue (double dval, IFormatProvider fp);
		public abstract double ToDouble ( );
		public abstract void FromDouble (double v);
		protected abstract bool ParseValue (string s, out double val);


		public virtual int Value {
			get {
				// Masks, then shifts down: with mask 0x70 and position 4, register 0x5A gives 0x50
				// >> 4 = 5.
				return (_Register.Value & _bitMask) >> _Position;
			}

			set {
				// The raw integer limits are checked before any bits change, so a rejected value
				// leaves the register as it was.
				if (value > _Max) {
					throw new ArgumentOutOfRangeException ("Value");
				}
				if (value < _Min) {
					throw new ArgumentOutOfRangeException ("Value");
				}

				// Clears the field, then ORs in the new value. << binds tighter than &, so the
				// value is shifted first and then masked, which drops bits that would spill past
				// the field.
				var r = _Register.Value & ~_bitMask;
				_Register.Value = r | (value << _Position & _bitMask);
			}
		}

		public virtual int Default {
			get {
				// Same extraction as Value, applied to the register's default.
				return (_Register.Default & _bitMask) >> _Position;
			}
		}

		public virtual int Max {
			get {
				return _Max;
			}
		}

		public virtual int Min {
			get {
				return _Min;
			}
		}

		public virtual string Name {
			get {
				return _Name;
			}
		}

		public virtual string Info {
			get {
				return _Info;
			}
		}

		public virtual int Length {
			get {
				return _Length;
			}
		}

		public virtual int Position {
			get {
				return _Position;
			}
		}

		public virtual bool isConfiguration {
			get { return _ConfigParam; }
		}

		private Register Register {
			get { return _Register; }
		}


		public Parameter (string n, string desc, int mx, int mn, int l, int p, bool parCFG) {
			_Name = n;
			_Info = desc;
			_Max = mx;
			_Min = mn;
			_ConfigParam = parCFG;

			_Length = l;
			_Position = p;
			_Register = null;

			// -1 << Length puts zeros in the low Length bits, ~ turns them into a run of ones, and
			// the shift moves the run into place. Length 3 at position 4 gives 0b111 << 4 = 0x70.
			_bitMask = (~(-1 << _Length)) << _Position;

		}

		/// <summary>
		/// Unpacks seven elements in the order name, info, max, min, length, position, config flag.
		/// An element of the wrong type makes its cast throw InvalidCastException.
		/// </summary>
		public Parameter (object[] r) : this ((string) r[0], (string) r[1], (int) r[2], (int) r[3], (int) r[4], (int) r[5], (bool) r[6]) { }

		public bool TryHexParse (string s, out int val) {
			return Victorinox.TryHexParse (s, out val);
		}

		public override string ToString ( ) {
			return ToString ("U", CultureInfo.CurrentCulture);
		}

		public string ToString (string format) {
			return ToString (format, CultureInfo.CurrentCulture);
		}

		public string ToString (string format, IFormatProvider fp) {

			if (format == null) {
				return Value.ToString (fp);
			} else {
				switch (format) {
					case "U":
					case "u":
						return FormatValue (ToDouble (), fp);
					default:
						return Value.ToString (format, fp);
				}

			}
		}

		/// <summary>
		/// Formats any value with this parameter's units without reading the register.
		/// </summary>
		public string ToString (double val, IFormatProvider fp) {
			return FormatValue (val, fp);
		}

		public string ToString (double val) {
			return FormatValue (val, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// First tries the unit-aware ParseValue followed by FromDouble. Only when ParseValue
		/// rejects the text is it read as raw hex and written to Value. An out-of-range result from
		/// either route returns false instead of throwing. If ParseValue succeeds but FromDouble
		/// rejects the value, the hex route is not tried.
		/// </summary>
		public virtual bool Parse (string s) {
			double val;
			if (ParseValue (s, out val)) {
				try {
					FromDouble (val);
				}
				catch (ArgumentOutOfRangeException) {
					return false;
				}
				return true;
			} else {
				int i;
				// Text such as "0x1F" that ParseValue rejects is read as hex, so it writes 31 to
				// the raw field.
				if (TryHexParse (s, out i)) {
					try {
						Value = i;
					}
					catch (ArgumentOutOfRangeException) {
						return false;
					}
					return true;
				}
			}
			return false;
		}


		protected int GetParValue (int RegValue) {
			// Extracts this field from any register value passed in, not just from the attached
			// register.
			return (RegValue & _bitMask) >> _Position;
		}

		internal void AddRegister (Register Register2add) {
			// Removing with a new delegate of the same target and method detaches the earlier
			// subscription. Without this step, a parameter moved to a new register would keep
			// reporting changes of the old one.
			if (_Register!=null) {
				_Register.ValueChanged -= new EventHandler (RegisterValueChanged);
				_Register.Updated -= new EventHandler (RegisterValueChanged);
			}
			_Register = Register2add;
			// ValueChanged and Updated both lead to RegisterValueChanged, so either one raises
			// ParentRegisterValueChanged.
			_Register.ValueChanged += new EventHandler (RegisterValueChanged);
			_Register.Updated += new EventHandler (RegisterValueChanged);
		}

		public event EventHandler ParentRegisterValueChanged;

		/// <summary>
		/// Re-raises the register's events with this parameter as sender and empty args, so
		/// listeners learn which parameter's register changed but not which bits.
		/// </summary>
		private void RegisterValueChanged (object sender, EventArgs e) {
			if (ParentRegisterValueChanged != null) {
				ParentRegisterValueChanged (this, EventArgs.Empty);
			}
		}
	}
}
