/*
 * Builds the register map for the L6480 device on top of the L6470 class by overriding BuildRegs.
 * That method creates one xSpinRegister per address and then attaches named bit-field parameters
 * to each register by its array position. The nested parameter classes convert between raw field
 * codes, doubles and text, passing most unit conversion and formatting to Victorinox. The nested
 * register classes override RegValueStr and look up their parameters by name, so those names must
 * match the ones given in BuildRegs. A redeclared RegAddr enum supplies the addresses used here.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

namespace xSpinFamily
{
    // class definition
    public class L6480 : L6470
    {
        /// <summary>
        /// Passes index and name to the L6470 constructor unchanged, then marks the device as an
        /// L6480.
        /// </summary>
        public L6480(int index, string name)
            : base(index, name)
        {
            // Runs after the base constructor, so it replaces whatever device type the base
            // recorded.
            _type = DeviceType.L6480;
        }

        #region methods
        /// <summary>
        /// Returns a fresh register table. The first array lists the registers, and the
        /// AddParameters calls after it split each one into fields. The parameter calls address
        /// registers by array position, not by RegAddr value, so the two lists must stay in step.
        /// </summary>
        protected override xSpinRegister[] BuildRegs()
        {
            xSpinRegister[] regs;
            // Order here sets each register's index below, not its address. FS_SPD (address 21)
            // sits at index 8, between MIN_SPEED and KVAL_HOLD. Inserting or moving an entry
            // shifts every later regs[n] call onto the wrong register. Indices 0–20 are plain
            // registers, 21–26 are the typed subclasses, and 27–28 are the reserved OTP registers.
            // Only those last two pass a tenth constructor argument.
            regs = new xSpinRegister[]{
                new xSpinRegister((byte)RegAddr.ABS_POS, 3,L6470.MAX_MOVE, 
                                 0, "ABS_POS", "Current Position", true,true, false),
                new xSpinRegister((byte)RegAddr.EL_POS, 2, 511,
                                 0, "EL_POS", "Electrical Position", true, true, false),
                new xSpinRegister((byte)RegAddr.MARK, 3, L6470.MAX_MOVE,
                                 0, "MARK", "Mark Position", true, true, true),
                new xSpinRegister((byte)RegAddr.SPEED, 3, L6470.MAX_SPEED,
                                 0, "SPEED", "Current Speed", false, false, false),
                new xSpinRegister((byte)RegAddr.ACC,2, 4095,
                                 138, "ACC", "Acceleration", true, true, false),
                new xSpinRegister((byte)RegAddr.DEC, 2, 4095,
                                 138, "DEC", "Deceleration", true, true, false),
                new xSpinRegister((byte)RegAddr.MAX_SPEED, 2, 1023,
                                 65, "MAX_SPEED", "Maximum speed", true, true, true),
                new xSpinRegister((byte)RegAddr.MIN_SPEED, 2, 8191,
                                 0, "MIN_SPEED", "Minimum speed and low speed optimization", true, true, false),
                new xSpinRegister((byte)RegAddr.FS_SPD, 2, 2047,
                                 39, "FS_SPD", "Full step speed", true, true, true),
                new xSpinRegister((byte)RegAddr.KVAL_HOLD, 1, 255,
                                 41, "KVAL_HOLD", "Holding Kval", true, true, true),
                new xSpinRegister((byte)RegAddr.KVAL_RUN, 1, 255,
                                 41, "KVAL_RUN", "Constant speed Kval", true, true, true),
                new xSpinRegister((byte)RegAddr.KVAL_ACC, 1,255,
                                 41, "KVAL_ACC", "Acceleration starting Kval", true, true, true),
                new xSpinRegister((byte)RegAddr.KVAL_DEC, 1,255,
                                 41, "KVAL_DEC", "Deceleration starting Kval", true, true, true),
                new xSpinRegister((byte)RegAddr.INT_SPEED, 2, 16383,
                                 1032, "INT_SPEED", "BEMF comp. curve intersect speed", true, false, false),
                new xSpinRegister((byte)RegAddr.ST_SLP, 1, 255,
                                 25, "ST_SLP", "BEMF comp. curve starting slope", true, false, false),
                new xSpinRegister((byte)RegAddr.FN_SLP_ACC, 1,255,
                                 41, "FN_SLP_ACC", "BEMF comp. curve final slope (acceleration)", true, false, false),
                new xSpinRegister((byte)RegAddr.FN_SLP_DEC, 1,255,
                                 41, "FN_SLP_DEC", "BEMF comp. curve final slope (deceleration)", true, false, false),
                new xSpinRegister((byte)RegAddr.K_THERM, 1,15,
                                 0, "K_THERM", "Thermal compensation factor", true,true, true),
                new xSpinRegister((byte)RegAddr.ADC_OUT, 1, 31,
                                 0, "ADC_OUT", "ADC output", false, false, false),
                new xSpinRegister((byte)RegAddr.OCD_TH, 1, 31,
                                 8, "OCD_TH", "OCD threshold", true, true, true),
                new xSpinRegister((byte)RegAddr.STALL_TH, 1, 31,
                                 16, "STALL_TH", "STALL threshold", true, true, true),
                 new L6470.STEP_MODE_REG(),
                 new L6470.ALARM_EN_REG(),
                 new L6480.GATECFG1_REG(),
                 new L6480.GATECFG2_REG(),
                 new L6480.CONFIG_REG(),
                 new L6480.STATUS_REG(),
                new xSpinRegister((byte)RegAddr.RESERVED1, 2, 2047,
                                 0, "OTP_TRIMM", "Reserved OTP_TRIMM register", true, false,false, true),
                new xSpinRegister((byte)RegAddr.RESERVED2, 1, 7,
                                 0, "OTP_SYS", "Reserved OTP_SYS register", true, false,false, true),
            };

            // MARK (index 2) reuses the ABS_POS parameter type under its own name, because both
            // registers share the same size and maximum.
            regs[0].AddParameters(new ABS_POS("ABS_POS", "Absolute Position"));
            regs[1].AddParameters(new EL_POS("EL_POS", "Electrical Position"));
            regs[2].AddParameters(new ABS_POS("MARK", "Mark Position")) ;
            regs[3].AddParameters(new SPEED("SPEED", "Current speed"));
            regs[4].AddParameters(new ACC_DEC("ACC", "Acceleration"));
            regs[5].AddParameters(new ACC_DEC("DEC", "Deceleration"));
            regs[6].AddParameters(new MAX_SPEED_P("MAX_SPEED", "Maximum speed"));
            // MIN_SPEED's maximum of 8191 spans 13 bits. The speed field shares the register with
            // the DT_COMP flag at bit 12.
            regs[7].AddParameters(new MIN_SPEED_P("MIN_SPEED","Minimum speed"),
                                  new Enabler("DT_COMP", "Low speed optimization", 12, true, true, false));
            // FS_SPD reuses the MAX_SPEED parameter type. The 2047 maximum covers 11 bits, and
            // FS_BOOST occupies bit 10.
            regs[8].AddParameters(new MAX_SPEED_P("FS_SPD", "Full step speed"),
                                  new Enabler("FS_BOOST","Full step boost",10,true,true,true));
            regs[9].AddParameters(new KVAL("KVAL_HOLD", "Holding duty cycle"));
            regs[10].AddParameters(new KVAL("KVAL_RUN", "Constant speed starting duty cycle"));
            regs[11].AddParameters(new KVAL("KVAL_ACC", "Acceleration starting duty cycle"));
            regs[12].AddParameters(new KVAL("KVAL_DEC", "Deceleration starting duty cycle"));
            regs[13].AddParameters(new INT_SPEED_P("INT_SPEED", "BEMF comp. curve intersect speed"));
            regs[14].AddParameters(new SLOPE("ST_SLP", "BEMF comp. curve starting slope"));
            regs[15].AddParameters(new SLOPE("FN_SLP_ACC", "BEMF comp. curve final slope (acceleration)"));
            regs[16].AddParameters(new SLOPE("FN_SLP_DEC", "BEMF comp. curve final slope (deceleration)"));
            regs[17].AddParameters(new KTHERM("K_THERM", "Thermal compensation factor"));
            regs[18].AddParameters(new ADC_OUT("ADC_OUT", "ADC output"));
            regs[19].AddParameters(new Voltage_TH("OCD_TH", "OCD threshold"));
            regs[20].AddParameters(new Voltage_TH("STALL_TH", "STALL threshold"));
            // Index 21 is the STEP_MODE_REG inherited from L6470. The SYNC_EN output flag is
            // placed at bit 7.
            regs[21].AddParameters(new STEP_MODE("STEP_MODE", "Step mode"),
                                   new SYNC_MODE("SYNC_MODE", "Synch. mode"),
                                   new Enabler("SYNC_EN", "Synch. output", 7,true,true,true));
            // ALARM_EN fills bits 0 through 7 with one enabler each, so all eight alarm sources
            // can be switched independently.
            regs[22].AddParameters(
                new Enabler("OCD_EN", "Overcurrent", 0, true, true,true),
                new Enabler("TH_SD_EN", "Thermal shutdown", 1, true, true, true),
                new Enabler("TH_WRN_EN", "Thermal warning", 2, true, true, true),
                new Enabler("UVLO_EN", "Gate driver supply UVLO", 3, true, true, true),
                new Enabler("UVLO_ADC_EN", "Motor supply UVLO", 4, true, true, false),
                new Enabler("STALL_EN", "Stall detection", 5,true, true, false),
                new Enabler("SW_EVENT_EN", "Switch turn-on event", 6, true, true, true),
                new Enabler("CMD_ERR_EN", "Wrong or not performable command", 7, true, true, true));
            // Index 23 is GATECFG1. With the positions and lengths given, TCC takes bits 0–4,
            // IGATE bits 5–7, TBOOST bits 8–10 and CLKWD bit 11. Together they fill exactly the 12
            // bits of its 0xFFF maximum. TCC's field is 5 bits wide but capped at 29 rather than
            // 31.
            regs[23].AddParameters(new GateTiming("TCC","Constant current time",29,5,0),
                                   new IGATE("IGATE","Gate sink/source current"),
                                   new TBOOST("TBOOST", "Turn-off boost time"),
                                   new L6470.Enabler("CLKWD","Clock watchdog",11,true,true,true));
            // Index 24 is GATECFG2. TDT takes bits 0–4 and TBLANK bits 5–7, which fills the 8 bits
            // of its 0xFF maximum.
            regs[24].AddParameters(new GateTiming("TDT", "Dead time", 31, 5, 0),
                                   new GateTiming("TBLANK", "Blanking time", 7, 3, 5));
            // Index 25 is CONFIG. Besides the fields reused from L6470, EN_VSCOMP sits at bit 5,
            // OC_SD at bit 7, UVLOVAL at bit 8 and VCCVAL at bit 9. CONFIG_REG.RegValueStr reads
            // every one of these names.
            regs[25].AddParameters(new L6470.OSC_CLK_SEL("OSC_CLK_SEL","Oscillator selector"),
                                   new L6470.SW_MODE("SW_MODE", "Switch mode"),
                                   new L6470.Enabler("EN_VSCOMP","Motor supply voltage compensation",5,true,true,true),
                                   new L6470.Enabler("OC_SD","Overcurrent shutdown",7,true,true,true),
                                   new UVLOVAL("UVLOVAL", "UVLO thresholds"), 
                                   new VCCVAL("VCCVAL", "VCC internal regulator value"), 
                                   new L6470.F_PWM_INT("F_PWM_INT", "PWM freq. integer division factor"), 
                                   new L6470.F_PWM_DEC("F_PWM_DEC", "PWM freq. multiplication factor"));
            // Index 26 is STATUS. HighFlag entries are active when set and LowFlag entries are
            // active when clear. STATUS_REG.RegValueStr follows the same split when it tests each
            // flag. TH_STATUS covers bits 11–12, which leaves OCD and the two step-loss flags at
            // bits 13–15.
            regs[26].AddParameters(
                new L6470.HighFlag("HiZ", "High impedance bridge status", 0, false, true, true),
                new L6470.LowFlag("BUSY", "BUSY pin status", 1, false, true, true),
                new L6470.SW_F("SW_F", "Switch input status"),
                new L6470.HighFlag("SW_EVN", "Switch turn on event", 3, false, true, true),
                new L6470.DIR("DIR", "Current motor direction"),
                new L6470.MOT_STATUS("MOT_STATUS", "Current motor status"),
                new L6470.HighFlag("CMD_ERROR", "Command error", 7, false, true, true),
                new L6470.HighFlag("STCK_MOD", "Step clock mode", 8, false, true, true),
                new L6470.LowFlag("UVLO", "Gate driver undervoltage", 9, false, true, true),
                new L6470.LowFlag("UVLO_ADC", "Motor supply undervoltage", 10, false, true, true),
                new TH_STATUS("TH_STATUS", "Thermal status"),
                new L6470.LowFlag("OCD", "Overcurrent detection", 13, false, true, true),
                new L6470.LowFlag("STEP_LOSS_A", "Step loss on bridge A", 14, false, true, true),
                new L6470.LowFlag("STEP_LOSS_B", "Step loss on bridge B", 15, false, true, true));
            // Index 27 is the reserved OTP_TRIMM register. BG takes bits 0–3, BI bits 4–7, OS bits
            // 8–9 and VCC bit 10, which gives 11 bits and matches the 2047 maximum.
            regs[27].AddParameters(
                new NumParameter("BG","Bandgap",0,4,true,true,true),
                new NumParameter("BI","Bias",4,4,true,true,true),
                new NumParameter("OS","Oscillator",8,2,true,true,true),
                new NumParameter("VCC","VCC Regulator",10,1,true,true,true));
            // Index 28 is the reserved OTP_SYS register. It holds three one-bit enablers at bits
            // 0–2, matching its maximum of 7.
            regs[28].AddParameters(
                new Enabler("VM","Force VM",0,true,true,true),
                new Enabler("CM", "Force CM", 1, true, true, true),
                new Enabler("SEAL", "Seal trimming", 2, true, true, true));
            return regs;
        }
        #endregion

        #region Register numbers
        /// <summary>
        /// The new modifier hides the inherited L6470.RegAddr. Unqualified RegAddr inside this
        /// class, including in the nested register types, resolves to these values.
        /// </summary>
        public new enum RegAddr
        {
            ABS_POS = 1,
            EL_POS = 2,
            MARK = 3,
            SPEED = 4,
            ACC = 5,
            DEC = 6,
            MAX_SPEED = 7,
            MIN_SPEED = 8,
            /// <summary>
            /// Listed out of numeric order. FS_SPD keeps address 21 even though it appears among
            /// the speed registers, and the register array above follows this listing order.
            /// </summary>
            FS_SPD = 21,
            KVAL_HOLD = 9,
            KVAL_RUN = 10,
            KVAL_ACC = 11,
            KVAL_DEC = 12,
            INT_SPEED = 13,
            ST_SLP = 14,
            FN_SLP_ACC = 15,
            FN_SLP_DEC = 16,
            K_THERM = 17,
            ADC_OUT = 18,
            OCD_TH = 19,
            STALL_TH = 20,
            STEP_MODE = 22,
            ALARM_EN = 23,
            GATECFG1 = 24,
            GATECFG2 = 25,
            CONFIG = 26,
            STATUS = 27,
            RESERVED1 = 28,
            RESERVED2 = 29,
        };

        #endregion

        #region Parameter types
        /// <summary>
        /// A 5-bit threshold field at bit 0 with a maximum of 0x1F, used for both OCD_TH and
        /// STALL_TH. Every conversion between the raw code and its physical value is done by
        /// Victorinox.
        /// </summary>
        protected class Voltage_TH : xSpinParameter
        {
            #region constructors
            public Voltage_TH()
                : this("Voltage_TH", "Voltage threshold")
            {
            }

            /// <summary>
            /// Fixed shape for every instance: maximum 0x1F, 0, length 5, position 0. Only the name
            /// and description vary.
            /// </summary>
            public Voltage_TH(string n, string desc)
                : base(n, desc, 0x1F, 0, 5, 0, true, true, true)
            {
            }
            #endregion
            #region methods
            /// <summary>
            /// Stores the code that Victorinox computes from the physical value. The assignment
            /// goes through the Value setter inherited from xSpinParameter.
            /// </summary>
            public override void FromDouble(double v)
            {
                this.Value = Victorinox.VoltageThToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToVoltageTh(this.Value);
            }
            /// <summary>
            /// Parsing rules (units, accepted formats) come entirely from
            /// Victorinox.ParseVoltageTh, which fills val and reports success.
            /// </summary>
            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseVoltageTh(s, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatVoltageTh(val, fp);
             }
            #endregion
        }

        /// <summary>
        /// A 3-bit turn-off boost field at bit 8 of GATECFG1. Internally it works with the raw code
        /// only. Only its display text is formatted by Victorinox.
        /// </summary>
        protected class TBOOST : xSpinParameter
        {
            #region constructors
            public TBOOST()
                : this("TBOOST", "Turn-off boost time")
            {
            }

            /// <summary>
            /// Maximum 7, length 3, position 8. This places it just above IGATE (bits 5–7) in
            /// GATECFG1.
            /// </summary>
            public TBOOST(string n, string desc)
                : base(n, desc,7,0,3,8,true,true,true)
            {
            }
            #endregion
            #region methods
            /// <summary>
            /// Truncates toward zero, so 3.9 stores code 3. No physical-unit conversion happens
            /// here, unlike GateTiming.
            /// </summary>
            public override void FromDouble(double v)
            {
                this.Value = (int)v;
            }

            public override double ToDouble()
            {
                return this.Value;
            }
            /// <summary>
            /// Accepts integer text only: "5" yields 5.0 and true, while "5.0" or "abc" yields 0.0
            /// and false. The same parser is repeated in IGATE, VCCVAL, UVLOVAL and TH_STATUS.
            /// </summary>
            protected override bool ParseValue(string s, out double val)
            {
                int ival;
                if (int.TryParse(s, out ival))
                {
                    val = ival;
                    return true;
                }
                val = 0.0;
                return false;
            }

            /// <summary>
            /// Receives the raw code as a double and lets Victorinox turn it into display text.
            /// </summary>
            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatTBoost(val, fp);
            }
            #endregion
        }

        /// <summary>
        /// A 3-bit gate-current field at bit 5 of GATECFG1. It handles raw codes the same way
        /// TBOOST does and differs only in its position and its formatter.
        /// </summary>
        protected class IGATE : xSpinParameter
        {
            #region constructors
            public IGATE()
                : this("IGATE", "Gate current")
            {
            }

            /// <summary>
            /// Maximum 7, length 3, position 5, which sits between TCC (bits 0–4) and TBOOST (bits
            /// 8–10).
            /// </summary>
            public IGATE(string n, string desc)
                : base(n, desc, 7, 0, 3, 5, true, true, true)
            {
            }
            #endregion
            #region methods
            public override void FromDouble(double v)
            {
                this.Value = (int)v;
            }

            public override double ToDouble()
            {
                return this.Value;
            }
            protected override bool ParseValue(string s, out double val)
            {
                int ival;
                if (int.TryParse(s, out ival))
                {
                    val = ival;
                    return true;
                }
                val = 0.0;
                return false;
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                 return Victorinox.FormatGateCurrent(val, fp);
            }
            #endregion
        }

        /// <summary>
        /// A timing field of configurable width and position, shared by TCC, TDT and TBLANK. Unlike
        /// the integer-code parameters, its value, parsing and text all go through Victorinox.
        /// </summary>
        protected class GateTiming : xSpinParameter
        {
            #region constructors
            public GateTiming()
                : this("GateTiming", "timing",31,5,0)
            {
            }

            /// <summary>
            /// The minimum passed to the base is fixed at 0. For example, TBLANK uses max 7, length
            /// 3, pos 5, so it covers bits 5–7.
            /// </summary>
            public GateTiming(string n, string desc, int max, int length,int pos)
                : base(n, desc, max,0,length,pos,true,true,true)
            {
            }
            #endregion
            #region methods
            public override void FromDouble(double v)
            {
                this.Value = Victorinox.GateTimingToRegister(v);
            }

            public override double ToDouble()
            {
                return Victorinox.RegisterToGateTiming(this.Value);
            }

            protected override bool ParseValue(string s, out double val)
            {
                return Victorinox.ParseGateTiming(s, out val);
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatGateTiming(val, fp);
            }
            #endregion
        }

        /// <summary>
        /// A one-bit field at bit 9 of CONFIG. Its maximum (1 &lt;&lt; 1) - 1 evaluates to 1, so
        /// only codes 0 and 1 fit.
        /// </summary>
        protected class VCCVAL : xSpinParameter
        {
            #region constructors
            public VCCVAL()
                : this("VCCVAL", "VCC regulator value")
            {
            }

            /// <summary>
            /// Maximum 1, length 1, position 9. It sits just above UVLOVAL at bit 8.
            /// </summary>
            public VCCVAL(string n, string desc)
                : base(n, desc, (1 << 1) - 1, 0, 1, 9, true, true, true)
            {
            }
            #endregion
            #region methods
            public override void FromDouble(double v)
            {
                this.Value = (int)v;
            }

            public override double ToDouble()
            {
                return this.Value;
            }
            protected override bool ParseValue(string s, out double val)
            {
                int ival;
                if (int.TryParse(s, out ival))
                {
                    val = ival;
                    return true;
                }
                val = 0.0;
                return false;
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatVCCVal(val,fp);
            }
            #endregion
        }

        /// <summary>
        /// A one-bit field at bit 8 of CONFIG with the same code handling as VCCVAL. Only its
        /// position and its formatter differ.
        /// </summary>
        protected class UVLOVAL : xSpinParameter
        {
            #region constructors
            public UVLOVAL()
                : this("UVLOVAL", "VCC regulator value")
            {
            }

            /// <summary>
            /// Maximum (1 &lt;&lt; 1) - 1 = 1, length 1, position 8.
            /// </summary>
            public UVLOVAL(string n, string desc)
                : base(n, desc, (1 << 1) - 1, 0, 1, 8, true, true, true)
            {
            }
            #endregion
            #region methods
            public override void FromDouble(double v)
            {
                this.Value = (int)v;
            }

            public override double ToDouble()
            {
                return this.Value;
            }
            protected override bool ParseValue(string s, out double val)
            {
                int ival;
                if (int.TryParse(s, out ival))
                {
                    val = ival;
                    return true;
                }
                val = 0.0;
                return false;
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatUVLOVal(val, fp);
            }
            #endregion
        }

        /// <summary>
        /// A 2-bit field at bits 11–12 of STATUS, holding codes 0 to 3. Victorinox turns each code
        /// into text.
        /// </summary>
        protected class TH_STATUS : xSpinParameter
        {
            #region constructors
            public TH_STATUS()
                : this("TH_STATUS", "Thermal status")
            {
            }

            /// <summary>
            /// The first flag is false here, as it is for the other STATUS flags and for the STATUS
            /// register itself. The remaining settings give maximum 3, length 2, position 11.
            /// </summary>
            public TH_STATUS(string n, string desc)
                : base(n, desc, (1<<2)-1, 0, 2, 11, false, true, true)
            {
            }
            #endregion
            #region methods
            public override void FromDouble(double v)
            {
                this.Value = (int)v;
            }

            public override double ToDouble()
            {
                return this.Value;
            }
            protected override bool ParseValue(string s, out double val)
            {
                int ival;
                if (int.TryParse(s, out ival))
                {
                    val = ival;
                    return true;
                }
                val = 0.0;
                return false;
            }

            protected override string FormatValue(double val, IFormatProvider fp)
            {
                return Victorinox.FormatThermalStatus(val, fp);
            }
            #endregion
        }

        #endregion

        #region Register types
        /// <summary>
        /// GATECFG1 register: its fields are attached in BuildRegs at index 23. This class only
        /// adds the address, shape and summary text.
        /// </summary>
        protected class GATECFG1_REG : xSpinRegister
        {
            public GATECFG1_REG()
                : base((byte)RegAddr.GATECFG1, 2, 0xFFF, 0, "GATECFG1", "Gate driver configuration (1)", true, false, false)
            {
            }

            /// <summary>
            /// Builds a two-line summary from the IGATE, TCC, TBOOST and CLKWD parameters, looked
            /// up by name. Renaming any of them in BuildRegs breaks this lookup.
            /// </summary>
            public override string RegValueStr()
            {
                string s = "Gate current of " + this["IGATE"].ToString()
                    + " for " + this["TCC"].ToString() + "(boost: " + this["TBOOST"].ToString() + ")"
                    + Environment.NewLine + this["CLKWD"].ToString();
                return s;
            }
        }
        /// <summary>
        /// GATECFG2 register (index 23 + 1 in BuildRegs). It holds the TDT and TBLANK timings in
        /// one byte.
        /// </summary>
        protected class GATECFG2_REG : xSpinRegister
        {
            public GATECFG2_REG()
                : base((byte)RegAddr.GATECFG2, 1, 0xFF, 0, "GATECFG2", "Gate driver configuration (2)", true, false, false)
            {
            }

            /// <summary>
            /// Puts the blanking time before the dead time even though TDT sits in the lower bits.
            /// The two lines are separated by a literal CRLF rather than Environment.NewLine.
            /// </summary>
            public override string RegValueStr()
            {
                string s = "Blanking time: " + this["TBLANK"].ToString() + ",\r\n"
                    + "dead time: " + this["TDT"].ToString();
                return s;
            }
        }
        /// <summary>
        /// CONFIG register. Its constructor passes 11400 as the fourth value, where the other
        /// registers pass their default-like numbers.
        /// </summary>
        protected class CONFIG_REG : xSpinRegister
        {
            public CONFIG_REG()
                : base((byte)RegAddr.CONFIG, 2, 0xFFFF, 11400, "CONFIG", "IC configuration", true, false, false)
            {
            }

            /// <summary>
            /// Joins seven fields with ",\r\n", and the last line has no separator, so no trimming
            /// is needed. The same parameter names used in BuildRegs index 25 must exist here.
            /// </summary>
            public override string RegValueStr()
            {
                string s = "";
                s += this["OSC_CLK_SEL"].ToString() + ",\r\n";
                s += "SW input: " + this["SW_MODE"].ToString() + ",\r\n";
                s += this["EN_VSCOMP"].ToString() + ",\r\n";
                s += this["OC_SD"].ToString() + ",\r\n";
                // The parameter is concatenated without an explicit ToString; string concatenation
                // calls ToString on it implicitly, so the result is the same as on the lines
                // above.
                s += "VCC value: " + this["VCCVAL"] + ",\r\n";
                s += "UVLO treshold @ " + this["UVLOVAL"] + ",\r\n";
                // Shows the PWM frequency as fosc multiplied by the F_PWM_DEC text and divided by
                // the F_PWM_INT text, ending the summary with no trailing separator.
                s+= "fPWM = fosc x " + this["F_PWM_DEC"]+ " / " + this["F_PWM_INT"];
                return s;
            }
        }
        /// <summary>
        /// STATUS register. All three of its flags are false, unlike the writable registers, and it
        /// is the only register among these that reports events rather than settings.
        /// </summary>
        protected class STATUS_REG : xSpinRegister
        {
            public STATUS_REG()
                : base((byte)RegAddr.STATUS, 2, 0xFFFF, 0, "STATUS", "Status", false, false, false)
            {
            }

            /// <summary>
            /// Adds a fragment only for flags that are active, plus fixed lines for switch, motor
            /// and thermal status. Each fragment ends with the four characters ", \r\n".
            /// </summary>
            public override string RegValueStr()
            {
                string s = "";
                // HighFlag parameters count as active when Value > 0, so an entry appears only
                // while its bit is set.
                s += this["HiZ"].Value> 0 ? "High Impedance state, \r\n":"";
                // BUSY is a LowFlag, so the message appears when the bit reads 0. UVLO, UVLO_ADC,
                // OCD and both step-loss flags follow the same rule.
                s += this["BUSY"].Value == 0 ? "Device BUSY, \r\n" : "";
                s += "SW status: " + this["SW_F"].ToString() + ", \r\n";
                s += this["SW_EVN"].Value>0 ? "SW turn-on event, \r\n" : "";
                s += "Moror status: " + this["MOT_STATUS"].ToString() + " in "+this["DIR"].ToString() + " direction, \r\n";
                s+= this["CMD_ERROR"].Value > 0 ? "Command error, \r\n" : "";
                s += this["UVLO"].Value == 0 ? "Gate driver UVLO, \r\n" : "";
                s += this["UVLO_ADC"].Value == 0 ? "Motor supply UVLO, \r\n" : "";
                s += "Thermal status: " + this["TH_STATUS"].ToString() + ", \r\n";
                s += this["OCD"].Value == 0 ? "Overcurrent, \r\n" : "";
                s += this["STEP_LOSS_A"].Value == 0 ? "Step-loss on bridge A, \r\n" : "";
                s += this["STEP_LOSS_B"].Value == 0 ? "Step-loss on bridge B, \r\n" : "";
                s += this["STCK_MOD"].Value > 0 ? "Step clock mode, \r\n" : "";
                // Removes the final ", \r\n" (4 characters) left by the last fragment. The thermal
                // status line is always added, so the string is never shorter than 4 and Remove
                // cannot fail. For example, if no later flag is active, this turns "Thermal
                // status: X, \r\n" into "Thermal status: X".
                s = s.Remove(s.Length - 4);
                return s;
            }
        }
        #endregion
    }
}
