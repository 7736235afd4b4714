using System.Windows.Forms;

namespace PrinoVex.SkypeBackup
{
    public partial class FrmSplash : Form
    {
    }
}
