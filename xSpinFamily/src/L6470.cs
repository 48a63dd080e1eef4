/*
 * Models one L6470 stepper-driver chip as a set of typed registers, each divided into named
 * bit-field parameters. The constructor calls BuildRegs, which creates the register table,
 * attaches parameter objects to each register by array index, and hands the result to the base
 * class through AddRegisters. Each nested parameter class converts between the raw field value and
 * a double or display string, mostly by delegating to Victorinox helper methods. The four register
 * subclasses override RegValueStr and build text summaries by looking up their parameters by name.
 * Those names must therefore match the names given when BuildRegs attaches the parameters.
 */
using System;
using System.Collections.Generic;

namespace xSpinFamily
{
    // L6470 device class
    /// <summary>
    ///  L6470 represents the entire L6470 device
    ///  
    /// </summary>
    public class L6470 : xSpinFamilyDevice
    {
        // This enumerator is provided to access individual SPIN registers by name
        public enum RegAddr
        {
            /// <summary>
            /// Each value is cast to byte and used as the register address when BuildRegs creates
            /// the registers. FS_SPD (0x15) sits between MIN_SPEED and KVAL_HOLD in this list and
            /// in the register table, so go by the numeric value, not by the position in the list.
            /// </summary>
            ABS_POS = 0x01,            // Current Position
            EL_POS = 0x02,             // Electrical Position
            MARK = 0x03,               // Mark Position
            SPEED = 0x04,              // Current Speed
            ACC = 0x05,                // Acceleration
            DEC = 0x06,                // Deceleration
            MAX_SPEED = 0x07,          // Maximum speed
            MIN_SPEED = 0x08,          // Minimum speed
            FS_SPD = 0x15,             // Full Step speed
            KVAL_HOLD = 0x09,          // Holding Kval
            KVAL_RUN = 0x0a,           // constant speed Kval
            KVAL_ACC = 0x0b,           // Acceleration starting Kval
            KVAL_DEC = 0x0c,           // Deceleration starting Kval
            INT_SPEED = 0x0d,          // Intersect speed for BEMF compensation curve
            ST_SLP = 0x0e,             // Starting slope for BEMF compensation curve
            FN_SLP_ACC = 0x0f,         // Final slope for BEMF compensation curve for acc
            FN_SLP_DEC = 0x10,         // Final slope for BEMF compensation curve for dec
            K_THERM = 0x11,            // Thermal compensation factor
            ADC_OUT = 0x12,            // ADC output
            OCD_TH = 0x13,             // OCD threshold
            STALL_TH = 0x14,           // STALL threshold
            /// <summary>
            /// These four addresses have their own nested register classes (STEP_MODE_REG,
            /// ALARM_EN_REG, CONFIG_REG, STATUS_REG) instead of plain xSpinRegister instances,
            /// because their summaries are assembled from several parameters.
            /// </summary>
            STEP_MODE = 0x16,
            ALARM_EN = 0x17,
            CONFIG = 0x18,
            STATUS = 0x19,
            /// <summary>
            /// The register built at this address is named OTP_TRIMM and the one at RESERVEDB is
            /// named OTP_SYS; those names are what lookups by name must use, not RESERVEDA or
            /// RESERVEDB.
            /// </summary>
            RESERVEDA = 0x1A,

            RESERVEDB = 0x1B,
        }

        // Constructor
        public L6470(int index, string name) : base(index, name, null)
        {
            // The device type is set before any registers are added, so it is already in place
            // while AddRegisters runs.
            _type = DeviceType.L6470;
            // BuildRegs is virtual and is called from this constructor, so a subclass override
            // runs before the subclass's own constructor body has executed. An override must not
            // depend on fields that the subclass constructor assigns.
            AddRegisters(BuildRegs());
        }

