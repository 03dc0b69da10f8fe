/*
 * Runs PowerShell script text in a new runspace and reports only whether it completed without an
 * exception. The list overload creates and opens a runspace, adds every string as a command of one
 * pipeline, invokes it and walks each returned object's properties into text. It then disposes the
 * pipeline and closes the runspace, and any exception on that path returns false. The
 * single-string overload wraps its text in a one-item list and delegates, optionally appending an
 * error-action switch so command errors surface as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using Update.SystemExtend;

namespace Update.OS
{
    public class PowerShell
    {
        /// <summary>
        /// 执行PowerShell脚本
        /// </summary>
        public static bool RunScript(List<string> scripts)
        {
            Runspace rs = null;
            Pipeline pipeline = null;
            try
            {
                rs = RunspaceFactory.CreateRunspace();
                rs.Open();
                pipeline = rs.CreatePipeline();
                foreach (var item in scripts)
                {
                    // Each script becomes a further command of the same pipeline, so in list order
                    // they run as successive stages, each receiving the previous stage's output.
                    pipeline.Commands.AddScript(item);
                }
                Collection<PSObject> PSOutput = pipeline.Invoke();//执行命令
                var res = new StringBuilder();
                if (PSOutput != null)
                {
                    foreach (PSObject Out in PSOutput)
                    {
                        //遍历返回结果信息
                        foreach (PSPropertyInfo Info in Out.Properties)
                        {
                            var _strValue = "";
                            try
                            {
                                // Value can be null, and ToString then throws; the catch records
                                // the property with empty text and keeps going through the
                                // remaining properties.
                                _strValue = Info.Value.ToString();
                            }
                            catch
                            {
                                _strValue = "";
                            }

                            try
                            {
                                res.AppendLine(Info.Name + ":" + _strValue);
                            }
                            catch
                            {
                                res.AppendLine("无返回信息");
                            }
                        }
                    }
                }
                pipeline.Dispose();
                rs.Close();
                // Reaching this line means Invoke did not throw, which is the only condition for
                // returning true.
                return true;
            }
            catch (Exception)
            {
                // 失败时同样释放管道并关闭运行空间
                if (pipeline != null)
                    pipeline.Dispose();
                if (rs != null)
                    rs.Close();
                return false;
            }
        }

        /// <summary>
        /// 执行标准PowerShell脚本
        /// </summary>
        public static bool RunScript(string script, bool IsStandardPowerShell = true)
        {
            // The switch is appended to the end of the text, so it binds to the last command
            // there: "Get-Item C:\x" becomes "Get-Item C:\x -ErrorAction Stop", whose errors then
            // throw from Invoke and make the call return false.
            var _script = script + (IsStandardPowerShell ? " -ErrorAction Stop" : "");
            List<string> scripts = new List<string>();
            scripts.Add(_script);
            return RunScript(scripts);
        }
    }
}
