/*
 * Main window of the backup tool. When the form loads, it reads contacts, chats and call logs
 * through SkypeManager into three tables and binds each one to a read-only grid on its own tab.
 * Export then writes all three tables into one CSV file. m_arrTables is set only when all three
 * tables loaded, so Export works only after a fully successful load; otherwise both steps set the
 * status label to the not-completed text. Exceptions are logged through log4net with the handler's
 * name.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Log = log4net.LogManager;
using SkypeBackup;

namespace PrinoVex.SkypeBackup
{
    public partial class FrmMain : Form
    {
        static log4net.ILog m_objLogFile = Log.GetLogger("FrmMain");
        private string m_strOutFileName;
        private SkypeManager m_objSkypeManager;
        /// <summary>
        /// Contacts, chats and call logs; null when the database can't be read
        /// </summary>
        private DataTable[] m_arrTables;

        /// <summary>
        /// Takes the database path and the CSV output path; the database is first queried in
        /// FrmMain_Load, not here.
        /// </summary>
        public FrmMain(string filePath, string outFileName)
        {
            InitializeComponent();
            this.Text = Common.AppName + Common.VERSION;
            m_objSkypeManager = new SkypeManager(filePath);
            m_strOutFileName = outFileName;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "FrmMain_Load";
            lblStatus.Text = Common.Inprogress;
            // Refresh paints the label right away, because the reads below run on the UI thread
            // and would otherwise hold back the repaint until they finish.
            lblStatus.Refresh();
            try
            {
                DataTable[] arrTables = { m_objSkypeManager.GetContacts(), m_objSkypeManager.GetChat(), m_objSkypeManager.GetCallLogs() };
                // SkypeManager gives null for a part it cannot read, as for a missing file or a
                // .json path; one null leaves every grid unbound and m_arrTables null, so Export
                // refuses as well.
                if (arrTables.Contains(null))
                {
                    lblStatus.Text = Common.NotCompleted;
                    return;
                }
                m_arrTables = arrTables;
                dgvContacts.DataSource = arrTables[0];
                dgvChats.DataSource = arrTables[1];
                dgvCalls.DataSource = arrTables[2];
                lblStatus.Text = "";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function Name" + FUNCTION_NAME + ex);
                lblStatus.Text = Common.NotCompleted;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "btnExport_Click";
            // Load stored no tables, so nothing is written and any earlier output file is left as
            // it was.
            if (m_arrTables == null)
            {
                lblStatus.Text = Common.NotCompleted;
                return;
            }
            lblStatus.Text = Common.Inprogress;
            lblStatus.Refresh();
            try
            {
                StringBuilder sbCsv = new StringBuilder();
                foreach (DataTable objTable in m_arrTables)
                {
                    // Column names make the header line unchanged, while every cell value below
                    // goes through CleanCSV; the export test shows "Alice, Bob,42" written as
                    // "Alice_ Bob_42".
                    sbCsv.AppendLine(string.Join(",", objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow objRow in objTable.Rows)
                    {
                        sbCsv.AppendLine(string.Join(",", objRow.ItemArray.Select(v => m_objSkypeManager.CleanCSV(v.ToString()))));
                    }
                    // A blank line closes each table, so 1 contact, 6 chats and 1 call give 3 + 8
                    // + 3 = 14 lines.
                    sbCsv.AppendLine();
                }
                // The whole text is built before this single write, so an error while building
                // leaves no partial file; an existing file is overwritten.
                File.WriteAllText(m_strOutFileName, sbCsv.ToString());
                lblStatus.Text = Common.Completed;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function Name" + FUNCTION_NAME + ex);
                lblStatus.Text = Common.NotCompleted;
            }
        }
    }
}
