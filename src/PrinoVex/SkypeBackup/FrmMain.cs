using System.Windows.Forms;

namespace PrinoVex.SkypeBackup
{
    public partial class FrmMain : Form
    {
        public FrmMain(string filePath, string outFileName)
        {
        }
    }
}
