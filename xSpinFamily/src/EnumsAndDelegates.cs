/*
 * Shared enums for board type, chip model and driving mode (CM = 1, VM = 0), plus two delegate
 * types for register events.
 */
namespace xSpinFamily
{
    // basic enums and delegates
    public enum BoardType { IBUUI_BOARD, LEGACY_BOARD };
    public enum DeviceType { ND, L6470, L6472, L6480 };
    public enum DrivingMode { CM = 1, VM = 0 };
    public delegate void DeviceRegisterEventHandler(object sender, DevRegsEventArgs re);
    public delegate void RegisterEventHandler(object sender, RegsEventArgs re);
}
