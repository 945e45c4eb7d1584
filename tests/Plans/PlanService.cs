using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Tests.Plans
{
    /// <summary>
    /// The stand-in of the web-service plans' service (stubs/PlanService), started as a process on the port that the
    /// tests' .config (tests/App.config) names; Dispose stops it, after which Output holds what it printed (the bets
    /// it was sent).
    /// </summary>
    public sealed class PlanService : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();

        public PlanService()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(PlanTest.Root, "stubs/PlanService/bin/Debug/PlanService.exe") + "\" 18740")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(info);
            ManualResetEvent listening = new ManualResetEvent(false);
            process.OutputDataReceived += (sender, e) =>
            {
                lock (output)
                {
                    output.AppendLine(e.Data);
                }
                listening.Set();
            };
            process.BeginOutputReadLine();
            listening.WaitOne(30000);
        }

        public string Output
        {
            get
            {
                lock (output)
                {
                    return output.ToString();
                }
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
