using System;

namespace FastDDNS.net
{
    /// <summary>
    /// Example: "save USER PASSWORD HOST IP TIMEUPDATE", "id DEVICEID", or no argument to show the
    /// stored settings.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                ConfigInfo.GetInfo();
                Console.WriteLine("UserName: " + ConfigInfo.strUsername);
                Console.WriteLine("Password: " + ConfigInfo.strPassword);
                Console.WriteLine("HostName: " + ConfigInfo.strHostname);
                Console.WriteLine("IP: " + ConfigInfo.strIP);
                Console.WriteLine("TimeUpdate: " + ConfigInfo.strTimeUpdate);
                Console.WriteLine("DeviceID: " + ConfigInfo.DeviceID);
            }
            else if (args[0] == "save")
                ConfigInfo.SaveReg(args[1], args[2], args[3], args[4], args[5]);
            else if (args[0] == "id")
                ConfigInfo.SaveRegID(args[1]);
        }
    }
}
