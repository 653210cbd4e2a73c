/*
 * Checks that ConfigInfo round-trips settings through the current user's registry key. The
 * constructor empties that key before every test, because xUnit builds a new class instance per
 * test, so each test starts with no stored values. Tests then call SaveReg or SaveRegID, read the
 * values back with GetInfo, and compare the static fields that GetInfo fills.
 */
using System.Text;
using Microsoft.Win32;
using Xunit;

namespace FastDDNS.net.Tests
{
    /// <summary>
    /// One class on purpose: ConfigInfo is static and Mono's registry races when two threads use
    /// one key, so these tests must not run in parallel.
    /// </summary>
    public class ConfigInfoTests
    {
        public ConfigInfoTests()
        {
            // CreateSubKey opens the key and creates it if it is absent, so the clearing also
            // works on a first run.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("ConfigFastDDNS\\FastDDNSConfig-Register");
            foreach (string name in key.GetValueNames())
                key.DeleteValue(name);
            key.Close();
        }

        [Fact]
        public void SaveThenLoadReturnsEveryValue()
        {
            ConfigInfo.SaveReg("alice", "s3cret", "home.example.net", "203.0.113.7", "10");
            ConfigInfo.SaveRegID("dev-42");
            RegistryKey key = Registry.CurrentUser.OpenSubKey("ConfigFastDDNS\\FastDDNSConfig-Register");
            // Password must be stored as a byte array whose UTF-8 text does not contain the plain
            // password, while GetInfo still returns it in clear.
            byte[] stored = Assert.IsType<byte[]>(key.GetValue("Password"));
            key.Close();
            Assert.DoesNotContain("s3cret", Encoding.UTF8.GetString(stored));
            ConfigInfo.GetInfo();
            Assert.Equal("alice", ConfigInfo.strUsername);
            Assert.Equal("s3cret", ConfigInfo.strPassword);
            Assert.Equal("home.example.net", ConfigInfo.strHostname);
            Assert.Equal("203.0.113.7", ConfigInfo.strIP);
            Assert.Equal("10", ConfigInfo.strTimeUpdate);
            Assert.Equal("dev-42", ConfigInfo.DeviceID);
        }

        [Fact]
        public void SaveRegKeepsEmptyOrNullIPAndTimeUpdateButOverwritesTheRest()
        {
            ConfigInfo.SaveReg("alice", "s3cret", "home.example.net", "203.0.113.7", "10");
            ConfigInfo.SaveReg("", "", "", "", null);
            ConfigInfo.SaveReg("", "", "", null, "");
            ConfigInfo.GetInfo();
            Assert.Equal("", ConfigInfo.strUsername);
            Assert.Equal("", ConfigInfo.strPassword);
            Assert.Equal("", ConfigInfo.strHostname);
            Assert.Equal("203.0.113.7", ConfigInfo.strIP);
            Assert.Equal("10", ConfigInfo.strTimeUpdate);
        }

        [Fact]
        public void GetInfoWithNothingStoredGivesEmptyStrings()
        {
            // With the key emptied, missing values read back as empty strings, not null.
            ConfigInfo.GetInfo();
            Assert.Equal("", ConfigInfo.strUsername);
            Assert.Equal("", ConfigInfo.strPassword);
            Assert.Equal("", ConfigInfo.strHostname);
            Assert.Equal("", ConfigInfo.strIP);
            Assert.Equal("", ConfigInfo.strTimeUpdate);
            Assert.Equal("", ConfigInfo.DeviceID);
        }
    }
}
