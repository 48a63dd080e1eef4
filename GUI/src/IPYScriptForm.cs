/*
 * Hosts a script editor that loads and saves Python text files, builds an IronPython engine on a
 * BackgroundWorker when the form loads, and runs the edited script on a separate thread. Once the
 * engine exists, IronPythonEngineDone subscribes to the chain's board and communication events,
 * and those events switch the Start controls on and off. A run goes from callExecuteStart through
 * PrepareForExecution, which halts chain polling and locks editing, into CallEvaluator on the new
 * thread; that thread's finally block calls RestoreAfterExecution, which restarts polling. Stop,
 * form closing and chain send or receive failures all end a run through StopPyThread, and the
 * _commuError flag decides whether the aborted evaluator sends halt packets to the devices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using xSpinFamily;
using GUI;


namespace GUI
{
    /// <summary>
    /// Editor window bound to one device chain passed to the constructor; the log box is handed to
    /// the scripting engine, and the status box receives each run's final message.
    /// </summary>
    public class IPYScriptForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        // our fields
        private string _chosenFile;
        /// <summary>
        /// True while the editor holds a script never opened from or saved to disk; Save then asks
        /// for a name and Reload does nothing.
        /// </summary>
        private bool _filenew;
        /// <summary>
        /// Chain used to pause and resume polling, to raise connection and failure events, and to
        /// send halt packets; load completion and form closing skip their chain work when it is
        /// null.
        /// </summary>
        private xSpinFamilyChain _chain;
        /// <summary>
        /// Set by the chain failure handler, cleared by a board connection, and read by the
        /// evaluator thread inside its abort handler.
        /// </summary>
        private bool _commuError;
        // IronPython
        private GUI.ScriptingEnvironment.Engine _PyEngine;
        /// <summary>
        /// Evaluator thread of the current or last run; null before the first run and after a
        /// failed start, and replaced by each new run.
        /// </summary>
        private Thread _IPYthread;

        /// <summary>
        /// Designer disposal pattern: the components container is released only on explicit
        /// disposal, then the base form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        
        /// <summary>
        /// Builds the menu and toolbar at the top and, below them, a one-column table whose first
        /// row holds a horizontal split (log above, script editor below) and whose second row, 64
        /// pixels high, holds the status box; the toolbar Start and Stop buttons begin disabled,
        /// and each menu item shares its Click handler with the matching toolbar button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPYScriptForm));
            this.scriptTxtBox = new System.Windows.Forms.TextBox();
            this.exitStatusTxtBox = new System.Windows.Forms.TextBox();
            this.logTxtBox = new System.Windows.Forms.TextBox();
            this.scriptToolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.startToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.stopToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.scriptTxtSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveasFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startScriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopScriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.clearoutScriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScriptFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openScriptFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.scriptToolStrip.SuspendLayout();
            this.mainLayoutPanel.SuspendLayout();
            this.scriptTxtSplitContainer.Panel1.SuspendLayout();
            this.scriptTxtSplitContainer.Panel2.SuspendLayout();
            this.scriptTxtSplitContainer.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // scriptTxtBox
            // 
            this.scriptTxtBox.AcceptsReturn = true;
            this.scriptTxtBox.AcceptsTab = true;
            this.scriptTxtBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scriptTxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptTxtBox.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scriptTxtBox.Location = new System.Drawing.Point(0, 0);
            this.scriptTxtBox.Multiline = true;
            this.scriptTxtBox.Name = "scriptTxtBox";
            this.scriptTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.scriptTxtBox.Size = new System.Drawing.Size(636, 192);
            this.scriptTxtBox.TabIndex = 10;
            this.scriptTxtBox.WordWrap = false;
            // 
            // exitStatusTxtBox
            // 
            this.exitStatusTxtBox.AcceptsReturn = true;
            this.exitStatusTxtBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.exitStatusTxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exitStatusTxtBox.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitStatusTxtBox.Location = new System.Drawing.Point(3, 306);
            this.exitStatusTxtBox.Multiline = true;
            this.exitStatusTxtBox.Name = "exitStatusTxtBox";
            this.exitStatusTxtBox.ReadOnly = true;
            this.exitStatusTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.exitStatusTxtBox.Size = new System.Drawing.Size(636, 58);
            this.exitStatusTxtBox.TabIndex = 12;
            // 
            // logTxtBox
            // 
            this.logTxtBox.AcceptsReturn = true;
            this.logTxtBox.AcceptsTab = true;
            this.logTxtBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logTxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTxtBox.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logTxtBox.Location = new System.Drawing.Point(0, 0);
            this.logTxtBox.Multiline = true;
            this.logTxtBox.Name = "logTxtBox";
            this.logTxtBox.ReadOnly = true;
            this.logTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTxtBox.Size = new System.Drawing.Size(636, 101);
            this.logTxtBox.TabIndex = 11;
            // 
            // scriptToolStrip
            // 
            this.scriptToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.scriptToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator,
            this.startToolStripBtn,
            this.stopToolStripBtn});
            this.scriptToolStrip.Location = new System.Drawing.Point(0, 24);
            this.scriptToolStrip.Name = "scriptToolStrip";
            this.scriptToolStrip.Padding = new System.Windows.Forms.Padding(6, 0, 2, 0);
            this.scriptToolStrip.Size = new System.Drawing.Size(642, 25);
            this.scriptToolStrip.TabIndex = 20;
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.ToolTipText = "Open a script file";
            this.openToolStripButton.Click += new System.EventHandler(this.callFileOpen);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.ToolTipText = "Save the script file";
            this.saveToolStripButton.Click += new System.EventHandler(this.callFileSave);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // startToolStripBtn
            // 
            this.startToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startToolStripBtn.Enabled = false;
            this.startToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("startToolStripBtn.Image")));
            this.startToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.startToolStripBtn.Name = "startToolStripBtn";
            this.startToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.startToolStripBtn.Text = "toolStripStart";
            this.startToolStripBtn.ToolTipText = "Start the script";
            this.startToolStripBtn.Click += new System.EventHandler(this.callExecuteStart);
            // 
            // stopToolStripBtn
            // 
            this.stopToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopToolStripBtn.Enabled = false;
            this.stopToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("stopToolStripBtn.Image")));
            this.stopToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopToolStripBtn.Name = "stopToolStripBtn";
            this.stopToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.stopToolStripBtn.Text = "toolStripStop";
            this.stopToolStripBtn.ToolTipText = "Stop the script";
            this.stopToolStripBtn.Click += new System.EventHandler(this.callExecuteStop);
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.ColumnCount = 1;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mainLayoutPanel.Controls.Add(this.exitStatusTxtBox, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.scriptTxtSplitContainer, 0, 0);
            this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPanel.Location = new System.Drawing.Point(0, 49);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 2;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(642, 367);
            this.mainLayoutPanel.TabIndex = 26;
            // 
            // scriptTxtSplitContainer
            // 
            this.scriptTxtSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptTxtSplitContainer.Location = new System.Drawing.Point(3, 3);
            this.scriptTxtSplitContainer.Name = "scriptTxtSplitContainer";
            this.scriptTxtSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scriptTxtSplitContainer.Panel1
            // 
            this.scriptTxtSplitContainer.Panel1.Controls.Add(this.logTxtBox);
            // 
            // scriptTxtSplitContainer.Panel2
            // 
            this.scriptTxtSplitContainer.Panel2.Controls.Add(this.scriptTxtBox);
            this.scriptTxtSplitContainer.Size = new System.Drawing.Size(636, 297);
            this.scriptTxtSplitContainer.SplitterDistance = 101;
            this.scriptTxtSplitContainer.TabIndex = 27;
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.scriptMenuItem,
            this.helpMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(642, 24);
            this.mainMenuStrip.TabIndex = 27;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFileMenuItem,
            this.openFileMenuItem,
            this.reloadFileMenuItem,
            this.toolStripSeparator5,
            this.saveFileMenuItem,
            this.saveasFileMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileMenuItem.Text = "&File";
            // 
            // newFileMenuItem
            // 
            this.newFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newFileMenuItem.Image")));
            this.newFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newFileMenuItem.Name = "newFileMenuItem";
            this.newFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newFileMenuItem.Size = new System.Drawing.Size(152, 22);
            this.newFileMenuItem.Text = "&New";
            this.newFileMenuItem.ToolTipText = "Crate a new script file";
            this.newFileMenuItem.Click += new System.EventHandler(this.callFileNew);
            // 
            // openFileMenuItem
            // 
            this.openFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFileMenuItem.Image")));
            this.openFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openFileMenuItem.Name = "openFileMenuItem";
            this.openFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openFileMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openFileMenuItem.Text = "&Open";
            this.openFileMenuItem.ToolTipText = "Open a script file";
            this.openFileMenuItem.Click += new System.EventHandler(this.callFileOpen);
            // 
            // reloadFileMenuItem
            // 
            this.reloadFileMenuItem.Name = "reloadFileMenuItem";
            this.reloadFileMenuItem.Size = new System.Drawing.Size(152, 22);
            this.reloadFileMenuItem.Text = "&Reload";
            this.reloadFileMenuItem.Click += new System.EventHandler(this.callFileReOpen);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // saveFileMenuItem
            // 
            this.saveFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveFileMenuItem.Image")));
            this.saveFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveFileMenuItem.Name = "saveFileMenuItem";
            this.saveFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveFileMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveFileMenuItem.Text = "&Save";
            this.saveFileMenuItem.ToolTipText = "Save script file";
            this.saveFileMenuItem.Click += new System.EventHandler(this.callFileSave);
            // 
            // saveasFileMenuItem
            // 
            this.saveasFileMenuItem.Name = "saveasFileMenuItem";
            this.saveasFileMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveasFileMenuItem.Text = "Save &as";
            this.saveasFileMenuItem.ToolTipText = "SAve script file with a different name";
            this.saveasFileMenuItem.Click += new System.EventHandler(this.callFileSaveAs);
            // 
            // scriptMenuItem
            // 
            this.scriptMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startScriptMenuItem,
            this.stopScriptMenuItem,
            this.toolStripSeparator4,
            this.clearoutScriptMenuItem});
            this.scriptMenuItem.Name = "scriptMenuItem";
            this.scriptMenuItem.Size = new System.Drawing.Size(46, 20);
            this.scriptMenuItem.Text = "Script";
            // 
            // startScriptMenuItem
            // 
            this.startScriptMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("startScriptMenuItem.Image")));
            this.startScriptMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.startScriptMenuItem.Name = "startScriptMenuItem";
            this.startScriptMenuItem.Size = new System.Drawing.Size(166, 22);
            this.startScriptMenuItem.Text = "Run script";
            this.startScriptMenuItem.Click += new System.EventHandler(this.callExecuteStart);
            // 
            // stopScriptMenuItem
            // 
            this.stopScriptMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("stopScriptMenuItem.Image")));
            this.stopScriptMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopScriptMenuItem.Name = "stopScriptMenuItem";
            this.stopScriptMenuItem.Size = new System.Drawing.Size(166, 22);
            this.stopScriptMenuItem.Text = "Stop script";
            this.stopScriptMenuItem.Click += new System.EventHandler(this.callExecuteStop);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(163, 6);
            // 
            // clearoutScriptMenuItem
            // 
            this.clearoutScriptMenuItem.Name = "clearoutScriptMenuItem";
            this.clearoutScriptMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearoutScriptMenuItem.Text = "Clear output box";
            this.clearoutScriptMenuItem.ToolTipText = "Clear output text box";
            this.clearoutScriptMenuItem.Click += new System.EventHandler(this.callEditClearTextBoxes);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpHelpMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(24, 20);
            this.helpMenuItem.Text = "&?";
            // 
            // helpHelpMenuItem
            // 
            this.helpHelpMenuItem.Name = "helpHelpMenuItem";
            this.helpHelpMenuItem.Size = new System.Drawing.Size(106, 22);
            this.helpHelpMenuItem.Text = "Help";
            this.helpHelpMenuItem.Click += new System.EventHandler(this.helpHelpMenuItem_Click);
            // 
            // saveScriptFileDialog
            // 
            this.saveScriptFileDialog.Filter = "Python script files (*.py)|*.py|All files|*.*";
            this.saveScriptFileDialog.Title = "Save script file";
            // 
            // openScriptFileDialog
            // 
            this.openScriptFileDialog.Filter = "Python script files (*.py)|*.py|All files|*.*";
            this.openScriptFileDialog.Title = "Open script file";
            // 
            // IPYScriptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 416);
            this.Controls.Add(this.mainLayoutPanel);
            this.Controls.Add(this.scriptToolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(650, 300);
            this.Name = "IPYScriptForm";
            this.Text = "Script Tool";
            this.Load += new System.EventHandler(this.IPYScriptForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IPYScriptForm_FormClosing);
            this.scriptToolStrip.ResumeLayout(false);
            this.scriptToolStrip.PerformLayout();
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            this.scriptTxtSplitContainer.Panel1.ResumeLayout(false);
            this.scriptTxtSplitContainer.Panel1.PerformLayout();
            this.scriptTxtSplitContainer.Panel2.ResumeLayout(false);
            this.scriptTxtSplitContainer.Panel2.PerformLayout();
            this.scriptTxtSplitContainer.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Designer controls; scriptTxtBox holds the source that CallEvaluator evaluates.
        /// </summary>
        private TextBox scriptTxtBox;
        private TextBox exitStatusTxtBox;
        private TextBox logTxtBox;
        private ToolStrip scriptToolStrip;
        private ToolStripButton openToolStripButton;
        private ToolStripButton saveToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton startToolStripBtn;
        private ToolStripButton stopToolStripBtn;
        private TableLayoutPanel mainLayoutPanel;
        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem newFileMenuItem;
        private ToolStripMenuItem openFileMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem saveFileMenuItem;
        private ToolStripMenuItem saveasFileMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem helpHelpMenuItem;
        private ToolStripMenuItem reloadFileMenuItem;
        private ToolStripMenuItem scriptMenuItem;
        private ToolStripMenuItem startScriptMenuItem;
        private ToolStripMenuItem stopScriptMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem clearoutScriptMenuItem;
        private SplitContainer scriptTxtSplitContainer;
        private SaveFileDialog saveScriptFileDialog;
        private OpenFileDialog openScriptFileDialog;

        //---constructor

        public IPYScriptForm(xSpinFamilyChain c)
        {
            // Must come first, because NewScriptFile writes to the text boxes and the Reload menu
            // item created here.
            InitializeComponent();
            // our construction code
            NewScriptFile();
            // Both dialogs open in the application's startup folder.
            openScriptFileDialog.InitialDirectory = Application.StartupPath;
            saveScriptFileDialog.InitialDirectory = Application.StartupPath;
            _chain = c;
        }

        #region forms events

        /// <summary>
        /// The engine is built off the UI thread; the AppStarting cursor stays until
        /// IronPythonEngineDone resets it.
        /// </summary>
        private void IPYScriptForm_Load(object sender, EventArgs e)
        {
            // Start BackgroundWorker.
            BackgroundWorker bw = new BackgroundWorker();
            // Specify whether the worker raises Progress events.
            bw.WorkerReportsProgress = false;
            // Specify whether the worker supports Cancel.
            bw.WorkerSupportsCancellation = false;
            // Attach event handlers to the BackgroundWorker object.
            bw.DoWork += new DoWorkEventHandler(BuildIronPythonEngine);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(IronPythonEngineDone);
            // Start the asynchronous operation.
            bw.RunWorkerAsync();
            // Change mouse cursor.
            this.Cursor = Cursors.AppStarting;
        }

        // This event handler is called when the background thread finishes.
        private void IronPythonEngineDone(object sender, RunWorkerCompletedEventArgs e)
        {
            this.UIThread(() =>
            {
                // wrap your code in a `try..catch` block to handle `ObjectDisposedException` 
                try
                {
                    // The cursor is reset before the error check, so a failed build also restores
                    // it.
                    this.Cursor = Cursors.Default;
                    // On an engine build error the error is shown in the log; the start controls
                    // stay disabled because chain events are never linked.
                    if (e.Error != null)
                    {
                        // e.Error carries any exception thrown inside BuildIronPythonEngine, such
                        // as one from the Engine constructor.
                        logTxtBox.AppendText(e.Error.Message);
                        return;
                    }
                    logTxtBox.AppendText("Done!");
                    // Chain events are linked only once the engine exists, so connection
                    // events cannot enable Start before there is an engine to run the script.
                    if (_chain != null)
                    {
                        LinkChainEvents();
                        // BoardInitOK may have fired before the handlers were linked, so Start is
                        // set from the chain's current state rather than waiting for the next
                        // event.
                        EnableControls(_chain.Initializated);
                    }
                }
                catch (ObjectDisposedException)
                {
                }
            });
        }

        /// <summary>
        /// Runs on the worker thread; the engine gets the log box and the chain, and _PyEngine set
        /// here is read later by CallEvaluator on the evaluator thread.
        /// </summary>
        private void BuildIronPythonEngine(object sender, DoWorkEventArgs e)
        {
            // UI code here works ok
            this.UIThread(() => { logTxtBox.Text = "Scripting environment initialization..."; });
            
            // do long-running work here that shouldn't block UI thread
            _PyEngine = new ScriptingEnvironment.Engine(logTxtBox, _chain);
            
            // Get BackgroundWorker object from "sender" and
            // free the system resources allocated to this thread
            BackgroundWorker worker = (BackgroundWorker)sender;
            worker.Dispose();
        }

        /// <summary>
        /// Chain handlers are removed first so chain events cannot reach the closing form; then a
        /// running script is aborted, which also sends the halt.
        /// </summary>
        private void IPYScriptForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_chain != null)
            {
                // These handlers are linked only in IronPythonEngineDone; closing before that
                // finishes runs -= on handlers never added, which is a no-op for events.
                UnLinkChainEvents();
            }
            // if evaluator is running we have to stop it
            if ((_IPYthread != null) && (_IPYthread.IsAlive))
            {
                // The form does not join the evaluator thread, so closing continues while the
                // aborted thread runs its halt sequence.
                StopPyThread();
            }
        }

        // SPIChain events link

        private void LinkChainEvents()
        {
            // Reset and disconnection share one handler, and send and receive failures share
            // another; each call adds one more subscription, so it is meant to run once per
            // UnLinkChainEvents.
            _chain.Board.BoardInitOK += new EventHandler(Board_Connection);
            _chain.Board.BoardReset += new EventHandler(Board_Disconnection);
            _chain.Board.BoardDisconnection += new EventHandler(Board_Disconnection);
            _chain.SendFail += new EventHandler(Chain_CommunicationError);
            _chain.ReceiveFail += new EventHandler(Chain_CommunicationError);
        }

        /// <summary>
        /// Removal uses method groups equal to the delegates added in LinkChainEvents, so each -=
        /// drops one matching subscription.
        /// </summary>
        private void UnLinkChainEvents()
        {
            _chain.Board.BoardInitOK -= Board_Connection;
            _chain.Board.BoardReset -= Board_Disconnection;
            _chain.Board.BoardDisconnection -= Board_Disconnection;
            _chain.SendFail -= Chain_CommunicationError;
            _chain.ReceiveFail -= Chain_CommunicationError;
        }

        private void Board_Connection(object sender, EventArgs e)
        {
            // A fresh board connection clears any earlier link error so a later abort sends the
            // halt again.
            _commuError = false;
            // Start is enabled as soon as a board reports a successful initialization.
            EnableControls(true);
        }

        private void Board_Disconnection(object sender, EventArgs e)
        {
            // Reset and disconnection both switch Start and Stop off.
            EnableControls(false);
        }

        /// <summary>
        /// Raised by the chain on a send or receive failure; the flag must be set before the abort
        /// so CallEvaluator skips sending halt commands over a failed link.
        /// </summary>
        private void Chain_CommunicationError(object sender, EventArgs e)
        {
            _commuError = true;
            StopPyThread();
        }

        // events for editing and findig text files

        private void callEditClearTextBoxes(object Sender, EventArgs e)
        {
            // Only the output boxes are cleared; the script text stays.
            logTxtBox.Clear();
            exitStatusTxtBox.Clear();
        }

        // others

        private void EnableControls( bool en )
        {
            // Stop is always switched off here, because only PrepareForExecution enables it, for
            // the length of a run; for example EnableControls(true) turns Start on and Stop off.
            startToolStripBtn.Enabled = en;
            stopToolStripBtn.Enabled = false;

            startScriptMenuItem.Enabled = en;
            stopScriptMenuItem.Enabled = false;
        }

        /// <summary>
        /// For a chosen file "scripts\run.py" the title becomes "Script Tool (run.py)"; after
        /// NewScriptFile it reads "Script Tool (Untitled.py)".
        /// </summary>
        private void UpdateFormTitle()
        {
            // The non-short-circuit & evaluates both sides, which is harmless here because
            // comparing null to "" does not throw.
            if ((_chosenFile != null) & (_chosenFile != ""))
                this.Text = string.Format("Script Tool ({0})", Path.GetFileName(_chosenFile));
            else
                this.Text = "Script Tool";
        }
        #endregion

        #region Events procedures for menus and toolbar items

        // Ipython implementation -----------------------------------------  

        // execute start script
        private void callExecuteStart(object Sender, EventArgs e)
        {
            // prepare to evaluate code
            PrepareForExecution();
            // is thread already working ?
            if ((_IPYthread != null) && (_IPYthread.IsAlive))
            {
                // ignore start event and return
                return;
            }
            // start evaluation in separete thread
            _IPYthread = new Thread(new ThreadStart(CallEvaluator));
            // A foreground thread keeps the process alive until the script ends; form closing
            // aborts it for that reason.
            _IPYthread.IsBackground = false;
            // set lowest priority for this thread
            _IPYthread.Priority = ThreadPriority.Lowest;
            // start it
            try
            {
                // From here on, CallEvaluator's finally block is responsible for calling
                // RestoreAfterExecution and restarting polling.
                _IPYthread.Start();
            }
            catch (OutOfMemoryException)
            {
                // The failure is reported in the status box rather than in a message box.
                exitStatusTxtBox.Text = "Scrip thread cannot be started cause System OutOfMemory error.";
                // Cleared so that later liveness checks see no run in progress.
                _IPYthread = null;
                // The thread never ran, so CallEvaluator's finally will not restore the controls
                // or restart polling; it is done here instead.
                RestoreAfterExecution();
            }
        }

        // execute stop script
        private void callExecuteStop(object Sender, EventArgs e)
        {
            // ask confirmation
            if (MessageBox.Show("The script execution stop will discard current script executing state.\n\r Stop it anyway ?",
                    "Script execution", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                // user select not
                return;
            }
            // stop it
            StopPyThread();
        }

        // stop underlying script execution
        private void StopPyThread()
        {
            // check of evaluator is alive
            if (_IPYthread == null || !_IPYthread.IsAlive || _IPYthread.ThreadState == (System.Threading.ThreadState.Stopped | System.Threading.ThreadState.Aborted))
            {
                // With no thread or a finished one, Stop, form closing and chain failures do
                // nothing; otherwise Abort raises ThreadAbortException inside CallEvaluator.
                return;
            }
            // abort the evaluator thread
            _IPYthread.Abort();
        }

        // helper function
        private void PrepareForExecution()
        {
            // manualy stop communication thread
            _chain.StopPolling();
            // wait for effective communication thread stop
            while (_chain.CommunicationThreadEnabled)
            {
                // Sleep(0) only yields the rest of the time slice and has no timeout; if the flag
                // never clears, the UI thread hangs here.
                Thread.Sleep(0);
            }
            // clear the text boxes
            logTxtBox.Clear();
            // Clearing here means the log shows only the output of this run.
            exitStatusTxtBox.Clear();
            // correct the buttons
            saveasFileMenuItem.Enabled = false;
            // File commands are off during a run, so the script and its file cannot change under
            // the evaluator.
            saveFileMenuItem.Enabled = false;
            openFileMenuItem.Enabled = false;
            saveToolStripButton.Enabled = false;
            openToolStripButton.Enabled = false;

            // Start is disabled but shown as checked, which marks it as the active run.
            startToolStripBtn.Enabled = false;
            startScriptMenuItem.Enabled = false;
            startToolStripBtn.Checked = true;
            startScriptMenuItem.Checked = true;

            // Stop is enabled only between PrepareForExecution and RestoreAfterExecution.
            stopToolStripBtn.Enabled = true;
            stopScriptMenuItem.Enabled = true;
            // The editor is locked for the whole run.
            scriptTxtBox.Enabled = false;
            // refresh screen
            this.Refresh();
        }

        //helper function
        private void RestoreAfterExecution()
        {
            // correct the buttons
            saveasFileMenuItem.Enabled = true;
            // Reverses the file-command lockout that PrepareForExecution set.
            saveFileMenuItem.Enabled = true;
            openFileMenuItem.Enabled = true;
            saveToolStripButton.Enabled = true;
            openToolStripButton.Enabled = true;
            // Start is re-derived from the chain's state, so a board lost during the run leaves
            // Start off; Stop goes off as well.
            EnableControls(_chain.Initializated);
            // Clears the active-run check mark that PrepareForExecution set.
            startToolStripBtn.Checked = false;
            startScriptMenuItem.Checked = false;
            // enable script text box
            scriptTxtBox.Enabled = true;
            // re-start chain polling
            _chain.StartPolling();
            //refresh screen
            this.Refresh();
        }

        // evaluator thread entry point
        private void CallEvaluator()
        {
            // Ends up holding Evaluate's result or one of the abort messages, and the finally
            // block shows whatever it holds.
            string returnMessage = "";
            // evaluate the current code
            try
            {
                // The inner try handles the abort, and the outer finally runs on every exit path
                // so the form and polling are restored.
                try
                {
                    // put script into the ScriptingEnvironment
                    _PyEngine.Code = scriptTxtBox.Text;
                    // evaluate script
                    returnMessage = _PyEngine.Evaluate();
                }
                // something goes wrong
                catch (ThreadAbortException)
                {
                    // ResetAbort cancels the pending rethrow of ThreadAbortException, so the halt
                    // sequence below and the finally block run to completion and the thread ends
                    // normally instead of re-raising the abort.
                    Thread.ResetAbort();
                    // abort chain action only if no communication error
                    if (!_commuError)
                    {
                        // Reads pending replies before the halt frame is built, so stale answers
                        // are not paired with the stop commands.
                        _chain.Receive();

                        // Each device drops its queued packets, gets three NOP packets and then a
                        // Stop request; the whole chain is then sent as one frame by the Send
                        // below.
                        for (int dev = 0; dev < _chain.DevCount; dev++)
                        {
                            // Each device in index order, from 0 to DevCount - 1, goes through the
                            // same drop, padding and stop steps before the single Send.
                            xSpinFamilyDevice device = _chain[dev];
                            device.TrashAllPacks();
                            device.NOP();
                            device.NOP();
                            device.NOP();
                            _chain[dev].Stop(true, true);
                        }

                        // Stop packets are only queued per device up to here; this Send puts them
                        // on the link and the Receive after it collects the replies.
                        _chain.Send();
                        _chain.Receive();

                        // Only this path reaches the devices; a communication-error abort sends
                        // nothing.
                        returnMessage = "Script execution aborted by user.";
                    }
                    else
                    {
                        returnMessage = "Script execution aborted by a communication error.";
                    }
                }
            }
            finally
            {
                // finish script execution
                try
                {
                    // The status text and control restore touch UI controls, so they run through
                    // UIThread rather than on this worker thread.
                    this.UIThread(() =>
                    {
                        exitStatusTxtBox.Text = returnMessage;
                        RestoreAfterExecution();
                    });
                }
                catch (InvalidOperationException)
                {
                    // The window closed meanwhile: only the chain polling is restarted.
                    _chain.StartPolling();
                }
            }
        }
        

        // --- Script file managment ---
        // new script file events
        private void callFileNew(object sender, EventArgs e)
        {
            NewScriptFile();
        }

        // open script file
        private void callFileOpen(object Sender, EventArgs e)
        {
            string[] scriptbuffer;
            // Cancelling the dialog leaves the editor, file name and flags unchanged.
            if (openScriptFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = openScriptFileDialog.FileName;
                // LoadFile has already shown any error, so a failed load keeps the previous script
                // and file name.
                if (LoadFile(filename, out scriptbuffer))
                {
                    scriptTxtBox.Lines = scriptbuffer;
                    _chosenFile = filename;
                    UpdateFormTitle();
                    reloadFileMenuItem.Enabled = true;
                    // From now on, Save writes to this file directly and Reload can reread it.
                    _filenew = false;
                }
            }
        }

        // re-open (reload) script file
        private void callFileReOpen(object Sender, EventArgs e)
        {
            string[] scriptbuffer;
            // Reload applies only to a file opened or saved before; a new untitled script has no
            // file on disk.
            if (_filenew == false)
            {
                // Replaces the editor contents with the disk copy, discarding unsaved edits.
                if (LoadFile(_chosenFile, out scriptbuffer))
                {
                    scriptTxtBox.Lines = scriptbuffer;
                }
            }
        }

        // save script file
        private void callFileSave(object Sender, EventArgs e)
        {
            if (_filenew)
            {
                // A never-saved script is offered as untitled.py.
                saveScriptFileDialog.FileName = "untitled.py";
                if (saveScriptFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filename = saveScriptFileDialog.FileName;
                    // Name, title and flags change only after the write succeeds, so a failed save
                    // keeps the script marked as new.
                    if (SaveFile(filename))
                    {
                        _chosenFile = filename;
                        UpdateFormTitle();
                        reloadFileMenuItem.Enabled = true;
                        _filenew = false;
                    }
                }
            }
            else
            {
                // Saves in place without a dialog; a failure is reported by SaveFile's message box
                // and the result is not used.
                SaveFile(_chosenFile);
            }
        }

        // save script file with a different name
        private void callFileSaveAs(object Sender, EventArgs e)
        {
            // For an existing file the dialog starts on its full current path.
            saveScriptFileDialog.FileName = (_filenew ? "untitled.py" : _chosenFile);
            if (saveScriptFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = saveScriptFileDialog.FileName;
                // On success the new name becomes the current file, so later plain saves and
                // reloads use it.
                if (SaveFile(filename))
                {
                    _chosenFile = filename;
                    UpdateFormTitle();
                    reloadFileMenuItem.Enabled = true;
                    _filenew = false;
                }
            }
        }

        #endregion Events procedures for menus and toolbar items


        #region helper routines for menus, toolbar and script file accessory

        // create a new script file
        private void NewScriptFile()
        {
            // The form title shows this name while _filenew stays true; saving asks for a name
            // instead of writing this file.
            _chosenFile = "Untitled.py";
            UpdateFormTitle();
            scriptTxtBox.Clear();
            // Seeds the editor with a two-line comment header whose second line is today's date in
            // the current culture's long date format.
            scriptTxtBox.AppendText(String.Format("# L6470 Evaluation Tool Script file\r\n# {0:D}\r\n", DateTime.Today));
            logTxtBox.Clear();
            exitStatusTxtBox.Clear();
            // Reload has no file to read until the script is saved.
            reloadFileMenuItem.Enabled = false;
            _filenew = true;
        }

        // open (load) a file
        private bool LoadFile(string file, out string[] linesarray)
        {
            // The out parameter must be set on every path; callers get null on failure and a
            // filled array on success.
            linesarray = null;
            StringCollection buffer;
            // load file into StringCollection
            try
            {
                // Any exception, whether a missing file, denied access or the size limit below,
                // becomes a message box and a false result.
                buffer = ReadFileIntoStringCollection(file);
            }
            catch (Exception e)
            {
                MessageBox.Show("Error on script file loading:\r\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // TextBox.Lines takes a string array, so the collection is copied into one of exactly
            // Count entries.
            linesarray = new string[buffer.Count];
            buffer.CopyTo(linesarray, 0);
            return true;
        }


        // helper routine for save and open script files
        private StringCollection ReadFileIntoStringCollection(string file)
        {
            // The limit counts characters from line contents only, not line breaks; 65536
            // characters passed in total stops the load.
            int maxBuf = 65536; // 64 k
            // Three lines of 30000 characters give running totals of 30000, 60000 and 90000, so
            // the load fails on the third line.
            StringCollection strBuf = new StringCollection();

            // StreamReader picks up the encoding from a byte-order mark when the file has one.
            StreamReader sr = new StreamReader(file);
            int TotalCharRead = 0;
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                // ReadLine strips the line terminators, so only visible characters count.
                TotalCharRead += line.Length;
                if (TotalCharRead > maxBuf)
                {
                    // LoadFile turns the exception into a message box.
                    sr.Close();
                    throw new ApplicationException("The file is too big to be loaded.");
                }
                strBuf.Add(line);
            }
            sr.Close();

            return strBuf;
        }

        // save current script file 
        private bool SaveFile(string file)
        {
            // Each editor line is written with WriteLine, so lines "a" and "b" become a file
            // ending in a line break, and reloading gives back exactly "a" and "b".
            StreamWriter outfile;
            try
            {
                // Writes UTF-16 with a byte-order mark and overwrites any existing file;
                // StreamReader on load detects the mark.
                // The writer is closed even when WriteLine throws.
                using (outfile = new StreamWriter(file, false, System.Text.Encoding.Unicode))
                {
                    foreach (string line in scriptTxtBox.Lines)
                    {
                        outfile.WriteLine(line);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures such as a denied path surface here and make callers keep their current
                // file name and flags.
                MessageBox.Show("Error on script file saving:\r\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion helper routines for menus, toolbar and script file accessory

        // help
        private void helpHelpMenuItem_Click(object sender, EventArgs e)
        {
            // try to load html help file
            try
            {
                // The help file is looked up relative to the current working directory, not the
                // startup path used by the file dialogs.
                Process.Start("dSPINEvalTool.chm");
            }
            catch (Exception exc)
            {
                // Any start failure, such as the help file not being found, is only reported and
                // does not affect the form.
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
