/*
 * Borderless splash showing the product name and version; its timer fires once after 2000 ms,
 * stops and closes the form.
 */
using System;
using System.Windows.Forms;
using SkypeBackup;

namespace PrinoVex.SkypeBackup
{
    public partial class FrmSplash : Form
    {
        public FrmSplash()
        {
            InitializeComponent();
            lblProductName.Text = Common.ProductName;
            lblVersion.Text = Common.APPVERSION;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Stop();
            this.Close();
        }
    }
}
