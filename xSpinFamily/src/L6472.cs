/*
 * Defines how an L6472 device's registers and their fields are laid out, converted and displayed,
 * on top of the L6470 model it extends. The nested parameter classes turn raw field values into
 * doubles and back through Victorinox helpers, and they parse and format user text. The nested
 * register classes build readable summaries by looking up parameters by name. BuildRegs creates a
 * 24-entry register array and then attaches parameters to it by array index. The array order, the
 * index used in each AddParameters call, and the names looked up in the summaries must all stay in
 * step.
 */
using System;
using System.Collections.Generic;


namespace xSpinFamily
{
    /// <summary>
    /// Inherits its behaviour from L6470 and changes only the device type and the register table.
    /// It reuses L6470.ALARM_EN_REG unchanged.
    /// </summary>
    public class L6472 : L6470
    {
        /// <summary>
        /// The base constructor runs first, so the _type assignment below replaces whatever type
        /// value L6470 set.
        /// </summary>
        public L6472(int index, string name)
            : base(index, name)
        {
            _type = DeviceType.L6472;
        }

        #region L6472 parameters

        /// <summary>
        /// Each value equals the address passed as the first argument to the matching register in
        /// BuildRegs, for example 0x15 for FS_SPD.
        /// </summary>
        public enum RegAddr
        {
            ABS_POS = 0x01,
            EL_POS = 0x02,
            MARK = 0x03,
            SPEED = 0x04,
            ACC = 0x05,
            DEC = 0x06,
            MAX_SPEED = 0x07,
            MIN_SPEED = 0x08,
            FS_SPD = 0x15,
            TVAL_HOLD = 0x09,
            TVAL_RUN = 0x0A,
            TVAL_ACC = 0x0B,
            TVAL_DEC = 0x0C,
            T_FAST = 0x0E,
            TON_MIN = 0x0F,
            TOFF_MIN = 0x10,
            K_THERM = 0x11,
            ADC_OUT = 0x12,
            OCD_TH = 0x13,
            STEP_MODE = 0x16,
            ALARM_EN = 0x17,
            CONFIG = 0x18,
            STATUS = 0x19,
            RESERVEDA = 0x1A,
            RESERVEDB = 0x1B
        }

        /// <summary>
        /// Converts between the raw electrical position field and a double through Victorinox. The
        /// field is declared with a maximum of 511 and a sixth base argument of 3.
        /// </summary>
        protected class EL_POS : xSpinParameter
        {
            public EL_POS()
                : this("EL_POS", "Electrical Position")
            {
            }

            public EL_POS(string n, string desc)
                : base(n, desc, 511, 0, 6, 3, false, false, true)
            {
            }

            /// <summary>
            /// An ArgumentOutOfRangeException from ElectricalPosToRegister is rethrown as is, so
            /// out-of-range input reaches the caller and Value keeps its previous content.
            /// </summary>
            public override void FromDouble(double v)
            {
                try
                {
                    Value = Victorinox.ElectricalPosToRegister(v);
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw;
                }
            }

