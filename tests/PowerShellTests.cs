/*
 * xUnit tests for PowerShell.RunScript: it returns true on success and false when a script throws,
 * and a second argument decides whether a cmdlet error counts as failure.
 */
using System.Collections.Generic;
using System.IO;
using Update.OS;
using Xunit;

namespace Update.Tests
{
    public class PowerShellTests
    {
        [Fact]
        public void RunScript_RunsTheScriptsAsOnePipeline()
        {
            string _file = Path.GetTempFileName();
            // The second script reads the first one's output through $input, so finding a and b in
            // the file shows both ran as one pipeline.
            Assert.True(PowerShell.RunScript(new List<string> { "'a', 'b'", "$input | Set-Content -Path '" + _file + "'" }));
            Assert.Equal(new[] { "a", "b" }, File.ReadAllLines(_file));
            File.Delete(_file);
            Assert.False(PowerShell.RunScript(new List<string> { "throw 'stop'" }));
        }

        [Fact]
        public void RunScript_StandardLineStopsOnACmdletError()
        {
            Assert.True(PowerShell.RunScript("Get-Item /"));
            Assert.False(PowerShell.RunScript("Get-Item /nonexistent"));
            // With false, the non-terminating Get-Item error no longer turns the result to false.
            Assert.True(PowerShell.RunScript("Get-Item /nonexistent", false));
        }
    }
}
