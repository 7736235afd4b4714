/*
 * xUnit tests that drive both forms directly: the splash must close by itself, the main form must
 * show a generated database and export it as CSV, and an unreadable database must leave the status
 * not completed with no CSV written.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.SkypeBackup;
using Xunit;

namespace SkypeBackup.Tests
{
    public class FormTests
    {
        static Control Find(Form p_objForm, string p_strName)
        {
            // Single throws when the name matches no control or several, so a renamed control
            // fails the test here.
            return p_objForm.Controls.Find(p_strName, true).Single();
        }

        [Fact]
        public void SplashClosesByItself()
        {
            // Application.Run gives the splash a message loop so its timer can tick; the thread
            // ends when the form closes, and being a background thread it cannot keep the test run
            // alive.
            Thread objThread = new Thread(() => Application.Run(new FrmSplash())) { IsBackground = true };
            objThread.Start();
            // Ten seconds leaves ample margin over the two-second timer.
            Assert.True(objThread.Join(10000));
        }

        [Fact]
        public void MainWindowShowsDatabaseAndExportsCsv()
        {
            string strOut = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            using (FrmMain objForm = new FrmMain(SkypeManagerTests.CreateMainDb(), strOut))
            {
                objForm.Show();
                // Show raises Load, which fills the grids: 1 permanent contact, 6 messages, 1
                // call; grids hide the new-row line, so Rows.Count equals table rows.
                Assert.Equal(new[] { 1, 6, 1 }, new[] { "dgvContacts", "dgvChats", "dgvCalls" }.Select(n => ((DataGridView)Find(objForm, n)).Rows.Count));
                ((Button)Find(objForm, "btnExport")).PerformClick();
                Assert.Equal(Common.Completed, Find(objForm, "lblStatus").Text);
            }

            string[] arrLines = File.ReadAllLines(strOut);
            // Header, rows and blank line per table: 3 + 8 + 3 = 14.
            Assert.Equal(14, arrLines.Length);
            Assert.Equal(new[] { "skypename,fullname", "alice,Alice Liddell", "", "From,To,ChatText,TimeStamp" }, arrLines.Take(4));
            Assert.StartsWith("Alice,bob,Hi Bob_ lunch at noon?,", arrLines[4]);
            Assert.StartsWith("Alice,bob,Alice_ Bob_42,", arrLines[9]);
            Assert.Equal(new[] { "", "From,To,Duration,Timestamp" }, arrLines.Skip(10).Take(2));
            Assert.StartsWith("alice,bob,42,", arrLines[12]);
        }

        [Fact]
        public void UnreadableDatabaseFailsAndExportWritesNothing()
        {
            string strNotDb = Path.GetTempFileName();
            File.WriteAllText(strNotDb, "not a database");
            // Two failing inputs: a path that does not exist and a file whose text is not SQLite.
            foreach (string strPath in new[] { strNotDb + ".missing", strNotDb })
            {
                using (FrmMain objForm = new FrmMain(strPath, strPath + ".csv"))
                {
                    objForm.Show();
                    ((Button)Find(objForm, "btnExport")).PerformClick();
                    Assert.Equal(Common.NotCompleted, Find(objForm, "lblStatus").Text);
                }
                // Export returned early because loading failed, so no CSV exists.
                Assert.False(File.Exists(strPath + ".csv"));
            }
        }
    }
}
