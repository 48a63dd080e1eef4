/*
 * Runs a modal dialog where the user picks a configuration file path for each of up to eight
 * devices, then either checks that the files exist (load) or confirms overwriting (save).
 * Construction sets the mode through SetDiagType, which seeds devselected from the chain's
 * DevCount and pathlist from the textboxes. The checkbox and textbox handlers then keep those two
 * arrays in step with the controls. OK runs LoadAllFiles or SaveAllFiles over the ticked devices
 * and closes with DialogResult.OK only when every check passes. No configuration file is read or
 * written here; the public arrays carry the choices out.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using xSpinFamily;
using LordaTia;
using GUI.Properties;
#endregion

namespace GUI
{
	public class SaveLoadAllDialog : Form
	{
		#region Enums

		/// <summary>
		/// The mode picks the window title, OK caption and icon, which file dialog Browse opens,
		/// and which check OK runs.
		/// </summary>
		public enum SaveLoadFormType
		{
			SAVE,
			LOAD
		}

		#endregion

		#region Member declaration

		/// <summary>
		/// Index i holds device i+1 throughout, for all eight slots.
		/// </summary>
		public string[] pathlist = new string[8];
		/// <summary>
		/// Entry i is true while device i+1's checkbox is ticked; SetDiagType and
		/// DeviceCheckedChanged write it, LoadAllFiles and SaveAllFiles read it.
		/// </summary>
		public bool[] devselected = new bool[8];

		#region Control declaration


		#endregion

		/// <summary>
		/// The chain is read only for DevCount, in SetDiagType.
		/// </summary>
		xSpinFamilyChain _chain;
		SaveLoadFormType _type;
		#endregion

		#region Constructors

		/// <summary>
		/// InitializeComponent must run first, because SetDiagType reads the textboxes and sets the
		/// checkboxes it creates.
		/// </summary>
		public SaveLoadAllDialog(SaveLoadFormType t, xSpinFamilyChain c)
		{
			InitializeComponent();
			_chain = c;
			SetDiagType(t);
		}

		/// <summary>
		/// It may be called again to switch mode; selection and paths are then re-seeded from
		/// DevCount and the current textbox text.
		/// </summary>
		public void SetDiagType(SaveLoadFormType t)
		{
			_type = t;

			Bitmap bmp;
			switch (_type)
			{
				case SaveLoadFormType.LOAD:
					Text = "Open configuration group";
					OkBtn.Text = "Open";
					// Magenta pixels become transparent before the bitmap is turned into the
					// window icon.
					bmp = (Bitmap)Resources.OpenFolder.Clone();
					bmp.MakeTransparent(Color.Magenta);
					Icon = System.Drawing.Icon.FromHandle(bmp.GetHicon());
					break;
				case SaveLoadFormType.SAVE:
					Text = "Save configuration group";
					OkBtn.Text = "Save";
					bmp = (Bitmap)Resources.Save.Clone();
					bmp.MakeTransparent(Color.Magenta);
					Icon = System.Drawing.Icon.FromHandle(bmp.GetHicon());
					break;
			}
			// Only the first DevCount devices start selected; with a count of 3, slots 0 to 2 are
			// true and 3 to 7 false.
			int count = _chain.DevCount;
			// A count of 0 or less leaves every slot unticked, and a count of 9 or more ticks all
			// eight.
			devselected[0] = count >= 1;
			devselected[1] = count >= 2;
			devselected[2] = count >= 3;
			devselected[3] = count >= 4;
			devselected[4] = count >= 5;
			devselected[5] = count >= 6;
			devselected[6] = count >= 7;
			devselected[7] = count >= 8;

			// This seeds the paths from the designer defaults, such as "Device1.dsc". TextChanged
			// fires only on later edits, so without this the list would stay null until the user
			// typed.
			pathlist[0] = Dev0CfgTxt.Text;
			pathlist[1] = Dev1CfgTxt.Text;
			pathlist[2] = Dev2CfgTxt.Text;
			pathlist[3] = Dev3CfgTxt.Text;
			pathlist[4] = Dev4CfgTxt.Text;
			pathlist[5] = Dev5CfgTxt.Text;
			pathlist[6] = Dev6CfgTxt.Text;
			pathlist[7] = Dev7CfgTxt.Text;

			// The panel also holds the checkbox, so a device beyond DevCount cannot be ticked back
			// on.
			Dev0Panel.Enabled = devselected[0];
			// Setting Checked to true raises DeviceCheckedChanged, which enables the row's textbox
			// and browse button. The designer leaves them all unchecked.
			Dev0ChkBox.Checked = devselected[0];
			// Each row is enabled before it is checked. When Checked does not change, no event
			// fires, and the row's controls keep their current state.
			Dev1Panel.Enabled = devselected[1];
			Dev1ChkBox.Checked = devselected[1];
			Dev2Panel.Enabled = devselected[2];
			Dev2ChkBox.Checked = devselected[2];
			Dev3Panel.Enabled = devselected[3];
			Dev3ChkBox.Checked = devselected[3];
			Dev4Panel.Enabled = devselected[4];
			Dev4ChkBox.Checked = devselected[4];
			Dev5Panel.Enabled = devselected[5];
			Dev5ChkBox.Checked = devselected[5];
			Dev6Panel.Enabled = devselected[6];
			Dev6ChkBox.Checked = devselected[6];
			Dev7Panel.Enabled = devselected[7];
			Dev7ChkBox.Checked = devselected[7];
			
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// CancelBtn is also the form's CancelButton, so Escape ends up here as well.
		/// </summary>
		private void CancelBtn_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// OkBtn is the AcceptButton, so Enter runs this too. On a failed check the dialog stays
		/// open so the user can correct the path; with no device ticked, both checks return true
		/// and it closes.
		/// </summary>
		private void OkBtn_Click(object sender, EventArgs e)
		{
			bool result = false;
			switch (_type)
			{
				case SaveLoadFormType.LOAD:
					result = LoadAllFiles();
					break;
				case SaveLoadFormType.SAVE:
					result = SaveAllFiles();
					break;
			}
			if (result)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		#endregion

		/// <summary>
		/// With devices 1 and 3 ticked and device 1's file read-only, device 1 fails and device 3
		/// is never checked.
		/// </summary>
		bool SaveAllFiles()
		{
			// Devices are checked in order from device 1. The first refusal stops the loop, so
			// later devices are not checked.
			for (int i = 0; i < devselected.Length; i++)
			{
				if (devselected[i])
				{
					// The device number is 1-based, to match the "Device n" labels.
					if (!SaveThisFile(pathlist[i], i+1))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// This only validates and asks the user; no file is written here. It returns true when the
		/// target is free or the user agreed to overwrite.
		/// </summary>
		bool SaveThisFile(string path, int dev)
		{
			string fpath;
			DialogResult d;
			// A target that does not exist returns true without any prompt.
			if (CheckFile(path, out fpath))
			{
				// The read-only check comes before the overwrite prompt, so the user is never
				// asked to overwrite a file that cannot be written.
				if ((File.GetAttributes(fpath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					MessageBox.Show(string.Format("The file {0} is read-only.", fpath),
						string.Format("Device {0}: Read-only configuration file", dev),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
					return false;
				}
				// saveFileDiag has OverwritePrompt off, so this is the only overwrite question the
				// user sees.
				d = MessageBox.Show(string.Format("The file {0} already exists.\nDo you want to overwrite it?", fpath),
					string.Format("Device {0}: Overwrite existing configuration file", dev),
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Warning
					);
				// Yes falls through to true.
				switch (d)
				{
					case DialogResult.Yes:
						break;
					case DialogResult.No:
					case DialogResult.Cancel:
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Ticked devices are checked in order from device 1. The first missing file stops the loop
		/// and returns false.
		/// </summary>
		bool LoadAllFiles()
		{
			for (int i = 0; i < devselected.Length; i++)
			{
				if (devselected[i])
				{
					if (!LoadThisFile(pathlist[i], i+1))
					{
						return false;
					}
				}
			}
			return true;
		}

		bool LoadThisFile(string path, int dev)
		{
			string fpath;
			if (!CheckFile(path, out fpath))
			{
				// The message shows the path after the default extension was added.
				MessageBox.Show(string.Format("The configuration file {0} does not exist.", fpath),
					string.Format("Device {0}: File does not exist", dev),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
					);
				return false;
			}
			return true;
		}

		/// <summary>
		/// newfpath is set even when false is returned, so callers can show the adjusted path. A
		/// relative path is resolved against the current directory. An empty path stays empty and
		/// never exists.
		/// </summary>
		bool CheckFile(string fpath, out string newfpath)
		{
			newfpath = fpath;
			// A path with no extension gets ".dsc". "Device1" becomes "Device1.dsc", while
			// "cfg.txt" is left unchanged.
			if (!Path.HasExtension(newfpath))
			{
				newfpath = Path.ChangeExtension(fpath, "dsc");
			}
			return File.Exists(newfpath);
		}

		/// <summary>
		/// The switch relies on the designer names; an unknown checkbox updates no slot but still
		/// toggles its row. cb.Parent is the row panel holding the checkbox, browse button and
		/// textbox.
		/// </summary>
		void DeviceCheckedChanged(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			bool b = cb.Checked;
			switch (cb.Name)
			{
				case "Dev0ChkBox":
					devselected[0] = b;
					break;
				case "Dev1ChkBox":
					devselected[1] = b;
					break;
				case "Dev2ChkBox":
					devselected[2] = b;
					break;
				case "Dev3ChkBox":
					devselected[3] = b;
					break;
				case "Dev4ChkBox":
					devselected[4] = b;
					break;
				case "Dev5ChkBox":
					devselected[5] = b;
					break;
				case "Dev6ChkBox":
					devselected[6] = b;
					break;
				case "Dev7ChkBox":
					devselected[7] = b;
					break;
			}
			// Only the checkbox's siblings are toggled, because disabling the parent panel would
			// also disable the checkbox and it could not be re-ticked.
			foreach (Control c in cb.Parent.Controls)
			{
				if (c != cb)
				{
					c.Enabled = b;
				}
			}
		}

		/// <summary>
		/// This fires on each keystroke and when BrowseButtonClick writes a chosen path. Text of
		/// only spaces passes the empty check and is stored as an empty path.
		/// </summary>
		private void TargetFileChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			// An emptied textbox leaves the previous path in pathlist. Surrounding spaces are
			// trimmed only when the list is updated; the box text keeps them.
			if (tb.Text == string.Empty) return;
			string str = tb.Text.Trim();
			switch (tb.Name)
			{
				case "Dev0CfgTxt":
					pathlist[0] = str;
					break;
				case "Dev1CfgTxt":
					pathlist[1] = str;
					break;
				case "Dev2CfgTxt":
					pathlist[2] = str;
					break;
				case "Dev3CfgTxt":
					pathlist[3] = str;
					break;
				case "Dev4CfgTxt":
					pathlist[4] = str;
					break;
				case "Dev5CfgTxt":
					pathlist[5] = str;
					break;
				case "Dev6CfgTxt":
					pathlist[6] = str;
					break;
				case "Dev7CfgTxt":
					pathlist[7] = str;
					break;
			}
		}

		/// <summary>
		/// The raw, untrimmed text is checked here, while TargetFileChanged stores the trimmed
		/// form.
		/// </summary>
		void TargetFileValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (tb.Text == string.Empty) return;
			try
			{
				// GetFullPath throws on a malformed path. Cancelling keeps focus in the box until
				// the text is valid or cleared.
				Path.GetFullPath(tb.Text);
			}
			catch (Exception)
			{
				e.Cancel = true;
				tb.SelectAll();
			}
		}

		/// <summary>
		/// The row index from the button name gives both the textbox to edit and the 1-based device
		/// number in the title.
		/// </summary>
		private void BrowseButtonClick(object sender, EventArgs e)
		{
			int idx = 0;
			Button b = (Button)sender;
			switch (b.Name)
			{
				case "Dev0BrowseBtn":
					idx = 0;
					break;
				case "Dev1BrowseBtn":
					idx = 1;
					break;
				case "Dev2BrowseBtn":
					idx = 2;
					break;
				case "Dev3BrowseBtn":
					idx = 3;
					break;
				case "Dev4BrowseBtn":
					idx = 4;
					break;
				case "Dev5BrowseBtn":
					idx = 5;
					break;
				case "Dev6BrowseBtn":
					idx = 6;
					break;
				case "Dev7BrowseBtn":
					idx = 7;
					break;
			}
			// The textbox is found by name inside the button's own panel. An unrecognised button
			// name leaves idx at 0.
			TextBox tb = (TextBox)b.Parent.Controls[string.Format("Dev{0}CfgTxt", idx)];

			string currentFile = tb.Text;
			string filename = Path.GetFileName(currentFile);
			// An empty box opens the dialog in the current directory. For a bare file name,
			// GetDirectoryName returns an empty string.
			string filedir = currentFile != string.Empty ? Path.GetDirectoryName(currentFile) : ".";
			switch (_type)
			{
				// CheckFileExists is off, so a name that does not exist can be chosen here;
				// LoadThisFile reports it when OK is pressed.
				case SaveLoadFormType.LOAD:
					openFileDiag.Title = string.Format("Device {0} configuration file selection", idx + 1);
					openFileDiag.FileName = filename;
					openFileDiag.InitialDirectory = filedir;
					if (openFileDiag.ShowDialog() == DialogResult.OK)
					{
						// RestoreDirectory is set, so the current directory read next is the one
						// from before the dialog opened, not the folder browsed to.
						string newPath = openFileDiag.FileName;
						// A file in the current directory is stored as a bare name, so it stays
						// relative to that directory.
						if (Path.GetDirectoryName(newPath) == Directory.GetCurrentDirectory())
						{
							newPath = Path.GetFileName(newPath);
						}
						// Assigning Text raises TargetFileChanged, which copies the new path into
						// pathlist.
						tb.Text = newPath;
					}
					break;
				// The save dialog's DefaultExt adds ".dsc" when the chosen name has none, and it
				// asks nothing about overwriting, leaving that to SaveThisFile at OK time.
				case SaveLoadFormType.SAVE:
					saveFileDiag.Title = string.Format("Device {0} configuration file selection", idx + 1);
					saveFileDiag.FileName = filename;
					saveFileDiag.InitialDirectory = filedir;
					if (saveFileDiag.ShowDialog() == DialogResult.OK)
					{
						string newPath = saveFileDiag.FileName;
						if (Path.GetDirectoryName(newPath) == Directory.GetCurrentDirectory())
						{
							newPath = Path.GetFileName(newPath);
						}
						tb.Text = newPath;
					}
					break;
			}
		}

		#region Default windows code

		#region Constructor / Dispose
		/// <summary>
		/// When disposing is true, the designer container is released before the base form disposes
		/// its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Each row n from 0 to 7 is a panel holding DevnChkBox, DevnBrowseBtn and DevnCfgTxt. The
		/// handlers depend on these exact names and on the three controls sharing one parent.
		/// </summary>
		private TextBox Dev0CfgTxt;
		private Button Dev0BrowseBtn;
		private CheckBox Dev0ChkBox;
		private Panel Dev0Panel;
		private Panel Dev1Panel;
		private CheckBox Dev1ChkBox;
		private Button Dev1BrowseBtn;
		private TextBox Dev1CfgTxt;
		private Panel Dev2Panel;
		private CheckBox Dev2ChkBox;
		private Button Dev2BrowseBtn;
		private TextBox Dev2CfgTxt;
		private Panel Dev3Panel;
		private CheckBox Dev3ChkBox;
		private Button Dev3BrowseBtn;
		private TextBox Dev3CfgTxt;
		private Panel Dev4Panel;
		private CheckBox Dev4ChkBox;
		private Button Dev4BrowseBtn;
		private TextBox Dev4CfgTxt;
		private Panel Dev5Panel;
		private CheckBox Dev5ChkBox;
		private Button Dev5BrowseBtn;
		private TextBox Dev5CfgTxt;
		private Panel Dev6Panel;
		private CheckBox Dev6ChkBox;
		private Button Dev6BrowseBtn;
		private TextBox Dev6CfgTxt;
		private Panel Dev7Panel;
		private CheckBox Dev7ChkBox;
		private Button Dev7BrowseBtn;
		private TextBox Dev7CfgTxt;
		private Button OkBtn;
		private Button CancelBtn;
		/// <summary>
		/// Both file dialogs filter on ".dsc" with an "All files" fallback and start in the current
		/// directory.
		/// </summary>
		private OpenFileDialog openFileDiag;
		private SaveFileDialog saveFileDiag;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Dev0CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev0BrowseBtn = new System.Windows.Forms.Button();
			this.Dev0ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev0Panel = new System.Windows.Forms.Panel();
			this.Dev1Panel = new System.Windows.Forms.Panel();
			this.Dev1ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev1BrowseBtn = new System.Windows.Forms.Button();
			this.Dev1CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev2Panel = new System.Windows.Forms.Panel();
			this.Dev2ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev2BrowseBtn = new System.Windows.Forms.Button();
			this.Dev2CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev3Panel = new System.Windows.Forms.Panel();
			this.Dev3ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev3BrowseBtn = new System.Windows.Forms.Button();
			this.Dev3CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev4Panel = new System.Windows.Forms.Panel();
			this.Dev4ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev4BrowseBtn = new System.Windows.Forms.Button();
			this.Dev4CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev5Panel = new System.Windows.Forms.Panel();
			this.Dev5ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev5BrowseBtn = new System.Windows.Forms.Button();
			this.Dev5CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev6Panel = new System.Windows.Forms.Panel();
			this.Dev6ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev6BrowseBtn = new System.Windows.Forms.Button();
			this.Dev6CfgTxt = new System.Windows.Forms.TextBox();
			this.Dev7Panel = new System.Windows.Forms.Panel();
			this.Dev7ChkBox = new System.Windows.Forms.CheckBox();
			this.Dev7BrowseBtn = new System.Windows.Forms.Button();
			this.Dev7CfgTxt = new System.Windows.Forms.TextBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.openFileDiag = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDiag = new System.Windows.Forms.SaveFileDialog();
			this.Dev0Panel.SuspendLayout();
			this.Dev1Panel.SuspendLayout();
			this.Dev2Panel.SuspendLayout();
			this.Dev3Panel.SuspendLayout();
			this.Dev4Panel.SuspendLayout();
			this.Dev5Panel.SuspendLayout();
			this.Dev6Panel.SuspendLayout();
			this.Dev7Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Dev0CfgTxt
			// 
			this.Dev0CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev0CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev0CfgTxt.Name = "Dev0CfgTxt";
			this.Dev0CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev0CfgTxt.TabIndex = 0;
			this.Dev0CfgTxt.Text = "Device1.dsc";
			this.Dev0CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev0CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev0BrowseBtn
			// 
			this.Dev0BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev0BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev0BrowseBtn.Name = "Dev0BrowseBtn";
			this.Dev0BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev0BrowseBtn.TabIndex = 2;
			this.Dev0BrowseBtn.Text = "...";
			this.Dev0BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev0BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev0ChkBox
			// 
			this.Dev0ChkBox.AutoSize = true;
			this.Dev0ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev0ChkBox.Name = "Dev0ChkBox";
			this.Dev0ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev0ChkBox.TabIndex = 1;
			this.Dev0ChkBox.Text = "Device &1";
			this.Dev0ChkBox.UseVisualStyleBackColor = true;
			this.Dev0ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev0Panel
			// 
			this.Dev0Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev0Panel.Controls.Add(this.Dev0ChkBox);
			this.Dev0Panel.Controls.Add(this.Dev0BrowseBtn);
			this.Dev0Panel.Controls.Add(this.Dev0CfgTxt);
			this.Dev0Panel.Enabled = false;
			this.Dev0Panel.Location = new System.Drawing.Point(12, 12);
			this.Dev0Panel.Name = "Dev0Panel";
			this.Dev0Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev0Panel.TabIndex = 0;
			// 
			// Dev1Panel
			// 
			this.Dev1Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev1Panel.Controls.Add(this.Dev1ChkBox);
			this.Dev1Panel.Controls.Add(this.Dev1BrowseBtn);
			this.Dev1Panel.Controls.Add(this.Dev1CfgTxt);
			this.Dev1Panel.Enabled = false;
			this.Dev1Panel.Location = new System.Drawing.Point(12, 43);
			this.Dev1Panel.Name = "Dev1Panel";
			this.Dev1Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev1Panel.TabIndex = 1;
			// 
			// Dev1ChkBox
			// 
			this.Dev1ChkBox.AutoSize = true;
			this.Dev1ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev1ChkBox.Name = "Dev1ChkBox";
			this.Dev1ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev1ChkBox.TabIndex = 1;
			this.Dev1ChkBox.Text = "Device &2";
			this.Dev1ChkBox.UseVisualStyleBackColor = true;
			this.Dev1ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev1BrowseBtn
			// 
			this.Dev1BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev1BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev1BrowseBtn.Name = "Dev1BrowseBtn";
			this.Dev1BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev1BrowseBtn.TabIndex = 2;
			this.Dev1BrowseBtn.Text = "...";
			this.Dev1BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev1BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev1CfgTxt
			// 
			this.Dev1CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev1CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev1CfgTxt.Name = "Dev1CfgTxt";
			this.Dev1CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev1CfgTxt.TabIndex = 0;
			this.Dev1CfgTxt.Text = "Device2.dsc";
			this.Dev1CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev1CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev2Panel
			// 
			this.Dev2Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev2Panel.Controls.Add(this.Dev2ChkBox);
			this.Dev2Panel.Controls.Add(this.Dev2BrowseBtn);
			this.Dev2Panel.Controls.Add(this.Dev2CfgTxt);
			this.Dev2Panel.Enabled = false;
			this.Dev2Panel.Location = new System.Drawing.Point(12, 74);
			this.Dev2Panel.Name = "Dev2Panel";
			this.Dev2Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev2Panel.TabIndex = 2;
			// 
			// Dev2ChkBox
			// 
			this.Dev2ChkBox.AutoSize = true;
			this.Dev2ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev2ChkBox.Name = "Dev2ChkBox";
			this.Dev2ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev2ChkBox.TabIndex = 1;
			this.Dev2ChkBox.Text = "Device &3";
			this.Dev2ChkBox.UseVisualStyleBackColor = true;
			this.Dev2ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev2BrowseBtn
			// 
			this.Dev2BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev2BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev2BrowseBtn.Name = "Dev2BrowseBtn";
			this.Dev2BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev2BrowseBtn.TabIndex = 2;
			this.Dev2BrowseBtn.Text = "...";
			this.Dev2BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev2BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev2CfgTxt
			// 
			this.Dev2CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev2CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev2CfgTxt.Name = "Dev2CfgTxt";
			this.Dev2CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev2CfgTxt.TabIndex = 0;
			this.Dev2CfgTxt.Text = "Device3.dsc";
			this.Dev2CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev2CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev3Panel
			// 
			this.Dev3Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev3Panel.Controls.Add(this.Dev3ChkBox);
			this.Dev3Panel.Controls.Add(this.Dev3BrowseBtn);
			this.Dev3Panel.Controls.Add(this.Dev3CfgTxt);
			this.Dev3Panel.Enabled = false;
			this.Dev3Panel.Location = new System.Drawing.Point(12, 105);
			this.Dev3Panel.Name = "Dev3Panel";
			this.Dev3Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev3Panel.TabIndex = 3;
			// 
			// Dev3ChkBox
			// 
			this.Dev3ChkBox.AutoSize = true;
			this.Dev3ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev3ChkBox.Name = "Dev3ChkBox";
			this.Dev3ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev3ChkBox.TabIndex = 1;
			this.Dev3ChkBox.Text = "Device &4";
			this.Dev3ChkBox.UseVisualStyleBackColor = true;
			this.Dev3ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev3BrowseBtn
			// 
			this.Dev3BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev3BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev3BrowseBtn.Name = "Dev3BrowseBtn";
			this.Dev3BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev3BrowseBtn.TabIndex = 2;
			this.Dev3BrowseBtn.Text = "...";
			this.Dev3BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev3BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev3CfgTxt
			// 
			this.Dev3CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev3CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev3CfgTxt.Name = "Dev3CfgTxt";
			this.Dev3CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev3CfgTxt.TabIndex = 0;
			this.Dev3CfgTxt.Text = "Device4.dsc";
			this.Dev3CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev3CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev4Panel
			// 
			this.Dev4Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev4Panel.Controls.Add(this.Dev4ChkBox);
			this.Dev4Panel.Controls.Add(this.Dev4BrowseBtn);
			this.Dev4Panel.Controls.Add(this.Dev4CfgTxt);
			this.Dev4Panel.Enabled = false;
			this.Dev4Panel.Location = new System.Drawing.Point(12, 136);
			this.Dev4Panel.Name = "Dev4Panel";
			this.Dev4Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev4Panel.TabIndex = 4;
			// 
			// Dev4ChkBox
			// 
			this.Dev4ChkBox.AutoSize = true;
			this.Dev4ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev4ChkBox.Name = "Dev4ChkBox";
			this.Dev4ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev4ChkBox.TabIndex = 1;
			this.Dev4ChkBox.Text = "Device &5";
			this.Dev4ChkBox.UseVisualStyleBackColor = true;
			this.Dev4ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev4BrowseBtn
			// 
			this.Dev4BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev4BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev4BrowseBtn.Name = "Dev4BrowseBtn";
			this.Dev4BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev4BrowseBtn.TabIndex = 2;
			this.Dev4BrowseBtn.Text = "...";
			this.Dev4BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev4BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev4CfgTxt
			// 
			this.Dev4CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev4CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev4CfgTxt.Name = "Dev4CfgTxt";
			this.Dev4CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev4CfgTxt.TabIndex = 0;
			this.Dev4CfgTxt.Text = "Device5.dsc";
			this.Dev4CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev4CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev5Panel
			// 
			this.Dev5Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev5Panel.Controls.Add(this.Dev5ChkBox);
			this.Dev5Panel.Controls.Add(this.Dev5BrowseBtn);
			this.Dev5Panel.Controls.Add(this.Dev5CfgTxt);
			this.Dev5Panel.Enabled = false;
			this.Dev5Panel.Location = new System.Drawing.Point(12, 167);
			this.Dev5Panel.Name = "Dev5Panel";
			this.Dev5Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev5Panel.TabIndex = 5;
			// 
			// Dev5ChkBox
			// 
			this.Dev5ChkBox.AutoSize = true;
			this.Dev5ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev5ChkBox.Name = "Dev5ChkBox";
			this.Dev5ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev5ChkBox.TabIndex = 1;
			this.Dev5ChkBox.Text = "Device &6";
			this.Dev5ChkBox.UseVisualStyleBackColor = true;
			this.Dev5ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev5BrowseBtn
			// 
			this.Dev5BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev5BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev5BrowseBtn.Name = "Dev5BrowseBtn";
			this.Dev5BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev5BrowseBtn.TabIndex = 2;
			this.Dev5BrowseBtn.Text = "...";
			this.Dev5BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev5BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev5CfgTxt
			// 
			this.Dev5CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev5CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev5CfgTxt.Name = "Dev5CfgTxt";
			this.Dev5CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev5CfgTxt.TabIndex = 0;
			this.Dev5CfgTxt.Text = "Device6.dsc";
			this.Dev5CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev5CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev6Panel
			// 
			this.Dev6Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev6Panel.Controls.Add(this.Dev6ChkBox);
			this.Dev6Panel.Controls.Add(this.Dev6BrowseBtn);
			this.Dev6Panel.Controls.Add(this.Dev6CfgTxt);
			this.Dev6Panel.Enabled = false;
			this.Dev6Panel.Location = new System.Drawing.Point(12, 198);
			this.Dev6Panel.Name = "Dev6Panel";
			this.Dev6Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev6Panel.TabIndex = 6;
			// 
			// Dev6ChkBox
			// 
			this.Dev6ChkBox.AutoSize = true;
			this.Dev6ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev6ChkBox.Name = "Dev6ChkBox";
			this.Dev6ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev6ChkBox.TabIndex = 1;
			this.Dev6ChkBox.Text = "Device &7";
			this.Dev6ChkBox.UseVisualStyleBackColor = true;
			this.Dev6ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev6BrowseBtn
			// 
			this.Dev6BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev6BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev6BrowseBtn.Name = "Dev6BrowseBtn";
			this.Dev6BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev6BrowseBtn.TabIndex = 2;
			this.Dev6BrowseBtn.Text = "...";
			this.Dev6BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev6BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev6CfgTxt
			// 
			this.Dev6CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev6CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev6CfgTxt.Name = "Dev6CfgTxt";
			this.Dev6CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev6CfgTxt.TabIndex = 0;
			this.Dev6CfgTxt.Text = "Device7.dsc";
			this.Dev6CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev6CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// Dev7Panel
			// 
			this.Dev7Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev7Panel.Controls.Add(this.Dev7ChkBox);
			this.Dev7Panel.Controls.Add(this.Dev7BrowseBtn);
			this.Dev7Panel.Controls.Add(this.Dev7CfgTxt);
			this.Dev7Panel.Enabled = false;
			this.Dev7Panel.Location = new System.Drawing.Point(12, 229);
			this.Dev7Panel.Name = "Dev7Panel";
			this.Dev7Panel.Size = new System.Drawing.Size(332, 25);
			this.Dev7Panel.TabIndex = 7;
			// 
			// Dev7ChkBox
			// 
			this.Dev7ChkBox.AutoSize = true;
			this.Dev7ChkBox.Location = new System.Drawing.Point(3, 3);
			this.Dev7ChkBox.Name = "Dev7ChkBox";
			this.Dev7ChkBox.Size = new System.Drawing.Size(69, 17);
			this.Dev7ChkBox.TabIndex = 1;
			this.Dev7ChkBox.Text = "Device &8";
			this.Dev7ChkBox.UseVisualStyleBackColor = true;
			this.Dev7ChkBox.CheckedChanged += new System.EventHandler(this.DeviceCheckedChanged);
			// 
			// Dev7BrowseBtn
			// 
			this.Dev7BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Dev7BrowseBtn.Location = new System.Drawing.Point(304, -1);
			this.Dev7BrowseBtn.Name = "Dev7BrowseBtn";
			this.Dev7BrowseBtn.Size = new System.Drawing.Size(25, 23);
			this.Dev7BrowseBtn.TabIndex = 2;
			this.Dev7BrowseBtn.Text = "...";
			this.Dev7BrowseBtn.UseVisualStyleBackColor = true;
			this.Dev7BrowseBtn.Click += new System.EventHandler(this.BrowseButtonClick);
			// 
			// Dev7CfgTxt
			// 
			this.Dev7CfgTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Dev7CfgTxt.Location = new System.Drawing.Point(78, 1);
			this.Dev7CfgTxt.Name = "Dev7CfgTxt";
			this.Dev7CfgTxt.Size = new System.Drawing.Size(220, 20);
			this.Dev7CfgTxt.TabIndex = 0;
			this.Dev7CfgTxt.Text = "Device8.dsc";
			this.Dev7CfgTxt.TextChanged += new System.EventHandler(this.TargetFileChanged);
			this.Dev7CfgTxt.Validating += new System.ComponentModel.CancelEventHandler(this.TargetFileValidating);
			// 
			// OkBtn
			// 
			this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkBtn.Location = new System.Drawing.Point(269, 260);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 23);
			this.OkBtn.TabIndex = 8;
			this.OkBtn.UseVisualStyleBackColor = true;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(188, 260);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 8;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// openFileDiag
			// 
			this.openFileDiag.CheckFileExists = false;
			this.openFileDiag.CheckPathExists = false;
			this.openFileDiag.DefaultExt = "dsc";
			this.openFileDiag.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
			this.openFileDiag.InitialDirectory = ".";
			this.openFileDiag.RestoreDirectory = true;
			// 
			// saveFileDiag
			// 
			this.saveFileDiag.CheckPathExists = false;
			this.saveFileDiag.DefaultExt = "dsc";
			this.saveFileDiag.Filter = "dSpin configuration files (*.dsc)|*.dsc|All files|*.*";
			this.saveFileDiag.InitialDirectory = ".";
			this.saveFileDiag.OverwritePrompt = false;
			this.saveFileDiag.RestoreDirectory = true;
			// 
			// SaveLoadAllDialog
			// 
			this.AcceptButton = this.OkBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(356, 295);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.Dev7Panel);
			this.Controls.Add(this.Dev6Panel);
			this.Controls.Add(this.Dev5Panel);
			this.Controls.Add(this.Dev4Panel);
			this.Controls.Add(this.Dev3Panel);
			this.Controls.Add(this.Dev2Panel);
			this.Controls.Add(this.Dev1Panel);
			this.Controls.Add(this.Dev0Panel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveLoadAllDialog";
			this.ShowInTaskbar = false;
			this.Dev0Panel.ResumeLayout(false);
			this.Dev0Panel.PerformLayout();
			this.Dev1Panel.ResumeLayout(false);
			this.Dev1Panel.PerformLayout();
			this.Dev2Panel.ResumeLayout(false);
			this.Dev2Panel.PerformLayout();
			this.Dev3Panel.ResumeLayout(false);
			this.Dev3Panel.PerformLayout();
			this.Dev4Panel.ResumeLayout(false);
			this.Dev4Panel.PerformLayout();
			this.Dev5Panel.ResumeLayout(false);
			this.Dev5Panel.PerformLayout();
			this.Dev6Panel.ResumeLayout(false);
			this.Dev6Panel.PerformLayout();
			this.Dev7Panel.ResumeLayout(false);
			this.Dev7Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
