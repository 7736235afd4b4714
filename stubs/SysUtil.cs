// Stand-in for the maker's SysFramework.Tools library (not served by any registry):
// only the alert that SkypeBackup calls, shown as a plain Windows Forms message box.
using System.Windows.Forms;

namespace SysFramework.Tools
{
    public enum Choice
    {
        OK = MessageBoxButtons.OK
    }

    public enum IconType
    {
        Information = MessageBoxIcon.Information
    }

    public static class SysUtil
    {
        public static DialogResult ShowAlert(string p_strTitle, string p_strMessage, Choice p_objChoice, IconType p_objIconType)
        {
            return MessageBox.Show(p_strMessage, p_strTitle, (MessageBoxButtons)p_objChoice, (MessageBoxIcon)p_objIconType);
        }
    }
}
