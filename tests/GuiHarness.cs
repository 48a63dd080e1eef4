using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the program as Main starts it, on its own UI thread, with the settings in a temporary
    /// folder and the board stand-in's chain length given.
    /// </summary>
    public sealed class Gui : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly Assembly GuiAssembly = typeof(GUI.MainForm).Assembly;
        public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "dspin-tests-" + Guid.NewGuid().ToString("N"));

        static Gui()
        {
            // Mono keeps user.config under $XDG_DATA_HOME (~/.local/share by default).
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", ConfigHome);
        }

        public Form Main;
        Thread _ui;
        /// <summary>Forms left by earlier runs (a window the program does not close on exit stays listed, its thread gone).</summary>
        static System.Collections.Generic.HashSet<Form> _before = new System.Collections.Generic.HashSet<Form>();

        /// <summary>The program's settings object (GUI.Properties.Settings.Default).</summary>
        public static object Settings
        {
            get { return GuiAssembly.GetType("GUI.Properties.Settings").GetProperty("Default", Any).GetValue(null); }
        }

        public static void Set(string name, object value)
        {
            Settings.GetType().GetProperty(name).SetValue(Settings, value);
        }

        public static object Setting(string name)
        {
            return Settings.GetType().GetProperty(name).GetValue(Settings);
        }

        /// <summary>Starts Main; with the selection dialog on, <paramref name="pick"/> clicks a board picture.</summary>
        public static Gui Start(int chips, int boardType = 0, string pick = null, bool showNextTime = true)
        {
            StandIn.Connect(chips, false).CloseConnection();     // the chips start from their reset state
            Set("BoardType", boardType);
            Set("ShowBoardSelDiag", pick != null);
            _before = new System.Collections.Generic.HashSet<Form>(Application.OpenForms.Cast<Form>());
            var g = new Gui();
            g._ui = new Thread(() =>
            {
                // Mono's WindowsFormsSynchronizationContext posts through one static control made
                // on the first UI thread of the process; point it at this thread, which runs the
                // program now (BackgroundWorker completions go through it).
                var post = new Control();
                post.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", Any).SetValue(null, post);
                GuiAssembly.EntryPoint.Invoke(null, null);
            });
            g._ui.SetApartmentState(ApartmentState.STA);
            g._ui.IsBackground = true;
            g._ui.Start();
            if (pick != null)
            {
                Form dialog = WaitForm(f => f is GUI.BoardSelectionDialog && f.Visible);
                dialog.Invoke((Action)(() =>
                {
                    ((CheckBox)Get(dialog, "showagainChkBox")).Checked = showNextTime;
                    Call(dialog, pick, null, EventArgs.Empty);
                }));
            }
            g.Main = WaitForm(f => f is GUI.MainForm && f.Visible);
            // MainFormLoad has run once the polling object exists and the UI thread is free again.
            WaitUntil(() => Get(g.Main, "_SysPolling") != null);
            g.Ui(() => { });
            return g;
        }

        /// <summary>Waits for a form of the program once its window's thread is recorded: Mono shows a form and runs its
        /// Load before that, and until then Invoke runs the code, and makes any window, on the calling thread.</summary>
        public static Form WaitForm(Func<Form, bool> match, int ms = 10000)
        {
            Form found = null;
            WaitUntil(() =>
            {
                try { foreach (Form f in Application.OpenForms) if (!_before.Contains(f) && f.InvokeRequired && match(f)) { found = f; return true; } }
                catch (InvalidOperationException) { }
                return false;
            }, ms);
            return found;
        }

        public static void WaitUntil(Func<bool> cond, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                Assert.True(DateTime.Now < end, "condition not met in time");
                Thread.Sleep(20);
            }
        }

        public static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Any);
                if (f != null) return f.GetValue(o);
                var p = t.GetProperty(name, Any);
                if (p != null) return p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public T Get<T>(string name) { return (T)Get(Main, name); }

        /// <summary>Runs code on the UI thread and waits for it.</summary>
        public T Ui<T>(Func<T> f) { return (T)Main.Invoke(f); }
        public void Ui(Action a) { Main.Invoke(a); }

        /// <summary>Clicks a button or tool-strip item of a window, as a user would (the click may open a modal box).</summary>
        public void Click(string name, Form on = null)
        {
            object c = Get(on ?? Main, name);
            int done = 0;
            (on ?? Main).BeginInvoke((Action)(() =>
            {
                if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
                else Call(c, "OnClick", EventArgs.Empty);   // also on a tab page not shown
                done = 1;
            }));
            // the click's commands are queued before the test goes on, unless it opened a modal box
            for (int t = 0; t < 25 && Volatile.Read(ref done) == 0; t++) Thread.Sleep(20);
        }

        /// <summary>Waits for a message box with this caption and answers it.</summary>
        public static string Answer(string caption, DialogResult answer)
        {
            Form box = WaitForm(f => f.Text == caption && f.Visible);
            Thread.Sleep(100);      // the box's modal loop has started, so the answer is not reset
            string text = null;
            box.Invoke((Action)(() =>
            {
                // Mono's message box draws its text itself
                text = box.GetType().GetField("msgbox_text", Any) != null ? (string)Get(box, "msgbox_text") : "";
                box.DialogResult = answer;
            }));
            return text;
        }

        /// <summary>Waits for the file dialog to show, types the path into it and presses its Open/Save button. Keep the
        /// path short: a name wider than the box makes Mono scroll it and wait for an X event that Xvfb may never send.</summary>
        public static void ChooseFile(FileDialog dialog, string path)
        {
            Form form = null;
            WaitUntil(() => (form = (Form)Get(dialog, "form")) != null && form.Visible && form.InvokeRequired, 10000);
            form.Invoke((Action)(() =>
            {
                ((ComboBox)Get(dialog, "fileNameComboBox")).Text = path;
                Call(Get(dialog, "openSaveButton"), "OnClick", EventArgs.Empty);
            }));
        }

        public void Dispose()
        {
            // a box or dialog left open by a failed step is closed first
            foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                if (f != Main && !_before.Contains(f) && f.Visible && f.IsHandleCreated)
                    f.BeginInvoke((Action)(() => { if (f.Modal) f.DialogResult = DialogResult.Cancel; else f.Close(); }));
            if (Main != null && !Main.IsDisposed && Main.IsHandleCreated)
                Main.BeginInvoke((Action)(() => Main.Close()));
            _ui.Join(10000);
        }
    }
}
