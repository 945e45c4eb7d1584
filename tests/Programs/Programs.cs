/*
 * Each test copies built program files into a new temporary folder and starts a program there
 * under mono. It then checks what the program leaves behind: the updater's log and soft.txt, the
 * absence of soft.txt, or replaced files. NewFolder and Built supply the folder and its files, and
 * Start launches every process with MONO_IOMAP set and, when asked, an http_proxy. The download
 * test also starts a local update server on port 18089 that serves a second folder, and sends the
 * program's requests through it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests.Programs
{
    /// <summary>
    /// The two programs, each run as a process in a folder of its own, as a user would start them.
    /// </summary>
    public class Programs
    {
        static string NewFolder(params string[] copyFrom)
        {
            // The GUID in "N" format is 32 hex digits without hyphens, so each call, even from
            // parallel tests, gets a folder of its own.
            string folder = Path.Combine(Path.GetTempPath(), "prog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in copyFrom)
            {
                // File.Copy without overwrite throws if two source files share a file name.
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            return folder;
        }

        static string[] Built(string project)
        {
            // Takes only the files directly in bin/Debug under PlanTest.Root, not those in
            // subfolders.
            return Directory.GetFiles(Path.Combine(PlanTest.Root, project, "bin", "Debug"));
        }

        static Process Start(string folder, string exe, string args = "", string proxy = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { WorkingDirectory = folder, UseShellExecute = false };
            // Lets mono resolve paths that differ in letter case or use backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (proxy != null)
            {
                // Sends the program's HTTP requests to this address instead of the host they name.
                info.EnvironmentVariables["http_proxy"] = proxy;
            }
            return Process.Start(info);
        }

        [Fact]
        public void NorverelWritesSoftTxtAndStartsTheUpdater()
        {
            // From the updater stub, only files whose names begin with BYAutoUpdate.exe are
            // copied, for example the exe and its .config.
            string folder = NewFolder(Built("218_norverel").Concat(Built("stubs/BYAutoUpdate").Where(a => Path.GetFileName(a).StartsWith("BYAutoUpdate.exe"))).ToArray());
            Process launcher = Start(folder, Path.Combine(folder, "218_norverel.exe"));
            Assert.True(launcher.WaitForExit(60000));
            string log = Path.Combine(folder, "BYAutoUpdate.log");
            // The updater can write its log after the launcher has exited, so this polls up to 100
            // × 200 ms = 20 s.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
            {
                Thread.Sleep(200);
            }
            Assert.Contains("soft.txt: " + Path.Combine(folder, "soft.txt") + " (exists)", File.ReadAllText(log));
            Assert.Contains("update address: http://www.update-server.example/UpdateXml/YYJSAutoBetSoftUpdate.xml", File.ReadAllText(log));
            // soft.txt holds the encrypted settings as Base64.
            Assert.NotEmpty(Convert.FromBase64String(File.ReadAllText(Path.Combine(folder, "soft.txt"))));
        }

        [Fact]
        public void NorverelWithoutTheUpdaterShowsItsMessageAndExits()
        {
            string folder = NewFolder(Built("218_norverel"));
            Process launcher = Start(folder, Path.Combine(folder, "218_norverel.exe"));
            // The message box waits for OK: press Enter until the program has gone.
            for (int i = 0; i < 30 && !launcher.WaitForExit(1000); i++)
            {
                // Each round waits up to 1 s, so Return is sent at most 30 times.
                Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false }).WaitForExit();
            }
            Assert.True(launcher.HasExited);
            Assert.False(File.Exists(Path.Combine(folder, "soft.txt")));
        }

        [Fact]
        public void Part005DownloadsTheUpdaterFilesAgain()
        {
            string[] names = { "OpenForBrinobex.dll", "Class_tools.dll", "BYAutoUpdate.exe", "BYAutoUpdate.exe.config" };
            string served = NewFolder();
            // Only the .exe files of 005_part are copied, so the four updater files below are the
            // only copies of those names.
            string folder = NewFolder(Built("005_part").Where(a => a.EndsWith(".exe")).ToArray());
            foreach (string name in names)
            {
                File.WriteAllText(Path.Combine(served, name), "new " + name);
                // The local copies hold "old" and the served ones "new name", so any file left
                // undownloaded fails the comparison below.
                File.WriteAllText(Path.Combine(folder, name), "old");
            }
            // The port passed to the server must match the one in the proxy address used below.
            Process server = Start(served, Path.Combine(PlanTest.Root, "stubs/UpdateServer/bin/Debug/UpdateServer.exe"), "\"" + served + "\" 18089");
            try
            {
                // A fixed 2 s wait lets the server start listening before the program asks it for
                // files.
                Thread.Sleep(2000);
                Process repair = Start(folder, Path.Combine(folder, "005_part.exe"), "", "http://127.0.0.1:18089");
                Assert.True(repair.WaitForExit(60000));
                Assert.Equal(0, repair.ExitCode);
                foreach (string name in names)
                {
                    Assert.Equal("new " + name, File.ReadAllText(Path.Combine(folder, name)));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the server never outlives the test.
                server.Kill();
            }
        }
    }
}
