// Stand-in for Windows' DataProtectionConfigurationProvider (DPAPI), which Mono does not implement:
// protects a configuration section's XML with System.Security.Cryptography.ProtectedData.
// App.config registers it under the name "DataProtectionConfigurationProvider".
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace SysFramework.Tools
{
    public class DataProtectionConfigurationProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode p_objNode)
        {
            // Always encrypts for the current user with no entropy; the Windows DPAPI provider
            // encrypts for the machine unless useMachineProtection is false.
            byte[] arrCipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(p_objNode.OuterXml), null, DataProtectionScope.CurrentUser);
            XmlDocument objDoc = new XmlDocument();
            objDoc.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(arrCipher) + "</CipherValue></CipherData></EncryptedData>");
            return objDoc.DocumentElement;
        }

        public override XmlNode Decrypt(XmlNode p_objEncryptedNode)
        {
            byte[] arrCipher = Convert.FromBase64String(p_objEncryptedNode.SelectSingleNode("//CipherValue").InnerText);
            XmlDocument objDoc = new XmlDocument();
            objDoc.LoadXml(Encoding.UTF8.GetString(ProtectedData.Unprotect(arrCipher, null, DataProtectionScope.CurrentUser)));
            return objDoc.DocumentElement;
        }
    }
}