        // This function returns an array of registers with associated parameters
        protected virtual xSpinRegister[] BuildRegs()
        {
            // Predefine register array
            xSpinRegister[] ret = new xSpinRegister[]
            {
                                                             // Adr     V|W   maxVal def       name region configurable CM
                new xSpinRegister((byte)RegAddr.ABS_POS,     3, MAX_MOVE, 0,    "ABS_POS",    "Current Position", true, true, false),             // 0x01
                new xSpinRegister((byte)RegAddr.EL_POS,      2, 511,      0,    "EL_POS",     "Electrical Position", true, true, false),           // 0x02
                new xSpinRegister((byte)RegAddr.MARK,        3, MAX_MOVE, 0,    "MARK",       "Mark Position", true, true, true),                  // 0x03
                new xSpinRegister((byte)RegAddr.SPEED,       3, MAX_SPEED,0,    "SPEED",      "Current Speed", false, false, false),               // 0x04
                new xSpinRegister((byte)RegAddr.ACC,         2, 0x0fff, 0x008a, "ACC",        "Acceleration", true, true, false),              // 0x05
                new xSpinRegister((byte)RegAddr.DEC,         2, 0x0fff, 0x008a, "DEC",        "Deceleration", true, true, false),              // 0x06
                new xSpinRegister((byte)RegAddr.MAX_SPEED,   2, 0x03ff, 0x0041, "MAX_SPEED",  "Maximum speed", true, true, true),                  // 0x07
                new xSpinRegister((byte)RegAddr.MIN_SPEED,   2, 0x1fff, 0,      "MIN_SPEED",  "Minimum speed and low speed optimization", true, true, false),          // 0x08
                new xSpinRegister((byte)RegAddr.FS_SPD,      2, 0x03ff, 0x0027, "FS_SPD",     "Full step speed", true, true, true),                // 0x15
                new xSpinRegister((byte)RegAddr.KVAL_HOLD,   1, 0xff,   0x29,   "KVAL_HOLD",  "Holding Kval", true, true, true),                   // 0x09
                new xSpinRegister((byte)RegAddr.KVAL_RUN,    1, 0xff,   0x29,   "KVAL_RUN",   "Constant speed Kval", true, true, true),            // 0x0a
                new xSpinRegister((byte)RegAddr.KVAL_ACC,    1, 0xff,   0x29,   "KVAL_ACC",   "Acceleration starting Kval", true, true, true),     // 0x0b
                new xSpinRegister((byte)RegAddr.KVAL_DEC,    1, 0xff,   0x29,   "KVAL_DEC",   "Deceleration starting Kval", true, true, true),     // 0x0c
                new xSpinRegister((byte)RegAddr.INT_SPEED,   2, 0x3fff, 0x0408, "INT_SPEED",  "BEMF comp. curve intersect speed", true, false, false),  // 0x0d
                new xSpinRegister((byte)RegAddr.ST_SLP,      1, 0xff,   0x19,   "ST_SLP",     "BEMF comp. curve starting slope", true, false, false),      // 0x0e
                new xSpinRegister((byte)RegAddr.FN_SLP_ACC,  1, 0xff,   0x29,   "FN_SLP_ACC", "BEMF comp. curve final slope (acceleration)", true, false, false), // 0x0f
                new xSpinRegister((byte)RegAddr.FN_SLP_DEC,  1, 0xff,   0x29,   "FN_SLP_DEC", "BEMF comp. curve final slope (deceleration)", true, false, false), // 0x10
                new xSpinRegister((byte)RegAddr.K_THERM,     1, 0xf,    0,      "K_THERM",    "Thermal compensation factor", true, true, true),     // 0x11
                new xSpinRegister((byte)RegAddr.ADC_OUT,     1, 0x1f,   0,      "ADC_OUT",    "ADC output", false, false, false),                     // 0x12
                new xSpinRegister((byte)RegAddr.OCD_TH,      1, 0xf,    0x08,   "OCD_TH",     "OCD threshold", true, true, true),                   // 0x13
                new xSpinRegister((byte)RegAddr.STALL_TH,    1, 0x7f,   0x40,   "STALL_TH",   "STALL threshold", true, true, true),                 // 0x14
                new L6470.STEP_MODE_REG(),                                                                                     // 0x16
                new L6470.ALARM_EN_REG(),                                                                                      // 0x17
                new L6470.CONFIG_REG(),                                                                                        // 0x18
                new L6470.STATUS_REG(),                                                                                        // 0x19
                new xSpinRegister((byte)RegAddr.RESERVEDA,  3, 0xffffff,  0x1B6D78,    "OTP_TRIMM", "Reserved OTP_TRIMM register", true, false, false, true),                                                              // 0x1A
                new xSpinRegister((byte)RegAddr.RESERVEDB,  1, 0x7,  0x0,    "OTP_SYS", "Reserved OTP_SYS register", true, false, false, true)                                                                                  // 0x1B
            };
            // Add parameters to registers
            ret[0].AddParameters(new xSpinParameter[] { new L6470.ABS_POS("ABS_POS", "Absolute Position") });                                            // 0x01
            // Parameters are attached by array index, not by address, so each ret[n] must match
            // the n-th entry of the array above. Inserting, removing or reordering a register in
            // that array silently attaches parameters to the wrong register.
            ret[1].AddParameters(new xSpinParameter[] { new L6470.EL_POS("EL_POS", "Electrical Position") });                                             // 0x02
            // MARK reuses the ABS_POS parameter class under its own name, so mark and absolute
            // position share the same 22-bit layout and the same position conversion.
            ret[2].AddParameters(new xSpinParameter[] { new L6470.ABS_POS("MARK", "Mark Position") });                                                    // 0x03
            // SPEED is the only one of the speed registers whose parameter uses conversion
            // constant 28. Changing the constant in only one direction of that class breaks
            // round-tripping between raw value and double.
            ret[3].AddParameters(new xSpinParameter[] { new L6470.SPEED("SPEED", "Current speed") });                                                     // 0x04
            ret[4].AddParameters(new xSpinParameter[] { new L6470.ACC_DEC("ACC", "Acceleration") });                                                      // 0x05
            ret[5].AddParameters(new xSpinParameter[] { new L6470.ACC_DEC("DEC", "Deceleration") });                                                      // 0x06
            ret[6].AddParameters(new xSpinParameter[] { new L6470.MAX_SPEED_P("MAX_SPEED", "Maximum speed") });                                          // 0x07
            // MIN_SPEED carries two fields: the 12-bit speed in bits 0–11 and the DT_COMP enable
            // in bit 12. Together they give 13 bits, which is why this register's maximum is
            // 0x1fff rather than 0xfff.
            ret[7].AddParameters(new xSpinParameter[] { new L6470.MIN_SPEED_P("MIN_SPEED", "Minimum speed"),                                              // 0x08
                                                        new L6470.Enabler("DT_COMP", "Low speed optimization", 12, true, true, false) });
            // Index 8 holds FS_SPD (address 0x15) because of where it sits in the array. The KVAL
            // registers at addresses 0x09–0x0c therefore occupy indices 9–12, so from here on the
            // index is not address minus one.
            ret[8].AddParameters(new xSpinParameter[] { new L6470.FS_SPD_P("FS_SPD", "Full step speed") });                                               // 0x15
            ret[9].AddParameters(new xSpinParameter[] { new L6470.KVAL("KVAL_HOLD", "Holding duty cycle") });                                             // 0x09
            ret[10].AddParameters(new xSpinParameter[] { new L6470.KVAL("KVAL_RUN", "Constant speed starting duty cycle") });                             // 0x0a
            ret[11].AddParameters(new xSpinParameter[] { new L6470.KVAL("KVAL_ACC", "Acceleration starting duty cycle") });                              // 0x0b
            ret[12].AddParameters(new xSpinParameter[] { new L6470.KVAL("KVAL_DEC", "Deceleration starting duty cycle") });                               // 0x0c
            // INT_SPEED and the three slope parameters are created with the last constructor flag
            // false. Their registers above are also marked false in the third flag column, unlike
            // most other tuning registers.
            ret[13].AddParameters(new xSpinParameter[] { new L6470.INT_SPEED_P("INT_SPEED", "BEMF comp. curve intersect speed") });                       // 0x0d
            ret[14].AddParameters(new xSpinParameter[] { new L6470.SLOPE("ST_SLP", "BEMF comp. curve starting slope") });                                 // 0x0e
            ret[15].AddParameters(new xSpinParameter[] { new L6470.SLOPE("FN_SLP_ACC", "BEMF comp. curve final slope (acceleration)") });                 // 0x0f
            ret[16].AddParameters(new xSpinParameter[] { new L6470.SLOPE("FN_SLP_DEC", "BEMF comp. curve final slope (deceleration)") });                 // 0x10
            ret[17].AddParameters(new xSpinParameter[] { new L6470.KTHERM("K_THERM", "Thermal compensation factor") });                                    // 0x11
            ret[18].AddParameters(new xSpinParameter[] { new L6470.ADC_OUT("ADC_OUT", "ADC output") });                                                   // 0x12
            ret[19].AddParameters(new xSpinParameter[] { new L6470.OCD_TH("OCD_TH", "OCD threshold") });                                                  // 0x13
            ret[20].AddParameters(new xSpinParameter[] { new L6470.STALL_TH("STALL_TH", "STALL threshold") });                                            // 0x14
            // STEP_MODE layout: the step mode field in bits 0–2, a fixed ZERO in bit 3, SYNC_MODE
            // in bits 4–6 and the SYNC_EN enable in bit 7. Together they fill the single byte.
            ret[21].AddParameters(new xSpinParameter[] { new L6470.STEP_MODE("STEP_MODE", "Step mode"),                                                   // 0x16
                                                         new L6470.ZERO(3, true, false),
                                                         new L6470.SYNC_MODE("SYNC_MODE", "Synch. mode"),
                                                         new L6470.Enabler("SYNC_EN", "Synch. output", 7, true, true, true) });
            // The eight alarm enables occupy bits 0–7 one each, matching the register maximum and
            // default of 0xff. With that default, every alarm starts enabled.
            ret[22].AddParameters(new xSpinParameter[] { new L6470.Enabler("OCD_EN", "Over-current", 0, true, true, true),                                // 0x17
                                                         new L6470.Enabler("TH_SD_EN", "Thermal shutdown", 1, true, true, true),
                                                         new L6470.Enabler("TH_WRN_EN", "Thermal warning", 2, true, true, true),
                                                         new L6470.Enabler("UVLO_EN", "Under voltage lock out", 3, true, true, true),
                                                         new L6470.Enabler("STALL_A_EN", "Stall detection (Bridge A)", 4, true, true, false),
                                                         new L6470.Enabler("STALL_B_EN", "Stall detection (Bridge B)", 5, true, true, false),
                                                         new L6470.Enabler("SW_EVENT_EN", "Switch turn-on event", 6, true, true, true),
                                                         new L6470.Enabler("CMD_ERR_EN", "Wrong or not performable command", 7, true, true, true) });
            // CONFIG layout by bit position: OSC_CLK_SEL 0–3, SW_MODE 4, EN_VSCOMP 5, OC_SD 7,
            // POW_SR 8–9, F_PWM_DEC 10–12, F_PWM_INT 13–15. CONFIG_REG.RegValueStr looks up every
            // one of these names.
            ret[23].AddParameters(new xSpinParameter[] { new L6470.OSC_CLK_SEL("OSC_CLK_SEL", "Oscillator selector"),                                     // 0x18
                                                         new L6470.SW_MODE("SW_MODE", "Switch mode"),
                                                         new L6470.Enabler("EN_VSCOMP", "Motor supply voltage compensation", 5, true, true, true),
                                                         new L6470.Enabler("OC_SD", "Overcurrent shutdown", 7, true, true, true),
                                                         new L6470.POW_SR("POW_SR", "Output slew-rate"),
                                                         new L6470.F_PWM_INT("F_PWM_INT", "PWM freq. integer division factor"),
                                                         new L6470.F_PWM_DEC("F_PWM_DEC", "PWM freq. multiplication factor") });
            // STATUS assigns all 16 bits, one parameter per bit except MOT_STATUS, which takes
            // bits 5–6. HighFlag entries report their Info when the bit is 1, LowFlag entries when
            // it is 0, and STATUS_REG.RegValueStr applies the same polarity to each name.
            ret[24].AddParameters(new xSpinParameter[] { new L6470.HighFlag("HiZ", "High impedance bridge status", 0, false, true, true),                  // 0x19
                                                         new L6470.LowFlag("BUSY", "BUSY pin status", 1, false, true, true),
                                                         new L6470.SW_F("SW_F", "Switch input status"),
                                                         new L6470.HighFlag("SW_EVN", "Switch turn on event", 3, false, true, true),
                                                         new L6470.DIR("DIR", "Current motor direction"),
                                                         new L6470.MOT_STATUS("MOT_STATUS", "Current motor status"),
                                                         new L6470.HighFlag("NOTPERF_CMD", "Not performable command", 7, false, true, true),
                                                         new L6470.HighFlag("WRONG_CMD", "Wrong command", 8, false, true, true),
                                                         new L6470.LowFlag("UVLO", "High impedance bridge status", 9, false, true, true),
                                                         new L6470.LowFlag("TH_WRN", "Thermal warning", 10, false, true, true),
                                                         new L6470.LowFlag("TH_SD", "Thermal shutdown", 11, false, true, true),
                                                         new L6470.LowFlag("OCD", "Overcurrent detection", 12, false, true, true),
                                                         new L6470.LowFlag("STEP_LOSS_A", "Step loss on bridge A", 13, false, true, true),
                                                         new L6470.LowFlag("STEP_LOSS_B", "Step loss on bridge B", 14, false, true, true),
                                                         new L6470.HighFlag("STCK_MOD", "Step clock mode", 15, false, true, true) });
            // The OTP_TRIMM fields tile the 24-bit register exactly: 4+4+2+3+3+3+3+1 bits cover
            // positions 0–22, and LOCK takes bit 23, so the maximum is 0xffffff.
            ret[25].AddParameters(new xSpinParameter[] { new NumParameter("BG", "Bandgap", 0, 4, true, true, true),                                        // 0x1A
                                                         new NumParameter("BI", "Bias", 4, 4, true, true, true),
                                                         new NumParameter("OS", "Oscillator", 8, 2, true, true, true),
                                                         new NumParameter("B1", "B1 Sensing", 10, 3, true, true, true),
                                                         new NumParameter("B2", "B2 Sensing", 13, 3, true, true, true),
                                                         new NumParameter("A1", "A1 Sensing", 16, 3, true, true, true),
                                                         new NumParameter("A2", "A2 Sensing", 19, 3, true, true, true),
                                                         new NumParameter("SPARE", "Spare bit", 22, 1, true, true, true),
                                                         new L6470.Enabler("LOCK", "Lock", 23, true, true, true) });
            // OTP_SYS uses three single-bit enables in bits 0–2, matching the register maximum of
            // 0x7.
            ret[26].AddParameters(new xSpinParameter[] { new L6470.Enabler("VM", "Force VM", 0, true, true, true),                                            // 0x1B
                                                         new L6470.Enabler("CM", "Force CM", 1, true, true, true),
                                                         new L6470.Enabler("SEAL", "Seal trimming", 2, true, true, true) });
            // The registers come back with their parameters already attached; the constructor
            // passes this array straight to AddRegisters.
            return ret;
        }

