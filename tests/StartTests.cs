/*
 * Launches the built programs as separate processes with redirected streams, waits up to a fixed
 * bound, and checks their exit code and printed text; each test kills the process tree in finally,
 * so a failed assertion leaves nothing running.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts each built program as a user does and checks what it prints.
    /// </summary>
    public class StartTests
    {
        private static readonly TimeSpan Bound = TimeSpan.FromSeconds(30);

        private static Process Start(string file, string arguments)
        {
            return Process.Start(new ProcessStartInfo(file, arguments)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = AppContext.BaseDirectory
            });
        }

        [Fact]
        public async Task TasksProgramGreetsThreeTimesAndEndsOnAKey()
        {
            // Console.ReadKey needs a terminal, so script runs the program in one.
            using var process = Start("script", "-qec \"dotnet 001_TPLpart1creatingsimpletasks.dll\" /dev/null");
            try
            {
                var seen = new StringBuilder();
                var buffer = new char[256];
                // Keeps reading until the prompt has appeared and "Hello Task" occurs three times,
                // which splitting turns into four pieces.
                while (!seen.ToString().Contains("Main method complete. Press any key to finish.")
                    || seen.ToString().Split("Hello Task").Length != 4)
                {
                    // WaitAsync throws a TimeoutException if no output arrives within Bound, and a
                    // count of 0 means output ended before both conditions held.
                    int count = await process.StandardOutput.ReadAsync(buffer, 0, buffer.Length).WaitAsync(Bound);
                    Assert.NotEqual(0, count);
                    seen.Append(buffer, 0, count);
                }
                // The written key answers the program's ReadKey wait so that it can exit.
                process.StandardInput.Write('x');
                process.StandardInput.Flush();
                Assert.True(process.WaitForExit(Bound));
                Assert.Equal(0, process.ExitCode);
            }
            finally
            {
                process.Kill(true);
            }
        }

        [Fact]
        public void DataProgramPrintsTheEvenCount()
        {
            using var process = Start("dotnet", "002_DataParallisem.dll");
            try
            {
                Assert.True(process.WaitForExit(Bound));
                Assert.Equal(0, process.ExitCode);
                // Exact match, so any extra output fails the test.
                Assert.Equal("Even Counts :5000 :" + Environment.NewLine, process.StandardOutput.ReadToEnd());
            }
            finally
            {
                process.Kill(true);
            }
        }
    }
}