            public override double ToDouble()
            {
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
        /// Serves all four TVAL_* registers; only the name and description passed in differ. The
        /// raw range is 0 to 127, which matches the 0x7F mask of those registers.
        /// </summary>
        protected class TVAL : xSpinParameter
        {
            public TVAL()
                : this("TVAL", "TVAL")
            {
            }

            public TVAL(string n, string desc)
                : base(n, desc, 127, 0, 7, 0, true, false, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = Victorinox.CurrentToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToCurrent(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseCurrent(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatCurrent(dval, fp);
            }
        }

        /// <summary>
        /// One class covers both fields of the T_FAST register. They differ only in the pos value
        /// forwarded as the sixth base argument: 0 for FAST_STEP and 4 for TOFF_FAST. The raw range
        /// is 0 to 15 for each field.
        /// </summary>
        protected class FAST : xSpinParameter
        {
            public FAST()
                : this("FAST", "FAST", 0)
            {
            }

            /// <summary>
            /// The pos parameter is what lets two FAST instances share one register, so callers
            /// must pass a distinct pos for each field.
            /// </summary>
            public FAST(string n, string desc, int pos)
                : base(n, desc, 15, 0, 4, pos, true, false, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = Victorinox.FastTimingToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToFastTiming(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseFastTiming(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatFastTiming(dval, fp);
            }
        }

        /// <summary>
        /// Used for both TON_MIN and TOFF_MIN, with a raw range of 0 to 127 that fits their 0x7F
        /// register mask.
        /// </summary>
        protected class TMIN : xSpinParameter
        {
            public TMIN()
                : this("TMIN", "TMIN")
            {
            }

            public TMIN(string n, string desc)
                : base(n, desc, 127, 0, 7, 0, true, false, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = Victorinox.MinTimeToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToMinTime(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseMinTime(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatMinTime(dval, fp);
            }
        }

        protected class STEP_MODE : xSpinParameter
        {
            public STEP_MODE()
                : this("STEP_MODE", "Step mode")
            {
            }

            public STEP_MODE(string n, string desc)
                : base(n, desc, 4, 0, 3, 0, true, true, false)
            {
            }

            /// <summary>
            /// The cast truncates toward zero, so 2.9 is stored as 2. Range checking is left to the
            /// base class limits of 0 to 4.
            /// </summary>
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
                return Victorinox.ParseStepMode(s, out val);
            }

            /// <summary>
            /// Codes above 4 are shown as "1/16 step" without calling Victorinox. For example, 7
            /// formats as "1/16 step", while 4 and below go to FormatStepMode.
            /// </summary>
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                if (val > 0x04)
                    return "1/16 step";

                return Victorinox.FormatStepMode(val, fp);
            }
        }

        /// <summary>
        /// Shares the step-mode parser and formatter with STEP_MODE but sits at pos 4 instead of 0.
        /// Both fields therefore live in the same STEP_MODE register without overlapping pos
        /// values.
        /// </summary>
        protected class SYNC_MODE : xSpinParameter
        {
            public SYNC_MODE()
                : this("SYNC_MODE", "Sync mode")
            {
            }

            public SYNC_MODE(string n, string desc)
                : base(n, desc, 4, 0, 3, 4, true, true, false)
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
                return Victorinox.ParseStepMode(s, out val);
            }

            /// <summary>
            /// Copies val into a local and applies the same rule as STEP_MODE: anything above 4 is
            /// reported as "1/16 step".
            /// </summary>
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                double v = val;
                if (v > 0x04)
                    return "1/16 step";

                return Victorinox.FormatStepMode(v, fp);
            }
        }

        /// <summary>
        /// The switching-time field of CONFIG, placed with a sixth base argument of 10 and a raw
        /// range of 0 to 31.
        /// </summary>
        protected class TSW : xSpinParameter
        {
            public TSW()
                : this("TSW", "Switching time")
            {
            }

            public TSW(string n, string desc)
                : base(n, desc, 31, 0, 5, 10, true, false, true)
            {
            }

            public override void FromDouble(double v)
            {
                Value = Victorinox.TswToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToTsw(Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseTsw(s, out val);
            }

            protected override string FormatValue(double dval, IFormatProvider fp)
            {
                return Victorinox.FormatTsw(dval, fp);
            }
        }

        /// <summary>
        /// The CONFIG register at address 0x18 is two bytes wide with a 0xFFFF mask and a default
        /// of 0x2E88. Its fields are attached in BuildRegs at index 20.
        /// </summary>
        protected class CONFIG_REG : xSpinRegister
        {
            public CONFIG_REG()
                : base(0x18, 2, 0xFFFF, 0x2E88, "CONFIG", "IC configuration", true, false, false)
            {
            }

            /// <summary>
            /// Builds a multi-line summary by fetching each parameter by name. Every name used here
            /// must match one added to r[20] in BuildRegs. Entries are joined with ",\r\n", and the
            /// TSW entry closes the string without a trailing separator.
            /// </summary>
            public override string RegValueStr()
            {
                string r = "";

                r += this["OSC_CLK_SEL"].ToString() + ",\r\n";
                r += "SW input: " + this["SW_MODE"].ToString() + ",\r\n";
                r += this["EN_TQREG"].ToString() + ",\r\n";
                r += this["OC_SD"].ToString() + ",\r\n";
                r += "Output slew-rate: " + this["POW_SR"].ToString() + ",\r\n";
                r += this["PRED_EN"].ToString() + ",\r\n";
                r += "tsw = " + this["TSW"].ToString();

                return r;
            }
        }

        /// <summary>
        /// The read-only STATUS register at address 0x19 defaults to 0. Its HighFlag and LowFlag
        /// fields are attached at index 21 in BuildRegs.
        /// </summary>
        protected class STATUS_REG : xSpinRegister
        {
            public STATUS_REG()
                : base(0x19, 2, 0xFFFF, 0x0000, "STATUS", "Status", false, false, false)
            {
            }

            /// <summary>
            /// HighFlag fields are reported when their Value is above zero, and LowFlag fields
            /// (BUSY, UVLO, TH_WRN, TH_SD, OCD) when it equals zero. Every appended piece ends with
            /// ", \r\n".
            /// </summary>
            public override string RegValueStr()
            {
                string r = "";

                r += this["HiZ"].Value > 0 ? "High Impedance state, \r\n" : "";
                r += this["BUSY"].Value == 0 ? "Device BUSY, \r\n" : "";
                r += "SW status: " + this["SW_F"].ToString() + ", \r\n";
                r += this["SW_EVN"].Value > 0 ? "SW turn-on event, \r\n" : "";
                // The SW status and motor status lines are always appended, so the string is never
                // shorter than the four characters removed below.
                r += "Moror status: " + this["MOT_STATUS"].ToString() + " in " + this["DIR"].ToString() + " direction, \r\n";
                r += this["NOTPERF_CMD"].Value > 0 ? "Not perf. command received, \r\n" : "";
                r += this["WRONG_CMD"].Value > 0 ? "Wrong command received, \r\n" : "";
                r += this["UVLO"].Value == 0 ? "Undervoltage, \r\n" : "";
                r += this["TH_WRN"].Value == 0 ? "Thermal warning, \r\n" : "";
                r += this["TH_SD"].Value == 0 ? "Thermal shutdown, \r\n" : "";
                r += this["OCD"].Value == 0 ? "Overcurrent, \r\n" : "";
                r += this["STCK_MOD"].Value > 0 ? "Step clock mode, \r\n" : "";

                // Strips the trailing ", \r\n", which is exactly four characters: comma, space,
                // CR, LF. For example, "...forward direction, \r\n" becomes "...forward
                // direction".
                r = r.Remove(r.Length - 4);

                return r;
            }
        }

        /// <summary>
        /// A step-mode register variant that keeps bit 3 set at all times. BuildRegs also describes
        /// that bit with a ONE(3, ...) parameter.
        /// </summary>
        protected class STEP_MODE_REG_L6472 : STEP_MODE_REG
        {
            /// <summary>
            /// 1 &lt;&lt; 3 equals 8 (0x08).
            /// </summary>
            const int MASK = 1 << 3;

            public STEP_MODE_REG_L6472()
            {
                // The default is combined with the mask, so a newly built register already has bit
                // 3 set.
                _value = Default | MASK;
            }

            public override int Value
            {
                // OR-ing on read keeps bit 3 set even if _value was changed without going through
                // the setter.
                get
                {
                    return _value | MASK;
                }
                set
                {
                    // The mask is applied before base.Value stores the value. For example, writing
                    // 0x02 stores 0x0A.
                    base.Value = value | MASK;
                }
            }
        }
        #endregion L6472 parameters

        /// <summary>
        /// Building L6472 registers and parameters
        /// </summary>
        /// <returns>L6472 registers array</returns>
        protected override xSpinRegister[] BuildRegs()
        {
            // The array is not in address order: FS_SPD (0x15) sits at index 8, between MIN_SPEED
            // (0x08) and TVAL_HOLD (0x09). Every later r[n] refers to a position in this array,
            // not to an address. Inserting or moving an entry shifts every index that follows it.
            xSpinRegister[] r = new xSpinRegister[] 
            { 
                    new xSpinRegister(0x01,3,MAX_MOVE,0,"ABS_POS","Current Position",true,true,false),
                    new xSpinRegister(0x02,2,511,0,"EL_POS","Electrical Position",true,true,false),
                    new xSpinRegister(0x03,3,MAX_MOVE,0,"MARK","Mark Position",true,true,true),
                    new xSpinRegister(0x04,3,MAX_SPEED,0,"SPEED","Current Speed",false,false,false),
                    new xSpinRegister(0x05,2,0xFFF,0x8A,"ACC","Acceleration",true,true,false),
                    new xSpinRegister(0x06,2,0xFFF,0x8A,"DEC","Deceleration",true,true,false),
                    new xSpinRegister(0x07,2,0x3FF,0x41,"MAX_SPEED","Maximum speed",true,true,true),
                    new xSpinRegister(0x08,2,0x1FFF,0x0000,"MIN_SPEED","Minimum speed and low speed optimization",true,true,false),
                    new xSpinRegister(0x15,2,0x3FF,0x27,"FS_SPD","Full step speed",true,true,true),
                    new xSpinRegister(0x09,1,0x7F,0x29,"TVAL_HOLD","Holding current",true,true,true),
                    new xSpinRegister(0x0A,1,0x7F,0x29,"TVAL_RUN","Constant speed current",true,true,true),
                    new xSpinRegister(0x0B,1,0x7F,0x29,"TVAL_ACC","Acceleration current",true,true,true),
                    new xSpinRegister(0x0C,1,0x7F,0x29,"TVAL_DEC","Deceleration current",true,true,true),
                    new xSpinRegister(0x0E,1,0xFF,0x19,"T_FAST","Fast decay timings",true,false,false),
                    new xSpinRegister(0x0F,1,0x7F,0x29,"TON_MIN","Target minimum ON time",true,false,false),
                    new xSpinRegister(0x10,1,0x7F,0x29,"TOFF_MIN","Target minimum OFF time",true,false,false),
                    new xSpinRegister(0x12,1,0x1F,0x00,"ADC_OUT","ADC output",false,false,false),
                    new xSpinRegister(0x13,1,0xF,0x08,"OCD_TH","OCD threshold",true,true,true),
                    new L6472.STEP_MODE_REG_L6472(),
                    new L6470.ALARM_EN_REG(),
                    new L6472.CONFIG_REG(),
                    new L6472.STATUS_REG(),
                    new xSpinRegister(0x1A,3,0xFFFFFF,0x1b6d78,"OTP_TRIMM","Reserved OTP_TRIMM register",true,false,false,true),
                    new xSpinRegister(0x1B,1,0x7,0x0,"OTP_SYS","Reserved OTP_SYS register",true,false,false,true)
            };

            //L6472 registers
            r[0].AddParameters
                        (
                            new ABS_POS("ABS_POS", "Absolute Position")
                        );
            // The EL_POS field is joined by three ZERO parameters constructed with 2, 1 and 0.
            r[1].AddParameters
                        (
                            new EL_POS("EL_POS", "Electrical Position"),
                            new ZERO(2, false, true),
                            new ZERO(1, false, true),
                            new ZERO(0, false, true)
                        );
            // MARK reuses the ABS_POS parameter class under a different name, so it shares that
            // class's conversion.
            r[2].AddParameters
                        (
                            new ABS_POS("MARK", "Mark Position")
                        );
            r[3].AddParameters
                        (
                            new SPEED("SPEED", "Current speed")
                        );
            r[4].AddParameters
                        (
                            new ACC_DEC("ACC", "Acceleration")
                        );
            r[5].AddParameters
                        (
                            new ACC_DEC("DEC", "Deceleration")
                        );
            r[6].AddParameters
                        (
                            new MAX_SPEED_P("MAX_SPEED", "Maximum speed")
                        );
            // MIN_SPEED gets its value parameter plus a ZERO parameter constructed with 12, inside
            // a register masked to 0x1FFF.
            r[7].AddParameters
                        (
                            new MIN_SPEED_P("MIN_SPEED", "Minimum speed"),
                            new ZERO(12, false, true)
                        );
            // FS_SPD reuses MAX_SPEED_P. Both registers have a 0x3FF mask, so the same conversion
            // applies to each.
            r[8].AddParameters
                        (
                            new MAX_SPEED_P("FS_SPD", "Full step speed")
                        );
            r[9].AddParameters
                        (
                            new TVAL("TVAL_HOLD", "Holding current")
                        );
            r[10].AddParameters
                        (
                            new TVAL("TVAL_RUN", "Constant speed starting current")
                        );
            r[11].AddParameters
                        (
                            new TVAL("TVAL_ACC", "Acceleration current")
                        );
            r[12].AddParameters
                        (
                            new TVAL("TVAL_DEC", "Deceleration current")
                        );
            // T_FAST holds both FAST fields: FAST_STEP with pos 0 and TOFF_FAST with pos 4.
            // Together they cover the register's 0xFF mask as two 0 to 15 values.
            r[13].AddParameters
                        (
                            new FAST("FAST_STEP", "Maximum fast decay during the step change", 0),
                            new FAST("TOFF_FAST", "Maximum fast decay during the current control", 4)
                        );
            r[14].AddParameters
                        (
                            new TMIN("TON_MIN", "Target value of minimum ON time")
                        );
            r[15].AddParameters
                        (
                            new TMIN("TOFF_MIN", "Target value of minimum OFF time")
                        );
            r[16].AddParameters
                        (
                            new ADC_OUT("ADC_OUT", "ADC output")
                        );
            r[17].AddParameters
                        (
                            new OCD_TH("OCD_TH", "OCD threshold")
                        );
            // The order here puts STEP_MODE at pos 0, the forced ONE at 3 and SYNC_MODE at pos 4.
            // SYNC_EN is created with 7.
            r[18].AddParameters
                        (
                            new STEP_MODE("STEP_MODE", "Step mode"),
                            new ONE(3, false, true),
                            new SYNC_MODE("SYNC_MODE", "Synch. mode"),
                            new Enabler("SYNC_EN", "Synch. output", 7, true, true, true)
                        );
            // Alarm enables use the numbers 0, 1, 2, 3, 6 and 7. No enable is created here with 4
            // or 5.
            r[19].AddParameters
                        (
                            new Enabler("OCD_EN", "Over-current", 0, true, true, true),
                            new Enabler("TH_SD_EN", "Thermal shutdown", 1, true, true, true),
                            new Enabler("TH_WRN_EN", "Thermal warning", 2, true, true, true),
                            new Enabler("UVLO_EN", "Under voltage lock out", 3, true, true, true),
                            new Enabler("SW_EVENT_EN", "Switch turn-on event", 6, true, true, true),
                            new Enabler("CMD_ERR_EN", "Wrong or not performable command", 7, true, true, true)
                        );
            // The names given here are the ones CONFIG_REG.RegValueStr looks up. Renaming any of
            // them means updating that method as well. PRED_EN is the only Enabler in this
            // register created with false as its fifth argument.
            r[20].AddParameters
                        (
                        new OSC_CLK_SEL("OSC_CLK_SEL", "Oscillator selector"),
                        new SW_MODE("SW_MODE", "Switch mode"),
                        new Enabler("EN_TQREG", "External torque regulation", 5, true, true, true),
                        new Enabler("OC_SD", "Overcurrent shutdown", 7, true, true, true),
                        new POW_SR("POW_SR", "Output slew-rate"),
                        new TSW("TSW", "Target switching period"),
                        new Enabler("PRED_EN", "Predictive current control", 15, true, false, true)
                        );
            // These names must match the lookups in STATUS_REG.RegValueStr. Whether each is a
            // HighFlag or a LowFlag decides whether a nonzero or a zero value gets reported there.
            r[21].AddParameters
                        (
                            new HighFlag("HiZ", "High impedance bridge status", 0, false, true, true),
                            new LowFlag("BUSY", "BUSY pin status", 1, false, true, true),
                            new SW_F("SW_F", "Switch input status"),
                            new HighFlag("SW_EVN", "Switch turn on event", 3, false, true, true),
                            new DIR("DIR", "Current motor direction"),
                            new MOT_STATUS("MOT_STATUS", "Current motor status"),
                            new HighFlag("NOTPERF_CMD", "Not performable command", 7, false, true, true),
                            new HighFlag("WRONG_CMD", "Wrong command", 8, false, true, true),
                            new LowFlag("UVLO", "High impedance bridge status", 9, false, true, true),
                            new LowFlag("TH_WRN", "Thermal warning", 10, false, true, true),
                            new LowFlag("TH_SD", "Thermal shutdown", 11, false, true, true),
                            new LowFlag("OCD", "Overcurrent detection", 12, false, true, true),
                            new HighFlag("STCK_MOD", "Step clock mode", 15, false, true, true)
                        );
            // In each number pair, the first value equals the previous first plus second: 0+4=4,
            // 4+4=8, 8+2=10, 10+3=13, 13+3=16, 16+3=19, 19+3=22 and 22+1=23. That leaves 23 for
            // LOCK, which fills out the 24 bits of the 0xFFFFFF mask.
            r[22].AddParameters
                        (
                            new NumParameter("BG", "Bandgap", 0, 4, true, true, true),
                            new NumParameter("BI", "Bias", 4, 4, true, true, true),
                            new NumParameter("OS", "Oscillator", 8, 2, true, true, true),
                            new NumParameter("B1", "B1 Sensing", 10, 3, true, true, true),
                            new NumParameter("B2", "B2 Sensing", 13, 3, true, true, true),
                            new NumParameter("A1", "A1 Sensing", 16, 3, true, true, true),
                            new NumParameter("A2", "A2 Sensing", 19, 3, true, true, true),
                            new NumParameter("SPARE", "Spare bit", 22, 1, true, true, true),
                            new Enabler("LOCK", "Lock", 23, true, true, true)
                        );
            // Three enables numbered 0, 1 and 2, matching the 0x7 mask of this one-byte register.
            r[23].AddParameters
                        (
                            new Enabler("VM", "Force VM", 0, true, true, true),
                            new Enabler("CM", "Force CM", 1, true, true, true),
                            new Enabler("SEAL", "Seal trimming", 2, true, true, true)
                        );

            // Each of the 24 registers has now had parameters attached by index.
            return r;
        }
    }
}
