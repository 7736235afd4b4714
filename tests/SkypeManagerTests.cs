/*
 * Tests of SkypeManager against a main.db built on the fly in the temp folder, holding one
 * permanent and one non-permanent contact and six messages from alice to bob, each of a different
 * kind. CreateMainDb is also used by FormTests to give the main form a database to load and
 * export.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using PrinoVex.SkypeBackup;
using Xunit;

namespace SkypeBackup.Tests
{
    public class SkypeManagerTests
    {
        // 2023-11-14 22:13:20 UTC, 2023-11-15 03:43:20 in India Standard Time
        const long TIME = 1700000000;
        /// <summary>
        /// Call message body with two parts: the chat test expects it as "Alice, Bob,42" (names,
        /// then alice's duration), and the call log test as a 42-second call from alice to bob.
        /// </summary>
        internal const string CALL = "<partlist type=\"ended\"><part identity=\"alice\"><name>Alice</name><duration>42</duration></part><part identity=\"bob\"><name>Bob</name></part></partlist>";

        /// <summary>A small main.db with the tables and columns that SkypeManager reads</summary>
        internal static string CreateMainDb()
        {
            // A fresh Guid name gives each test its own file, which SQLite creates on Open.
            string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + strPath + ";Version=3;"))
            {
                conn.Open();
                // The script runs in one ExecuteNonQuery; "stranger" has is_permanent 0, which
                // GetContacts must leave out.
                SQLiteCommand cmd = new SQLiteCommand(@"
                    CREATE TABLE Contacts (skypename TEXT, fullname TEXT, is_permanent INTEGER);
                    INSERT INTO Contacts VALUES ('alice', 'Alice Liddell', 1), ('stranger', 'Some One', 0);
                    CREATE TABLE Messages (id INTEGER, convo_id INTEGER, author TEXT, from_dispname TEXT, dialog_partner TEXT, timestamp INTEGER, body_xml TEXT);", conn);
                cmd.ExecuteNonQuery();
                string[] arrBodies = {
                    "Hi Bob, lunch\nat noon?",
                    "<ss type=\"smile\">:)</ss>",
                    "<ss type=\"heart\">(heart)</ss><ss type=\"thumbsup\">(y)</ss>",
                    "<contacts><c t=\"s\" s=\"carol\" f=\"Carol\"/><c t=\"s\" s=\"dave\" f=\"Dave\"/></contacts>",
                    "<files><file size=\"3145728\" status=\"sent\">photos.zip</file></files>",
                    CALL };
                for (int i = 0; i < arrBodies.Length; i++)
                {
                    cmd = new SQLiteCommand("INSERT INTO Messages VALUES (@id, 1, 'alice', 'Alice', 'bob', @time, @body)", conn);
                    cmd.Parameters.AddWithValue("@id", i);
                    // Message i is stamped TIME − i, so the first message reads 03:43:20 and the
                    // call, index 5, reads 03:43:15 in the expected values.
                    cmd.Parameters.AddWithValue("@time", TIME - i);
                    cmd.Parameters.AddWithValue("@body", arrBodies[i]);
                    cmd.ExecuteNonQuery();
                }
            }
            return strPath;
        }

        [Fact]
        public void GetContactsReturnsPermanentContactsOnly()
        {
            DataTable objTable = new SkypeManager(CreateMainDb()).GetContacts();

            Assert.Equal("alice", Assert.Single(objTable.Rows.Cast<DataRow>())["skypename"]);
            Assert.Equal("Alice Liddell", objTable.Rows[0]["fullname"]);
        }

        [Fact]
        public void GetChatTurnsEachKindOfMessageIntoText()
        {
            DataRow[] arrRows = new SkypeManager(CreateMainDb()).GetChat().Rows.Cast<DataRow>().ToArray();

            // The expected time is the India Standard Time reading of TIME from the comment above;
            // the comma became an underscore and the line break a space.
            Assert.Equal(new object[] { "Alice", "bob", "Hi Bob_ lunch at noon?", new DateTime(2023, 11, 15, 3, 43, 20) }, arrRows[0].ItemArray);
            // In insertion order: plain text; one smiley tag; two tags joined; contact names
            // joined with ", "; file name, 3145728 bytes as 3 (3 × 1048576), status; call names
            // and duration.
            Assert.Equal(new[] { "Hi Bob_ lunch at noon?", "😊", "❤️👍", "Carol, Dave", "photos.zip,3,sent", "Alice, Bob,42" },
                arrRows.Select(r => (string)r["ChatText"]));
        }

        [Fact]
        public void GetCallLogsReadsFromToDurationAndTime()
        {
            DataRow objCall = Assert.Single(new SkypeManager(CreateMainDb()).GetCallLogs().Rows.Cast<DataRow>());

            // Columns are from, to, duration as an int and start time TIME − 5.
            Assert.Equal(new object[] { "alice", "bob", 42, new DateTime(2023, 11, 15, 3, 43, 15) }, objCall.ItemArray);
        }

        [Fact]
        public void MissingFileOrJsonPathGivesNull()
        {
            // One path is a real .json file and the other a .db path that does not exist; both
            // must give null from all three readers.
            string strJson = Path.ChangeExtension(CreateMainDb(), ".json");
            File.WriteAllText(strJson, "{}");
            foreach (string strPath in new[] { strJson, strJson + ".missing.db" })
            {
                SkypeManager objManager = new SkypeManager(strPath);
                Assert.Null(objManager.GetContacts());
                Assert.Null(objManager.GetChat());
                Assert.Null(objManager.GetCallLogs());
            }
        }
    }
}
