using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace InstTools
{
    /// <summary>
    /// RunInstaller(true) lets the install tools find this class and run Commit as a custom action.
    /// </summary>
    [RunInstaller(true)]
    public class DeviceInstaller : Installer
    {
        private System.ComponentModel.IContainer components = null;

        internal enum OemSourceMediaType : int
        {
            SPOST_NONE = 0,
            SPOST_PATH = 1,
            SPOST_URL = 2,
            SPOST_MAX = 3
        }

        internal enum OemCopyStyle : int
        {
            SP_COPY_DELETESOURCE = 0x00000001,      // delete source cabinet/Inf if copy succeeds
            SP_COPY_REPLACEONLY = 0x00000002,      // only copy source file if it already exists on the target
            SP_COPY_NEWER = 0x00000004,      // only copy if source file is newer than target
            SP_COPY_NEWER_OR_SAME = SP_COPY_NEWER,
            SP_COPY_NOOVERWRITE = 0x00000008,      // only copy source file if it does not already exist on the target
            SP_COPY_NODECOMP = 0x00000010,      // don't decompress the source file when copying (copy compressed) - used by OEM Preinstall
            SP_COPY_LANGUAGEAWARE = 0x00000020,      // don't copy files for languages other than the current one
            SP_COPY_SOURCE_ABSOLUTE = 0x00000040,      // use full path from source file name rather than just taking last component and adding to source path
            SP_COPY_SOURCEPATH_ABSOLUTE = 0x00000080,      // use full path including source file name instead of just the path (SourcePathRoot is ignored)
            SP_COPY_IN_USE_NEEDS_REBOOT = 0x00000100,      // instead of failing with ERROR_SHARING_VIOLATION if target is busy, mark for delete-on-reboot
            SP_COPY_FORCE_IN_USE = 0x00000200,      // Win2K only - force target to be replaced even if it's in use
            SP_COPY_NOSKIP = 0x00000400,      // if needed to overwrite, fail with special error (== Win2K ERROR_ACCESS_DENIED)
            SP_FLAG_CABINETCONTINUATION = 0x00000800,      // Win2K only - if copy is from cabinet, and cabinet is FILE_QUEUE_FLAG_SPECIAL_CABINET, then automatically continue onto next cabinet
            SP_COPY_FORCE_NOOVERWRITE = 0x00001000,      // like the IF_EXISTS flag, but if the file is present and in use or read-only, allows a pending delete
            SP_COPY_FORCE_NEWER = 0x00002000,      // enhanced like NOOVERWRITE, but if the file is present and older than INF version being installed, allows a pending delete
            SP_COPY_WARNIFSKIP = 0x00004000,      // Win2K only - on overwrite conflict, warn user even if SP_COPY_NOSKIP isn't specified
            SP_COPY_NOBROWSE = 0x00008000,      // Win2K only - don't allow the user to browse in copy-from-media dialog
            SP_COPY_NEWER_ONLY = 0x00010000,      // if overwriting an existing file, only copy if source is newer than target
            SP_COPY_SOURCE_SIS_MASTER = 0x00020000,      // Win2K only - source is a single-instance store master
            SP_COPY_OEMINF_CATALOG_ONLY = 0x00040000,      // signal that ONLY the OEM INF and PNF/CAT files should be copied, and not any of the files listed in the INF
            SP_COPY_REPLACE_BOOT_FILE = 0x00080000,      // explicitly overwrite a boot file if it's being replaced, and copy is successful, requires system reboot to use replaced file
            SP_COPY_NOPRUNE = 0x00100000       // never prune the driver, even if it has no class or an unrecognized class (even if signed)
        }

        /// <summary>
        /// The return value maps to a Win32 BOOL. Without SetLastError the failure code cannot be
        /// read back, so only success or failure is known.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupCopyOEMInf")]
        internal static extern bool SetupCopyOEMInf(string SourceInfFileName,
            string OEMSourceMediaLocation,                      //optional
            OemSourceMediaType OEMSourceMediaType,
            OemCopyStyle CopyStyle,                             //optional
            string DestinationInfFileName, int DestinationInfFileNameSize, ref int RequiredSize,
            string DestinationInfFileNameComponent);           //optional

        public DeviceInstaller()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Installer overrides
		public override void Commit(IDictionary savedState)
		{
			// Refresh paints the notice right away, because the blocking setupapi calls below
			// would otherwise keep it from drawing.
			infoMessage message = new infoMessage("Driver installation... Please wait");
			message.Show();
			message.Refresh();

			// The notice is closed in the finally block below, whatever happens here.
			try
			{
            string driverPath = Context.Parameters["DriverPath"];
 
			// Parameters.Count only caps the loop, because it counts every parameter, DriverPath
			// included. The real stop is the missing DriverN key below.
			for (int i = 0; i < Context.Parameters.Count; i++)
			{
				string driverName = Context.Parameters["Driver" + (i + 1)];

				// Driver keys are numbered from 1 with no gaps; the first missing number ends the
				// list. With Driver1, Driver2 and Driver4, only the first two are installed.
				if (driverName == null) break;

				int requiredSize = 0;
                // Path.Combine throws if DriverPath was not passed (null), so the install step
                // needs both DriverPath and at least Driver1 to be set.
                string driverPathName = Path.Combine(driverPath, driverName);

                // No destination buffer is passed (null, size 0), so only success or failure is
                // used. The name the INF gets in the driver store is never read.
                bool ok = SetupCopyOEMInf(driverPathName, null, OemSourceMediaType.SPOST_PATH, OemCopyStyle.SP_COPY_NEWER, null, 0, ref requiredSize, null);

                if (!ok)
                {
                    MessageBox.Show(string.Format("Error installing {0} driver", driverPathName), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The first failure ends the loop, so later drivers are not tried, and the
                    // user sees one error box at most.
                    break;
                }
			}

			}
			finally
			{
				message.Close();
				message.Dispose();
			}

			// The base Commit still runs after a driver failure, so the setup is not rolled back
			// because of it.
			base.Commit(savedState);
		}
		#endregion
	}
}
