// Stand-in for the PowerShell engine (System.Management.Automation), which can't be had under
// Mono. It holds only the members that Update.OS.PowerShell calls; Pipeline.Invoke hands the
// commands, as one pipeline, to the PowerShell tool pinned in dotnet-tools.json (`dotnet pwsh`).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace System.Management.Automation
{
    /// <summary>
    /// 一行输出; Properties 里只有一项 Line, 其值为该行文本
    /// </summary>
    public class PSObject
    {
        private readonly List<PSPropertyInfo> _properties = new List<PSPropertyInfo>();

        public PSObject(string _line)
        {
            _properties.Add(new PSPropertyInfo("Line", _line));
        }

        public IEnumerable<PSPropertyInfo> Properties
        {
            get { return _properties; }
        }
    }

    public class PSPropertyInfo
    {
        public PSPropertyInfo(string _name, object _value)
        {
            Name = _name;
            Value = _value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}

namespace System.Management.Automation.Runspaces
{
    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace()
        {
            return new Runspace();
        }
    }

    public class Runspace
    {
        /// <summary>
        /// Open does nothing in this stub, whereas the real Runspace.Open starts the runspace; here
        /// each Invoke starts its own pwsh process, so no session state carries from one pipeline
        /// to the next.
        /// </summary>
        public void Open()
        {
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline();
        }

        public void Close()
        {
        }
    }

    public class CommandCollection
    {
        internal readonly List<string> Scripts = new List<string>();

        public void AddScript(string _script)
        {
            Scripts.Add(_script);
        }
    }

    public class Pipeline : IDisposable
    {
        private readonly CommandCollection _commands = new CommandCollection();

        public CommandCollection Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// 以一条管道执行全部命令 (& { a } | & { b }), 每行输出为一个 PSObject; pwsh 非零退出即终止错误, 抛出异常
        /// </summary>
        public Collection<PSObject> Invoke()
        {
            // The real Pipeline.Invoke runs in-process and returns the output objects themselves.
            // This stub writes the scripts to a temporary .ps1 file, runs it in a child pwsh, and
            // wraps each non-empty stdout line as a text PSObject, so blank lines are lost.
            string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ps1");
            List<string> _parts = _commands.Scripts.ConvertAll(_script => "& {\n" + _script + "\n}");
            File.WriteAllText(_file, string.Join(" | ", _parts), new UTF8Encoding(true));
            try
            {
                ProcessStartInfo _info = new ProcessStartInfo("dotnet", "pwsh -NoProfile -NonInteractive -File \"" + _file + "\"");
                _info.UseShellExecute = false;
                _info.RedirectStandardOutput = true;
                _info.RedirectStandardError = true;
                _info.StandardOutputEncoding = Encoding.UTF8;
                _info.StandardErrorEncoding = Encoding.UTF8;
                _info.EnvironmentVariables["NO_COLOR"] = "1";
                using (Process _process = Process.Start(_info))
                {
                    var _error = _process.StandardError.ReadToEndAsync();
                    string _output = _process.StandardOutput.ReadToEnd();
                    _process.WaitForExit();
                    if (_process.ExitCode != 0)
                        throw new InvalidOperationException("pwsh exited with " + _process.ExitCode + ": " + _error.Result);
                    Collection<PSObject> _res = new Collection<PSObject>();
                    foreach (string _line in _output.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        _res.Add(new PSObject(_line));
                    }
                    return _res;
                }
            }
            finally
            {
                File.Delete(_file);
            }
        }

        public void Dispose()
        {
        }
    }
}