        #region Data types

        /// <summary>
        /// Position parameter with a 22-bit field at bit 0 (0x3fffff is 22 ones). The device table
        /// uses this class for both ABS_POS and MARK.
        /// </summary>
        protected class ABS_POS : xSpinParameter
        {
            public ABS_POS()
                : this("ABS_POS", "Current Position")
            {

            }

            /// <summary>
            /// The base arguments are name, description, maximum, 0, bit width, bit position and
            /// three flags. The maximum and width must agree, as 0x3fffff and 22 do here.
            /// </summary>
            public ABS_POS(string n, string desc)
                : base(n, desc, 0x3fffff, 0, 22, 0, false, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // An ArgumentOutOfRangeException from the conversion reaches the caller unchanged.
                // Value is not assigned in that case, so the previous field content remains.
                try
                {
                    Value = Victorinox.PositionToRegister(v);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // `throw;` rethrows the same exception object with its original stack trace,
                    // so callers see where the conversion failed.
                    throw;  // we pass just exception upwards
                }
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                // Converts the raw field back through Victorinox; this is the inverse of the
                // mapping used in FromDouble.
                return Victorinox.RegisterToPosition(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                // Parsing and formatting of text go through the same position helpers, so typed
                // input and displayed output use one notation.
                return Victorinox.ParsePosition(s, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatPosition(val, fp);
            }
        }

        /// <summary>
        /// Electrical position held in a 9-bit field at bit 0; 0x1ff is the 9-bit maximum, and the
        /// register table sizes EL_POS at 2 bytes to hold it.
        /// </summary>
        protected class EL_POS : xSpinParameter
        {
            public EL_POS()
                : this("EL_POS", "Electrical Position")
            {

            }

            public EL_POS(string n, string desc)
                : base(n, desc, 0x1ff, 0, 9, 0, false, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // Same pattern as ABS_POS: a range error from the electrical-position conversion
                // propagates to the caller and Value is left untouched.
                try
                {
                    Value = Victorinox.ElectricalPosToRegister(v);
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw;  // we pass just exception upwards
                }
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                // Uses the Victorinox method spelled RegisterToElecticalPos; it must stay paired
                // with ElectricalPosToRegister above.
                return Victorinox.RegisterToElecticalPos(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {

                return Victorinox.ParseElectricalPos(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatElectricalPos(dval, fp);
            }
        }

        /// <summary>
        /// Current speed in a 20-bit field (0xfffff). Its constructor flag for the configurable
        /// column is false, and the SPEED register itself is created with configurable false, so
        /// both describe the field as one that is read, not configured.
        /// </summary>
        protected class SPEED : xSpinParameter
        {
            public SPEED()
                : this("SPEED", "Current speed")
            {

            }

            public SPEED(string n, string desc)
                : base(n, desc, 0xfffff, 0, 20, 0, false, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // The constant 28 is passed to both SpeedToRegister and RegisterToSpeed. Each
                // speed class uses its own constant, so copying a conversion line between speed
                // classes changes the scale.
                Value = Victorinox.SpeedToRegister(v, 28);
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                return Victorinox.RegisterToSpeed(Value, 28);
            }

            protected override bool ParseValue(string s, out double val)
            {

                // Shares ParseSpeed and FormatSpeed with the other speed classes. Only the
                // register conversion constant differs between them.
                return Victorinox.ParseSpeed(s, out val);
            }
            // This function shows a value as a number along with specific information

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatSpeed(dval, fp);
            }
        }

        /// <summary>
        /// One class serves both ACC and DEC: a 12-bit field at bit 0, with both registers built
        /// with a maximum of 0xfff.
        /// </summary>
        protected class ACC_DEC : xSpinParameter
        {
            public ACC_DEC()
                : this("ACC", "Acceleration")
            {

            }

            public ACC_DEC(string n, string desc)
                : base(n, desc, 0xfff, 0, 12, 0, true, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // No try/catch here. Whatever SpeedToRegister-style range handling AccToRegister
                // has passes straight through to the caller.
                Value = Victorinox.AccToRegister(v);
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                // A raw value of 0 is converted as 1, so a zeroed register displays the
                // acceleration of the smallest step instead of zero. For example, Value 0 gives
                // RegisterToAcc(1), while Value 5 gives RegisterToAcc(5).
                int reg = Value == 0 ? 1 : Value;
                return Victorinox.RegisterToAcc(reg);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseAcc(s, out val);
            }
            // This function shows a value as a number along with specific information

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatAcc(dval, fp);
            }
        }

        // Class to represent -- maximum SPEED
        protected class MAX_SPEED_P : xSpinParameter
        {
            /// <summary>
            /// The defaults are used only when a caller builds this class without arguments;
            /// BuildRegs passes the names explicitly.
            /// </summary>
            public MAX_SPEED_P()
                : this("MAX_SPEED", "Maximum speed")
            {

            }
            /// <summary>
            /// A 10-bit field (0x3ff) at bit 0, matching the MAX_SPEED register maximum.
            /// </summary>
            public MAX_SPEED_P(string n, string desc)
                : base(n, desc, 0x3ff, 0, 10, 0, true, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                Value = Victorinox.SpeedToRegister(v, 18);
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                // As with ACC_DEC, a raw 0 is read as 1, so MAX_SPEED never displays as zero
                // speed. Value 0 and Value 1 show the same result.
                int reg = Value == 0 ? 1 : Value;
                return Victorinox.RegisterToSpeed(reg, 18);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseSpeed(s, out val);
            }
            // This function shows a value as a number along with specific information

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatSpeed(dval, fp);
            }

        }

        // Class to represent -- minimum SPEED
        protected class MIN_SPEED_P : xSpinParameter
        {
            public MIN_SPEED_P()
                : this("MIN_SPEED", "Minimum speed")
            {

            }
            /// <summary>
            /// The speed occupies 12 bits (0xfff) at bit 0. The register's bit 12 belongs to the
            /// separate DT_COMP enabler, so writing this value must not reach past bit 11.
            /// </summary>
            public MIN_SPEED_P(string n, string desc)
                : base(n, desc, 0xfff, 0, 12, 0, true, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // Uses constant 24 for both directions. Unlike ACC_DEC and MAX_SPEED, a raw 0 is
                // converted as-is, so zero stays zero.
                Value = Victorinox.SpeedToRegister(v, 24);
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                return Victorinox.RegisterToSpeed(Value, 24);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseSpeed(s, out val);
            }
            // This function shows a value as a number along with specific information

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatSpeed(dval, fp);
            }

        }

