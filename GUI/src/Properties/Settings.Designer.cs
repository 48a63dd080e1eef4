//------------------------------------------------------------------------------
// Generated from Settings.settings: the user settings of the program.
//------------------------------------------------------------------------------

namespace GUI.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BoardType
        {
            get { return ((int)(this["BoardType"])); }
            set { this["BoardType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowBoardSelDiag
        {
            get { return ((bool)(this["ShowBoardSelDiag"])); }
            set { this["ShowBoardSelDiag"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int SPIBaudRate
        {
            get { return ((int)(this["SPIBaudRate"])); }
            set { this["SPIBaudRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int PollingTime
        {
            get { return ((int)(this["PollingTime"])); }
            set { this["PollingTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PollingSTATUS
        {
            get { return ((bool)(this["PollingSTATUS"])); }
            set { this["PollingSTATUS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PollingABS_POS
        {
            get { return ((bool)(this["PollingABS_POS"])); }
            set { this["PollingABS_POS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PollingSPEED
        {
            get { return ((bool)(this["PollingSPEED"])); }
            set { this["PollingSPEED"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PollingFLAG
        {
            get { return ((bool)(this["PollingFLAG"])); }
            set { this["PollingFLAG"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PollingBUSY
        {
            get { return ((bool)(this["PollingBUSY"])); }
            set { this["PollingBUSY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public double BEMFCompForm_VS
        {
            get { return ((double)(this["BEMFCompForm_VS"])); }
            set { this["BEMFCompForm_VS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_AccCurr
        {
            get { return ((double)(this["BEMFCompForm_AccCurr"])); }
            set { this["BEMFCompForm_AccCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_DecCurr
        {
            get { return ((double)(this["BEMFCompForm_DecCurr"])); }
            set { this["BEMFCompForm_DecCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_HoldCurr
        {
            get { return ((double)(this["BEMFCompForm_HoldCurr"])); }
            set { this["BEMFCompForm_HoldCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_RunCurr
        {
            get { return ((double)(this["BEMFCompForm_RunCurr"])); }
            set { this["BEMFCompForm_RunCurr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_ke
        {
            get { return ((double)(this["BEMFCompForm_ke"])); }
            set { this["BEMFCompForm_ke"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_phRes
        {
            get { return ((double)(this["BEMFCompForm_phRes"])); }
            set { this["BEMFCompForm_phRes"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BEMFCompForm_phInd
        {
            get { return ((double)(this["BEMFCompForm_phInd"])); }
            set { this["BEMFCompForm_phInd"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BEMFCompForm_LinkCurr
        {
            get { return ((bool)(this["BEMFCompForm_LinkCurr"])); }
            set { this["BEMFCompForm_LinkCurr"] = value; }
        }
    }
}
