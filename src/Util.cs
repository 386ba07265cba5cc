/*
 * Static helpers shared by the client: INI reads and writes via kernel32, local IPv4 and host-name
 * lookup, and a daily log writer. Logger drops Debug entries unless MainWindow._IS_DEBUG is set,
 * and writes to a per-day file in a log folder under the current working directory. Each log call
 * opens the file, writes one line and closes it again, so nothing is held open between calls.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace EzWatcherClient
{
    class Util
    {
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        // *** Ini 관련 코드
        public static void SetIniValue(string ini_file_path, string sectionName, string key,string value)
        {
            WritePrivateProfileString(sectionName, key, value, ini_file_path);
        }

        public static string GetIniValue(string ini_path, string section, string key)
        {
            StringBuilder stringBuilder = new StringBuilder(255);
            // The buffer holds 255 characters including the terminator, so longer values are cut
            // to 254; a missing key yields an empty string.
            GetPrivateProfileString(section, key, "", stringBuilder, 255, ini_path);
            return stringBuilder.ToString();
        }

        // *** Get IP 관련 코드
        public static string GetIP()
        {
            // Only wired Ethernet adapters are checked, so a machine connected solely over Wi-Fi
            // gets an empty string.
            return GetLocalIPv4(NetworkInterfaceType.Ethernet);
        }

        public static string GetLocalIPv4(NetworkInterfaceType _type)
        {
            string ip = "";
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (item.NetworkInterfaceType == _type && item.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation ip_ in item.GetIPProperties().UnicastAddresses)
                    {
                        if (ip_.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // Each match overwrites the previous one, so the last IPv4 address of
                            // the last running adapter of that type wins; with no match the result
                            // stays empty.
                            ip = ip_.Address.ToString();
                        }
                    }
                }
            }
            return ip;
        }

        /// <summary>
        /// HOST NAME 을 구합니다.
        /// </summary>
        /// <returns></returns>
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        //*** Logger 관련 코드
        /// <summary>
        /// 로그를 남깁니다.
        /// </summary>
        /// <param name="msg">로그 출력문</param>
        public static void Logger(string msg)
        {
            Logger("Debug", msg);
        }

        public static void Logger(string category, string msg)
        {
            // The comparison is case-sensitive, so a category of "debug" is still written when
            // debugging is off.
            if (!MainWindow._IS_DEBUG && category.Equals("Debug")) return;

            StreamWriter sw = null;
            // The name is the day in yyyyMMdd form, so each calendar day gets its own file; the
            // location follows the current directory, which may differ from the executable's
            // folder.
            string file_path = Directory.GetCurrentDirectory() + @"\log\" + DateTime.Today.ToString("yyyyMMdd") + ".log";
            string dir_path = Directory.GetCurrentDirectory() + @"\log";

            string message;
            DirectoryInfo di = new DirectoryInfo(dir_path);
            FileInfo fi = new FileInfo(file_path);

            try
            {
                if (!di.Exists) Directory.CreateDirectory(dir_path);
                // Both branches write the same line, "yyyy-MM-dd HH:mm:ss [category] msg"; they
                // differ only in creating the file versus appending to it.
                if (!fi.Exists) //파일이 존재하지 않을 경우
                {
                    using (sw = new StreamWriter(file_path))
                    {

                        message = string.Format("{0} [{1}] {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), category, msg);

                        sw.WriteLine(message);
                        sw.Close();
                    }
                }
                else  //파일이 존재하는 경우
                {
                    using (sw = File.AppendText(file_path))
                    {
                        message = string.Format("{0} [{1}] {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), category, msg);

                        sw.WriteLine(message);
                        sw.Close();
                    }
                }
            }
            catch (Exception)
            {
                sw?.Close();
            }
        }
    }
}