        // Class to represent -- FS SPEED
        protected class FS_SPD_P : xSpinParameter
        {
            /// <summary>
            /// Full-step speed stored in 10 bits (0x3ff) at bit 0.
            /// </summary>
            public FS_SPD_P()
                : this("FS_SPD", "Full step speed")
            {

            }

            public FS_SPD_P(string n, string desc)
                : base(n, desc, 0x3ff, 0, 10, 0, true, true, true)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // The value is computed at constant 19 and then halved with a right shift, so only
                // every second step of that scale is representable. For example, 40 or 41 from
                // SpeedToRegister both store 20.
                Value = Victorinox.SpeedToRegister(v, 19) >> 1;
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                // Reverses the halving as Value*2+1, so reading returns the odd step of each pair.
                // Stored 20 converts as 41, meaning an input that mapped to 40 reads back as the
                // speed for 41.
                return Victorinox.RegisterToSpeed(Value * 2 + 1, 19);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseSpeed(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatSpeed(dval, fp);
            }

        }

        // Class to represent threshold curve intersection SPEED - XSpin manual
        protected class INT_SPEED_P : xSpinParameter
        {
            /// <summary>
            /// The default description passed here is a different string from the one BuildRegs
            /// supplies; the BuildRegs text is the one the device table uses.
            /// </summary>
            public INT_SPEED_P()
                : this("INT_SPEED", "BEMF comp. curve intertsect speed")
            {

            }
            /// <summary>
            /// A 14-bit field (0x3fff) at bit 0, with the last flag false like the slope parameters
            /// that belong to the same curve.
            /// </summary>
            public INT_SPEED_P(string n, string desc)
                : base(n, desc, 0x3fff, 0, 14, 0, true, true, false)
            {
            }

