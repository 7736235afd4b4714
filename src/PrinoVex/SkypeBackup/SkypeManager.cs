/*
 * Reads a SQLite message database at the path given to the constructor and turns its contacts,
 * messages and call entries into DataTables. Each reader first returns null when the file is
 * missing or has a .json extension, then opens its own connection and runs its own query. GetChat
 * cleans each message body with CleanCSV, tries to parse it as XML, and hands it to one of the
 * Parse helpers according to the markup it contains. GetCallLogs reads call participants and
 * duration from similar markup. Timestamps in both pass through UnixTimeStampToDateTime, which
 * returns times in the India Standard Time zone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PrinoVex.SkypeBackup
{
    public class SkypeManager
    {
        /// <summary>
        /// Path of the database file; it is set once in the constructor and read by each reader
        /// method.
        /// </summary>
        private string m_FilePath;

        public SkypeManager(string path)
        {
            this.m_FilePath = path;
        }
        public DataTable GetContacts()
        {
            DataTable dataTable = new DataTable();
            if (!File.Exists(m_FilePath))
            {
                return null;
            }
            // The extension is lower-cased first, so .JSON and .Json are rejected as well.
            if (Path.GetExtension(m_FilePath).ToLowerInvariant() == ".json")
            {
                return null;
            }
            string connectionString = "Data Source=" + m_FilePath + ";Version=3;";
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    // Only contacts flagged is_permanent = 1 are returned, and the table's
                    // columns, skypename and fullname, come from this query.
                    string cmdText = "SELECT skypename, fullname FROM Contacts WHERE is_permanent = 1";
                    using (SQLiteCommand cmd = new SQLiteCommand(cmdText, conn))
                    {
                        using (SQLiteDataAdapter oda = new SQLiteDataAdapter(cmd))
                        {
                            oda.Fill(dataTable);
                        }
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                // Open or query errors go to the console, and the method returns null, as it does
                // for a missing file.
                Console.WriteLine("Error reading Skype database: " + ex.Message);
            }
            return null;
        }
        public DataTable GetChat()
        {
            if (!File.Exists(m_FilePath))
            {
                return null;
            }
            if (Path.GetExtension(m_FilePath).ToLowerInvariant() == ".json")
            {
                return null;
            }
            string connectionString = "Data Source=" + m_FilePath + ";Version=3;";
            // Rows come newest first, and the query already excludes messages with a NULL body.
            string cmdText = "SELECT id,convo_id,from_dispname,dialog_partner,timestamp, body_xml FROM Messages WHERE body_xml IS NOT NULL ORDER BY timestamp DESC";
            DataTable chatTable = new DataTable();
            // This is a fixed output schema; every row added below supplies From, To, ChatText and
            // TimeStamp in this order.
            chatTable.Columns.Add("From", typeof(string));
            chatTable.Columns.Add("To", typeof(string));
            chatTable.Columns.Add("ChatText", typeof(string));
            chatTable.Columns.Add("TimeStamp", typeof(DateTime));
            // Unlike GetContacts, this method has no catch here, so a failure to open or query the
            // database reaches the caller.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(cmdText, conn))
                {
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string bodyXml = "";
                            try
                            {
                                // A read error leaves the body as an empty string rather than
                                // skipping the row.
                                bodyXml = CleanCSV(reader.GetString(5));
                            }
                            catch (Exception)
                            {

                            }
                            // The seconds value is read as a 32-bit int and widened to long for
                            // the conversion.
                            DateTime dateTime = UnixTimeStampToDateTime(reader.GetInt32(4));
                            string senderUsername = reader.GetString(2);
                            // An unreadable dialog_partner leaves the recipient empty.
                            string receiverUsername = "";
                            try
                            {
                                receiverUsername = reader.GetString(3);
                            }
                            catch (Exception)
                            {
                            }
                            XDocument xDocument = null;
                            try
                            {
                                // Plain text, and bodies with several top-level elements, fail to
                                // parse. That leaves xDocument null and sends the row to the
                                // fallback branch below.
                                xDocument = XDocument.Parse(bodyXml);
                            }
                            catch (Exception)
                            {
                            }
                            if (xDocument != null)
                            {
                                // The marker checks run in this order, so a body holding both an
                                // emoticon tag and another marker is treated as an emoticon. A
                                // parsed body that matches none of the four markers adds no row.
                                if (bodyXml.Contains("<ss type="))
                                {
                                    string textEmoji = this.ParseEmoji(xDocument);
                                    chatTable.Rows.Add(senderUsername, receiverUsername, textEmoji, dateTime);
                                }
                                else if (bodyXml.Contains("<contacts"))
                                {
                                    string contactsString = this.ParseContacts(xDocument);
                                    chatTable.Rows.Add(senderUsername, receiverUsername, contactsString, dateTime);
                                }
                                else if (bodyXml.Contains("<file"))
                                {
                                    Tuple<string, decimal, string> attachments = this.ParseFile(xDocument);
                                    // The cell holds name, size in MB and status joined by commas;
                                    // for example, name a.txt, size 5 and status s give
                                    // "a.txt,5,s".
                                    chatTable.Rows.Add(senderUsername, receiverUsername, attachments.Item1 + "," + attachments.Item2.ToString() + "," + attachments.Item3, dateTime);
                                }
                                else if (bodyXml.Contains("<partlist"))
                                {
                                    Tuple<string, int> callDetails = this.ParseCall(xDocument);
                                    // The cell holds the joined participant names and then the
                                    // duration; for example, names x and y with 60 give "x, y,60".
                                    chatTable.Rows.Add(senderUsername, receiverUsername, callDetails.Item1 + "," + callDetails.Item2.ToString(), dateTime);
                                }
                            }
                            else
                            {
                                if (bodyXml.Contains("<ss type="))
                                {
                                    // Wrapping the body in one root element lets text mixed with
                                    // several emoticon tags parse as a single document.
                                    string wrappedXmlString = "<root>" + bodyXml + "</root>";
                                    string parsedEmojis = this.ParseMultipleEmojis(wrappedXmlString);
                                    chatTable.Rows.Add(senderUsername, receiverUsername, parsedEmojis, dateTime);
                                }
                                else
                                {
                                    // Any other unparsed body is stored as the cleaned text.
                                    chatTable.Rows.Add(senderUsername, receiverUsername, bodyXml, dateTime);
                                }
                            }
                        }
                        return chatTable;
                    }
                }

            }
        }
        public string CleanCSV(string str)
        {
            // Commas become underscores, newlines become spaces and carriage returns are dropped,
            // so one message fits one CSV field. For example, "a,b\r\nc" becomes "a_b c", and null
            // becomes an empty string.
            return str?.Replace(",", "_").Replace("\n", " ").Replace("\r", "") ?? "";
        }
        public string ParseMultipleEmojis(string xmlString)
        {
            XDocument xDoc = XDocument.Parse(xmlString);
            string result = "";

            // Each ss element is mapped in document order, and the results are joined with no
            // separator. For example, tags of type smile and then wave give the smile glyph
            // followed by "wave".
            foreach (var item in xDoc.Descendants("ss"))
            {
                string type = item.Attribute("type")?.Value;
                string emoji;
                if (type == "heart")
                {
                    emoji = "❤️";
                }
                else if (type == "smile")
                {
                    emoji = "😊";
                }
                else if (type == "thumbsup")
                {
                    emoji = "👍";
                }
                else
                {
                    // An unknown type keeps its type name, and a tag without a type attribute adds
                    // nothing.
                    emoji = type ?? string.Empty;
                }

                result += emoji;
            }
            return result;
        }
        public string ParseEmoji(XDocument xDoc)
        {
            // Only the first ss element counts; if there is none, or it lacks a type, the result
            // is empty.
            string type = xDoc.Descendants("ss").FirstOrDefault()?.Attribute("type")?.Value;

            string emoji = string.Empty;
            if (type == "heart")
            {
                emoji = "❤️";
            }
            else if (type == "smile")
            {
                emoji = "😊";
            }
            else if (type == "thumbsup")
            {
                emoji = "👍";
            }
            else
            {
                emoji = type ?? string.Empty;
            }
            return emoji;
        }
        public string ParseContacts(XDocument xDoc)
        {
            // The f attribute of each c element is collected. A missing attribute gives null,
            // which string.Join writes as an empty entry; for example, values x and y give "x, y".
            List<string> contactList = xDoc.Descendants("c")
                .Select(c => c.Attribute("f")?.Value).ToList();

            return string.Join(", ", contactList);
        }
        public Tuple<string, decimal, string> ParseFile(XDocument xDoc)
        {
            // Name, size and status all come from the first file element, and the name is its text
            // content.
            string fileName = xDoc.Descendants("file").FirstOrDefault()?.Value;
            string fileSizeStr = xDoc.Descendants("file").FirstOrDefault()?.Attribute("size")?.Value;
            string status = xDoc.Descendants("file").FirstOrDefault()?.Attribute("status")?.Value;
            decimal fileSizeMB = 0;
            // The size attribute is taken as bytes and divided by 1,048,576, so "5242880" becomes
            // 5. A missing or non-numeric size leaves 0.
            if (decimal.TryParse(fileSizeStr, out decimal sizeInBytes))
            {
                fileSizeMB = sizeInBytes / (1024 * 1024);
            }
            return new Tuple<string, decimal, string>(fileName, fileSizeMB, status);
        }
        public Tuple<string, int> ParseCall(XDocument xDoc)
        {
            // Names come from every part element in order, but the duration comes only from the
            // first one. A missing or non-numeric duration gives 0.
            List<string> participant = xDoc.Descendants("part").Select(i => i.Element("name")?.Value).ToList();
            int duration = int.TryParse(xDoc.Descendants("part").FirstOrDefault()?.Element("duration")?.Value, out var parsedDuration) ? parsedDuration : 0;
            return new Tuple<string, int>(string.Join(", ", participant), duration);
        }
        public DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            DateTimeOffset dateTimeOffset = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero).AddSeconds(unixTimeStamp);
            // The epoch value is built in UTC, so 3600 seconds is 01:00 UTC and is returned as
            // 06:30 in this zone (UTC+5:30). The lookup uses a Windows zone id, and
            // FindSystemTimeZoneById throws if the system lacks that zone.
            TimeZoneInfo istZone = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            return TimeZoneInfo.ConvertTime(dateTimeOffset.UtcDateTime, istZone);
        }
        public DataTable GetCallLogs()
        {
            // The table is built before the file checks, but a missing or .json file still returns
            // null, not an empty table.
            DataTable callLogs = new DataTable();
            callLogs.Columns.Add("From", typeof(string));
            callLogs.Columns.Add("To", typeof(string));
            callLogs.Columns.Add("Duration", typeof(int));
            callLogs.Columns.Add("Timestamp", typeof(DateTime));
            if (!File.Exists(m_FilePath))
            {
                return null;
            }
            if (Path.GetExtension(m_FilePath).ToLowerInvariant() == ".json")
            {
                return null;
            }
            string connectionString = "Data Source=" + m_FilePath + ";Version=3;";
            // Matching is by text anywhere in body_xml, so any body containing "duration" is
            // selected as well as call entries.
            string query = @"
                    SELECT convo_id, author, body_xml, timestamp
                     FROM Messages 
                     WHERE body_xml LIKE '%started a call%' 
                        OR body_xml LIKE '%missed call%' 
                        OR body_xml LIKE '%duration%' 
                     ORDER BY timestamp DESC";

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                {
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string callText = reader.GetString(2);
                            DateTime dateTime = UnixTimeStampToDateTime(reader.GetInt32(3));

                            // Each matched body must parse as XML. There is no catch, so one
                            // non-XML match ends the read with an exception to the caller.
                            XDocument callXml = XDocument.Parse(callText);
                            // Extracting the 'from' and 'to' user IDs
                            IEnumerable<XElement> participants = callXml.Descendants("part");
                            // The first part element is taken as the caller and the second as the
                            // callee; with only one part, To is null. Duration comes from the
                            // first part's duration child.
                            string fromUser = participants.FirstOrDefault()?.Attribute("identity")?.Value;
                            string toUser = participants.Skip(1).FirstOrDefault()?.Attribute("identity")?.Value;
                            string durationInSeconds = participants.FirstOrDefault()?.Element("duration")?.Value;
                            callLogs.Rows.Add(fromUser, toUser, durationInSeconds, dateTime);
                        }
                    }
                }
            }
            return callLogs;
        }
    }
}
