/*
 * Runs the built SkypeBackup.exe under mono in a private copy of the test output folder and checks
 * what startup leaves behind. The launch-token check refuses, so the log must record the refusal,
 * the config file must hold an encrypted section next to the readable log4net section, and no CSV
 * may appear.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SkypeBackup.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReadsProtectedProductIdAndStopsAtRefusedToken()
        {
            string strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(strDir);
            // Copying gives each run a fresh config file that the program may rewrite without
            // touching the build output.
            foreach (string strFile in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(strFile, Path.Combine(strDir, Path.GetFileName(strFile)));
            }
            // Two runs, so the second must read the product id from the section the first run left
            // protected; the log must lack the missing-key message for both.
            for (int i = 0; i < 2; i++)
            {
                Process objProcess = Process.Start(new ProcessStartInfo("mono", "SkypeBackup.exe token out.csv") { WorkingDirectory = strDir, UseShellExecute = false });
                Assert.True(objProcess.WaitForExit(60000));
            }

            string strLog = File.ReadAllText(Path.Combine(strDir, "SkypeBackup.log"));
            Assert.Contains("Launch token refused", strLog);
            Assert.DoesNotContain("Product Id key is not present", strLog);
            string strConfig = File.ReadAllText(Path.Combine(strDir, "SkypeBackup.exe.config"));
            Assert.Contains("<EncryptedData>", strConfig);
            Assert.Contains("<log4net>", strConfig);
            // A refused token stops the program before anything is exported.
            Assert.False(File.Exists(Path.Combine(strDir, "out.csv")));
        }
    }
}