            // Overload FromDouble
            public override void FromDouble(double v)
            {
                // Uses constant 26 in both directions, with no special case for 0.
                Value = Victorinox.SpeedToRegister(v, 26);
            }

            // Overload ToDouble
            public override double ToDouble()
            {
                return Victorinox.RegisterToSpeed(Value, 26);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseSpeed(s, out val);
            }
            // This function shows a value as a number along with specific information

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatSpeed(dval, fp);
            }
        }

        // Class to represent Kval in %
        protected class KVAL : xSpinParameter
        {
            /// <summary>
            /// Shared by the four KVAL registers, each given its own name in BuildRegs.
            /// </summary>
            public KVAL()
                : this("KVAL", "KVAL")
            {

            }

            /// <summary>
            /// An 8-bit field filling the whole one-byte register (0xff).
            /// </summary>
            public KVAL(string n, string desc)
                : base(n, desc, 0xff, 0, 8, 0, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                // The 8 passed to both percent conversions is the same as the field width set in
                // the constructor. If the width changes, these calls must change with it.
                Value = Victorinox.PercentToRegister(v, 8);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToPercent(Value, 8);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParsePercent(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatPercent(dval, fp);
            }
        }

        /// <summary>
        /// Shared by ST_SLP and both FN_SLP registers. Each is an 8-bit field with the last flag
        /// false, matching their register entries.
        /// </summary>
        protected class SLOPE : xSpinParameter
        {
            public SLOPE()
                : this("SLOPE", "SLOPE")
            {

            }

            public SLOPE(string n, string desc)
                : base(n, desc, 0xff, 0, 8, 0, true, true, false)
            {
            }

