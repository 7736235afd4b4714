// Stand-in for the maker's SysStartUpHelper library, whose launch-token check needs the maker's
// signing key and service. Neither can be had, so this stand-in always refuses: it returns "",
// which Program.Main treats as a refused token. No key, setting, argument or date lets it pass.
using log4net;

namespace SysStartUpHelper
{
    public static class ValidateParameters
    {
        public static string ValidateJwtToken(string p_strToken, string p_strProductId)
        {
            LogManager.GetLogger("ValidateParameters").Error("Launch token refused: the maker's token service is not available (stand-in)");
            return "";
        }
    }
}
