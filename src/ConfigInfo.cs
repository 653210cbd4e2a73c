/*
 * Saves the client's settings under one per-user registry key and loads them back into static
 * properties that the rest of the program shares. SaveReg and SaveRegID write each value through
 * WriteRegKey. GetInfo reads all six values in one pass, decrypts the password when it is stored
 * as bytes, and then sets each static property. Anything missing or empty is stored as an empty
 * string. GetInfo must run before the properties hold saved values.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace FastDDNS.net
{
    public class ConfigInfo
    {
        /// <summary>
        /// These statics are process-wide state: GetInfo overwrites every one except strMSG, and
        /// the save methods never update them.
        /// </summary>
        public static string strMSG { get; set; }
        public static string strHostname { get; set; }
        public static string strUsername { get; set; }
        public static string strPassword { get; set; }
        public static string strTimeUpdate { get; set; }
        public static string DeviceID { get; set; }
        public static string strIP { get; set; }

        public static void SaveReg(string Username, string Password, string HostName,string IP, string TimeUpdate)
        {
            //Lưu vào Registry
            ConfigInfo.WriteRegKey("UserName", Username);
            // The password is stored encrypted for the current user, not as plain text.
            ConfigInfo.WriteRegKey("Password", ProtectedData.Protect(Encoding.UTF8.GetBytes(Password), null, DataProtectionScope.CurrentUser));
            ConfigInfo.WriteRegKey("HostName", HostName);
            // IP and TimeUpdate are written only when non-empty, so an empty argument keeps the
            // previously stored value instead of clearing it.
            if (IP != null && IP.ToString() != "")
            {
                ConfigInfo.WriteRegKey("IP", IP);
            }
            if (TimeUpdate != null && TimeUpdate.ToString() != "")
            {
                ConfigInfo.WriteRegKey("TimeUpdate", TimeUpdate);
            }
        }


        /// <summary>
        /// DeviceID is saved on its own path, so it can exist in the key even if SaveReg has never
        /// run.
        /// </summary>
        public static void SaveRegID(string DeviceID)
        {
            WriteRegKey("DeviceID", DeviceID);
        }

        /// <summary>
        /// Each call creates or opens the key, writes one named value and closes it, so SaveReg
        /// opens the key once per value. The runtime type of value picks the registry type, so the
        /// encrypted password's byte array is stored as binary.
        /// </summary>
        public static bool WriteRegKey(string keyName, object value)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("ConfigFastDDNS\\FastDDNSConfig-Register");
            key.SetValue(keyName, value);
            key.Close();
            return true;
        }

        public static void GetInfo()
        {

            string subkey = "ConfigFastDDNS\\FastDDNSConfig-Register";
            // CreateSubKey is used instead of OpenSubKey, so on a first run the key is created
            // empty, every GetValue returns null, and all properties become "".
            RegistryKey keyHKCU = Registry.CurrentUser.CreateSubKey(subkey);
            object objValueTimeUpdate = keyHKCU.GetValue("TimeUpdate");
            object objValueUserName = keyHKCU.GetValue("UserName");
            object objValuePassword = keyHKCU.GetValue("Password");
            object objValueHostName = keyHKCU.GetValue("HostName");
            object objValueDeviceID = keyHKCU.GetValue("DeviceID");
            object objValueIP = keyHKCU.GetValue("IP");
            // A password saved before it was encrypted is still a plain string.
            if (objValuePassword is byte[])
                objValuePassword = Encoding.UTF8.GetString(ProtectedData.Unprotect((byte[])objValuePassword, null, DataProtectionScope.CurrentUser));
            keyHKCU.Close();
            // A value is kept only when it is non-null with non-empty text; otherwise the property
            // is set to "", for example strUsername == "" when UserName was never saved.
            if ((objValueUserName != null) && (objValueUserName.ToString() != ""))
                strUsername = objValueUserName.ToString();
            else
                strUsername = "";
            if ((objValuePassword != null) && (objValuePassword.ToString() != ""))
                strPassword = objValuePassword.ToString();
            else
                strPassword = "";
            if ((objValueHostName != null) && (objValueHostName.ToString() != ""))
                strHostname = objValueHostName.ToString();
            else
                strHostname = "";

            if ((objValueIP != null) && (objValueIP.ToString() != ""))
                strIP = objValueIP.ToString();
            else
                strIP = "";

            if ((objValueTimeUpdate != null) && (objValueTimeUpdate.ToString() != ""))
                strTimeUpdate = objValueTimeUpdate.ToString();
            else
                strTimeUpdate = "";

            if ((objValueDeviceID != null) && (objValueDeviceID.ToString() != ""))
                DeviceID = objValueDeviceID.ToString();
            else
                DeviceID = "";
        }
    }
}