            public override void FromDouble(double v)
            {
                // SlopeToRegister and RegisterToSlope form the conversion pair; parsing and
                // display use the matching slope helpers.
                Value = Victorinox.SlopeToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToSlope(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseSlope(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {

                return Victorinox.FormatSlope(dval, fp);
            }
        }

        /// <summary>
        /// Thermal compensation in a 4-bit field (0xf) at bit 0 of a one-byte register.
        /// </summary>
        protected class KTHERM : xSpinParameter
        {
            public KTHERM()
                : this("K_THERM", "Thermal compensation factor")
            {

            }
            public KTHERM(string n, string desc)
                : base(n, desc, 0xf, 0, 4, 0, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                // Delegates both directions to the Victorinox Ktherm helpers, which must stay
                // inverses of each other for round trips.
                Value = Victorinox.KthermToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToKtherm(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseKtherm(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatKtherm(dval, fp); ;
            }

        }

        /// <summary>
        /// ADC reading held as a 5-bit raw number (0x1f). The configurable flag is false, matching
        /// the ADC_OUT register created with its first two flags false.
        /// </summary>
        protected class ADC_OUT : xSpinParameter
        {
            public ADC_OUT()
                : this("ADC_OUT", "ADC output")
            {

            }
            public ADC_OUT(string n, string desc)
                : base(n, desc, 0x1f, 0, 5, 0, false, true, true)
            {
            }
            public override void FromDouble(double v)
            {
                // The cast truncates toward zero, so 3.9 stores 3 and -1.5 stores -1. No
                // conversion helper is involved.
                Value = (int)v;
            }
            public override double ToDouble()
            {
                return Value;
            }
            /// <summary>
            /// Accepts only whole numbers through Int32.TryParse. Input such as "3.5" or an empty
            /// string returns false with val set to 0.
            /// </summary>
            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // Builds the text from the stored Value with the given format provider; the val
                // argument is not used.
                return Value.ToString(fp);
            }
        }

        /// <summary>
        /// Overcurrent threshold in a 4-bit field (0xf) at bit 0.
        /// </summary>
        protected class OCD_TH : xSpinParameter
        {
            public OCD_TH()
                : this("OCD_TH", "OCD threshold")
            {

            }
            public OCD_TH(string n, string desc)
                : base(n, desc, 0xf, 0, 4, 0, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                // Converted through the OCDTh helper pair; parsing and display use the same
                // helpers so text and raw value agree.
                Value = Victorinox.OCDThToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToOCDTh(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {

                return Victorinox.ParseOCDTh(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatOCDTh(dval, fp); ;
            }
        }

        /// <summary>
        /// Stall threshold in a 7-bit field (0x7f) at bit 0, matching the STALL_TH register
        /// maximum.
        /// </summary>
        protected class STALL_TH : xSpinParameter
        {
            public STALL_TH()
                : this("STALL_TH", "STALL threshold")
            {

            }
            public STALL_TH(string n, string desc)
                : base(n, desc, 0x7f, 0, 7, 0, true, true, true)
            {
            }
            public override void FromDouble(double v)
            {
                // The StallTh conversion pair must stay inverses for a written value to read back
                // the same.
                Value = Victorinox.StallThToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToStallTh(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {

                return Victorinox.ParseStallTh(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatStallTh(dval, fp); ;
            }
        }

        /// <summary>
        /// Step-mode selector in bits 0–2. The value is stored as the raw index; only parsing and
        /// display go through the step-mode helpers.
        /// </summary>
        protected class STEP_MODE : xSpinParameter
        {
            public STEP_MODE()
                : this("STEP_MODE", "Step mode")
            {

            }
            public STEP_MODE(string n, string desc)
                : base(n, desc, 0x7, 0, 3, 0, true, true, false)
            {
            }

            public override void FromDouble(double v)
            {
                // The double is truncated to int and stored unscaled, so 2.0 stores 2.
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseStepMode(s, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatStepMode(val, fp);
            }
        }

        /// <summary>
        /// The sync selector takes bits 4–6 (position 4, width 3). Bit 3 in between is held by the
        /// ZERO parameter.
        /// </summary>
        protected class SYNC_MODE : xSpinParameter
        {
            public SYNC_MODE()
                : this("SYNC_MODE", "Sync mode")
            {

            }
            public SYNC_MODE(string n, string desc)
                : base(n, desc, 0x7, 0, 3, 4, true, true, false)
            {
            }
            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                // Uses the same parse and format helpers as STEP_MODE, so sync values are entered
                // and shown in the step-mode notation.
                return Victorinox.ParseStepMode(s, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatStepMode(val, fp);
            }
        }

        // Class to represent Parameters that have enable/disable
        protected class Enabler : xSpinParameter
        {
            /// <summary>
            /// Builds a one-bit field at the caller's bit position. All three flags come from the
            /// caller, so the same class serves the alarm enables, CONFIG bits, DT_COMP, SYNC_EN
            /// and the OTP bits.
            /// </summary>
            public Enabler(string n, string desc, int position, bool CFG, bool VM, bool CM)
                : base(n, desc, 1, 0, 1, position, CFG, VM, CM)
            {
            }

            public override void FromDouble(double v)
            {
                // A truncating cast, so 0.7 stores 0 and 1.0 stores 1.
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseEnabler(s, out val);
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // Output is the parameter's Info text followed by ": " and the enabler helper's
                // wording. CONFIG_REG relies on this prefix because it adds no label for EN_VSCOMP
                // or OC_SD.
                return Info + ": " + Victorinox.FormatEnabler(val, fp);
            }
        }
        /// <summary>
        /// Clock selector in bits 0–3 of CONFIG. It is entered as a plain integer and displayed
        /// through FormatClockConfig.
        /// </summary>
        protected class OSC_CLK_SEL : xSpinParameter
        {
            public OSC_CLK_SEL()
                : this("OSC_CLK_SEL", "")
            {

            }
            public OSC_CLK_SEL(string n, string desc)
                : base(n, desc, 0xf, 0, 4, 0, true, true, true)
            {
            }
            public override void FromDouble(double v)
            {
                Value = (int)v;
            }
            public override double ToDouble()
            {
                return Value;
            }
            protected override bool ParseValue(string s, out double val)
            {
                // Only integer text is accepted; on failure val is 0 and the method returns false.
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatClockConfig(val, fp);
            }
        }

        /// <summary>
        /// A single-bit field at bit 4 of CONFIG.
        /// </summary>
        protected class SW_MODE : xSpinParameter
        {
            public SW_MODE()
                : this("SW_MODE", "Switch:")
            {

            }
            public SW_MODE(string n, string desc)
                : base(n, desc, 1, 0, 1, 4, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // Ignores val and reads the stored Value: 0 (or any value ≤ 0) shows "HardStop
                // interrupt" and 1 shows "User disposal".
                return Value <= 0 ? "HardStop interrupt" : "User disposal";
            }
        }

        /// <summary>
        /// Slew-rate selector in bits 8–9 of CONFIG (width 2, maximum 3).
        /// </summary>
        protected class POW_SR : xSpinParameter
        {
            public POW_SR()
                : this("POW_SR", "Output slew-rate")
            {

            }
            public POW_SR(string n, string desc)
                : base(n, desc, 3, 0, 2, 8, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                // Stored as the raw selector index; FormatSlewRate turns it into text for display.
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatSlewRate(val, fp);
            }
        }

        /// <summary>
        /// A 3-bit field at bits 10–12 of CONFIG. CONFIG_REG.RegValueStr places it as the
        /// multiplier in its "fPWM = fosc x ... / ..." line.
        /// </summary>
        protected class F_PWM_DEC : xSpinParameter
        {
            public F_PWM_DEC()
                : this("F_PWM_DEC", "PWM freq. multiplier")
            {

            }
            public F_PWM_DEC(string n, string desc)
                : base(n, desc, 7, 0, 3, 10, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // Display goes through FormatPWMMult, while Value stays the raw 0–7 index.
                return Victorinox.FormatPWMMult(val, fp);
            }
        }

        /// <summary>
        /// A 3-bit field at bits 13–15 of CONFIG, shown as the divisor in CONFIG_REG's PWM line.
        /// </summary>
        protected class F_PWM_INT : xSpinParameter
        {
            public F_PWM_INT()
                : this("F_PWM_INT", "PWM freq. divider")
            {

            }
            public F_PWM_INT(string n, string desc)
                : base(n, desc, 7, 0, 3, 13, true, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // Display goes through FormatPWMDiv; the stored value is the raw 0–7 index.
                return Victorinox.FormatPWMDiv(val, fp);
            }
        }

        /// <summary>
        /// A one-bit flag that is active when set: FormatValue returns the Info text for 1 and an
        /// empty string for 0.
        /// </summary>
        protected class HighFlag : xSpinParameter
        {
            public HighFlag(string n, string desc, int position, bool CFG, bool VM, bool CM)
                : base(n, desc, 1, 0, 1, position, CFG, VM, CM)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                // The false argument tells ParseFlag that this flag is not the active-low kind, as
                // opposed to LowFlag, which passes true.
                return Victorinox.ParseFlag(s, false, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // Only the lowest bit of Value is tested, so the result depends solely on the
                // flag's own bit.
                return (Value & 1) == 1 ? Info : "";
            }
        }

        /// <summary>
        /// A one-bit flag that is active when clear: the Info text appears when the bit is 0.
        /// STATUS uses it for BUSY, UVLO, the thermal, overcurrent and step-loss bits.
        /// </summary>
        protected class LowFlag : xSpinParameter
        {
            public LowFlag(string n, string desc, int position, bool CFG, bool VM, bool CM)
                : base(n, desc, 1, 0, 1, position, CFG, VM, CM)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseFlag(s, true, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // The inverse of HighFlag's test; for example, OCD reads 0 during an overcurrent
                // event, so the Info text appears.
                return (Value & 1) == 0 ? Info : "";
            }
        }

        /// <summary>
        /// Switch input level at bit 2 of STATUS. The configurable flag is false because STATUS is
        /// only read.
        /// </summary>
        protected class SW_F : xSpinParameter
        {
            public SW_F()
                : this("SW_F", "Switch input status")
            {

            }
            public SW_F(string n, string desc)
                : base(n, desc, 1, 0, 1, 2, false, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // FormatSWStatus provides the text STATUS_REG puts after "SW status: ".
                return Victorinox.FormatSWStatus(val, fp);
            }
        }

        /// <summary>
        /// Direction bit at position 4 of STATUS. Its text is inserted into the STATUS summary's
        /// "... direction" phrase.
        /// </summary>
        protected class DIR : xSpinParameter
        {
            public DIR()
                : this("DIR", "Current motor direction")
            {

            }

            public DIR(string n, string desc)
                : base(n, desc, 1, 0, 1, 4, false, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseDirection(s, out val);
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatDirection(val, fp);

            }
        }

        /// <summary>
        /// Motor state in bits 5–6 of STATUS (width 2, maximum 3).
        /// </summary>
        protected class MOT_STATUS : xSpinParameter
        {
            public MOT_STATUS()
                : this("MOT_STATUS", "Current motor status")
            {

            }

            public MOT_STATUS(string n, string desc)
                : base(n, desc, 3, 0, 2, 5, false, true, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = (int)v;
            }

            public override double ToDouble()
            {
                return Value;
            }

            protected override bool ParseValue(string s, out double val)
            {
                int v;
                if (Int32.TryParse(s, out v))
                {
                    val = v;
                    return true;
                }

                val = 0.0;
                return false;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                // FormatMotorStatus gives the state word that STATUS_REG combines with the
                // direction text.
                return Victorinox.FormatMotorStatus(val, fp);
            }
        }

        /// <summary>
        /// A fixed bit that always reads 1, whatever the register holds, and forces its bit to 1 on
        /// every write.
        /// </summary>
        protected class ONE : xSpinParameter
        {
            public override int Value
            {
                get
                {
                    // The getter does not read the register, so this constant is reported even if
                    // the hardware bit differs.
                    return 1;
                }
                set
                {
                    // Update property
                    int v = _Register.Value & (~_bitMask); // Reset only this parameter
                    // Clears this parameter's bits with _bitMask and ORs in 1 at _Position. Every
                    // other field in the register keeps its content; for position 3, a register
                    // value of 0x07 becomes 0x0F.
                    _Register.Value = v | (1 << _Position);
                }
            }

            public override int Default
            {
                get
                {
                    // The default is fixed at 1, the same as the value the getter returns.
                    return 1;
                }
            }

            public ONE(int p, bool VM, bool CM)
                : base("1", "1", 1, 1, 1, p, false, VM, CM)
            {
            }

            /// <summary>
            /// Intentionally empty: a numeric assignment cannot change the constant.
            /// </summary>
            public override void FromDouble(double v)
            {
            }

            public override double ToDouble()
            {
                return 1.0;
            }

            /// <summary>
            /// Parsing always succeeds with 1, whatever the text.
            /// </summary>
            protected override bool ParseValue(string s, out double val)
            {
                val = 1.0;
                return true;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return "";
            }
        }

        /// <summary>
        /// A fixed bit that always reads 0 and forces its bit to 0 on writes. STEP_MODE uses one at
        /// bit 3.
        /// </summary>
        protected class ZERO : xSpinParameter
        {
            public override int Value
            {
                get
                {
                    // The getter does not read the register, so 0 is reported even if the hardware
                    // bit is set.
                    return 0;
                }
                set
                {
                    // Update property
                    int v = _Register.Value & (~_bitMask); // Reset only this parameter
                    // OR-ing 0 << _Position adds nothing, so the write only clears this
                    // parameter's bits. For position 3, register 0x0F becomes 0x07.
                    _Register.Value = v | (0 << _Position);
                }
            }

            public override int Default
            {
                get
                {
                    return 0;
                }
            }

            public ZERO(int p, bool VM, bool CM)
                : base("0", "0", 0, 0, 1, p, false, VM, CM)
            {
            }

            /// <summary>
            /// Empty on purpose: the value cannot be changed from a double.
            /// </summary>
            public override void FromDouble(double v)
            {
            }

            public override double ToDouble()
            {
                return 0.0;
            }

            protected override bool ParseValue(string s, out double val)
            {
                // Parsing always succeeds with 0, whatever the text.
                val = 0.0;
                return true;
            }
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return "";
            }

        }
        #endregion
        #region Register types
        // Class to represent STEP_MODE register
        protected class STEP_MODE_REG : xSpinRegister
        {
            /// <summary>
            /// A one-byte register at the STEP_MODE address with default 0x07, which sets bits 0–2
            /// (the step mode field) and leaves SYNC_EN and SYNC_MODE at 0.
            /// </summary>
            public STEP_MODE_REG()
            : base((byte)RegAddr.STEP_MODE, 1, 0xff, 0x07, "STEP_MODE", "Step mode and sync signal setup", true, false, false)
            {
            }
            public override string RegValueStr()
            {
                // The indexer looks parameters up by name, so these strings must match the names
                // BuildRegs assigns.
                string s = "Step mode: " + this["STEP_MODE"].ToString() + ", ";
                // SYNC_MODE is shown only when the SYNC_EN bit is set; otherwise the summary
                // reports the sync signal as disabled, whatever bits 4–6 hold.
                if (this["SYNC_EN"].Value > 0)
                    s += "Sync signal: " + this["SYNC_MODE"].ToString();
                else
                    s += "Sync signal: Disabled";
                return s;
            }
        }

        // Class to represent ALARM_EN register
        protected class ALARM_EN_REG : xSpinRegister
        {
            /// <summary>
            /// The alarm register's default of 0xff enables all eight alarms from the start.
            /// </summary>
            public ALARM_EN_REG()
            : base((byte)RegAddr.ALARM_EN, 1, 0xff, 0xff, "ALARM_EN", "Alarms enables", true, true, false)
            {
            }
            public override string RegValueStr()
            {
                string s = "";
                // Walks the attached parameters in the order BuildRegs added them, so the text
                // lists enabled alarms in bit order 0 to 7.
                for (int iCnt = 0, numPars = _parslist.Length; iCnt < numPars; ++iCnt)
                {
                    // Any parameter with a value above zero is listed with its Info text and the
                    // separator ", \r\n".
                    if (_parslist[iCnt].Value > 0)
                        s += _parslist[iCnt].Info + ", \r\n";
                }
                // The separator is four characters (comma, space, CR, LF), so removing four drops
                // the trailing one. With no alarm enabled the string is empty, the test fails and
                // an empty string is returned.
                if (s.Length > 4)
                    s = s.Remove(s.Length - 4);
                return s;
            }
        }

        // Class to represent CONFIG register
        protected class CONFIG_REG : xSpinRegister
        {
            /// <summary>
            /// Two-byte configuration register with default 0x2e88. The summary below looks up
            /// every parameter by name.
            /// </summary>
            public CONFIG_REG()
            : base((byte)RegAddr.CONFIG, 2, 0xffff, 0x2e88, "CONFIG", "IC configuration", true, false, false)
            {
            }
            public override string RegValueStr()
            {
                string s = "";
                // Each piece is joined with ",\r\n". The PWM line at the end has no separator
                // after it, so nothing needs trimming.
                s += this["OSC_CLK_SEL"].ToString() + ",\r\n";
                s += "SW input: " + this["SW_MODE"].ToString() + ",\r\n";
                s += this["EN_VSCOMP"].ToString() + ",\r\n";
                s += this["OC_SD"].ToString() + ",\r\n";
                s += "Output slew-rate: " + this["POW_SR"].ToString() + ",\r\n";
                // Combines the multiplier and divisor texts into one formula line, with F_PWM_DEC
                // first and F_PWM_INT as the divisor.
                s += "fPWM = fosc x " + this["F_PWM_DEC"].ToString() + " / " + this["F_PWM_INT"].ToString();
                return s;

            }
        }

        // Class to represent STATUS register
        protected class STATUS_REG : xSpinRegister
        {
            /// <summary>
            /// STATUS is created with all three flags false and a default of 0, so it is treated as
            /// read-only state, not configuration.
            /// </summary>
            public STATUS_REG()
            : base((byte)RegAddr.STATUS, 2, 0xffff, 0, "STATUS", "Status", false, false, false)
            {
            }
            public override string RegValueStr()
            {
                string s = "";
                // HiZ, SW_EVN, NOTPERF_CMD, WRONG_CMD and STCK_MOD are reported when their bit is
                // 1, matching their HighFlag declarations.
                s += this["HiZ"].Value > 0 ? "High Impedance state, \r\n" : "";
                // BUSY is active-low: a 0 bit means the device is busy, matching its LowFlag
                // declaration.
                s += this["BUSY"].Value == 0 ? "Device BUSY, \r\n" : "";
                // The SW status and motor status lines are always added. This guarantees the
                // string is long enough for the unconditional trim at the end.
                s += "SW status: " + this["SW_F"].ToString() + ", \r\n";
                s += this["SW_EVN"].Value > 0 ? "SW turn-on event, \r\n" : "";
                s += "Moror status: " + this["MOT_STATUS"].ToString() + " in " + this["DIR"].ToString() + " direction, \r\n";
                s += this["NOTPERF_CMD"].Value > 0 ? "Not perf. command received, \r\n" : "";
                s += this["WRONG_CMD"].Value > 0 ? "Wrong command received, \r\n" : "";
                // UVLO, TH_WRN, TH_SD, OCD and both step-loss flags are reported when their bit is
                // 0, the same polarity as LowFlag.
                s += this["UVLO"].Value == 0 ? "Undervoltage, \r\n" : "";
                s += this["TH_WRN"].Value == 0 ? "Thermal warning, \r\n" : "";
                s += this["TH_SD"].Value == 0 ? "Thermal shutdown, \r\n" : "";
                s += this["OCD"].Value == 0 ? "Overcurrent, \r\n" : "";
                s += this["STEP_LOSS_A"].Value == 0 ? "Step-loss on bridge A, \r\n" : "";
                s += this["STEP_LOSS_B"].Value == 0 ? "Step-loss on bridge B, \r\n" : "";
                s += this["STCK_MOD"].Value > 0 ? "Step clock mode, \r\n" : "";
                // Every piece ends with the four-character ", \r\n", so this strips the last
                // separator. The always-present status lines keep the length above four.
                s = s.Remove(s.Length - 4);
                return s;

            }
        }

        #endregion

    }
}
