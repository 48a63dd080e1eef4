using System;
using System.Windows.Forms;
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using xSpinFamily;

namespace GUI.ScriptingEnvironment
{
    /// <summary>
    /// Runs the script window's Python code with IronPython. The script reaches the daisy chain as
    /// <c>chain</c> (its devices as <c>chain[0]</c>, <c>chain[1]</c>, ...); what it prints is
    /// appended to the log box.
    /// </summary>
    public class Engine
    {
        private readonly ScriptEngine _engine;
        private readonly ScriptScope _scope;

        public string Code { get; set; }

        public Engine(TextBox log, xSpinFamilyChain chain)
        {
            _engine = Python.CreateEngine();
            _scope = _engine.CreateScope();
            _scope.SetVariable("chain", chain);
            LogWriter writer = new LogWriter(log);
            ScriptScope sys = Python.GetSysModule(_engine);
            sys.SetVariable("stdout", writer);
            sys.SetVariable("stderr", writer);
        }

        /// <summary>
        /// Runs Code; returns the outcome, or the script's error as text. A ThreadAbortException
        /// (the window's Stop) is passed on.
        /// </summary>
        public string Evaluate()
        {
            try
            {
                _engine.CreateScriptSourceFromString(Code ?? "", SourceCodeKind.Statements).Execute(_scope);
                return "Script executed successfully.";
            }
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                return _engine.GetService<ExceptionOperations>().FormatException(ex);
            }
        }

        /// <summary>
        /// Python's sys.stdout: text goes to the log box on the UI thread.
        /// </summary>
        public class LogWriter
        {
            private readonly TextBox _log;

            public LogWriter(TextBox log) { _log = log; }

            public void write(string s)
            {
                _log.UIThread(() => _log.AppendText(s.Replace("\n", Environment.NewLine)));
            }

            public void flush() { }
        }
    }
}
