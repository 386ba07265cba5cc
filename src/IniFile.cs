/*
 * Reads and writes a Windows INI file through the kernel32 profile functions, all bound to the
 * path given at construction. The three readers double their buffer and retry until the returned
 * length proves nothing was cut off, so long lists and values are read whole. Section and key
 * lists come back as null-separated bytes, decoded with the system default code page and split on
 * '\0'.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EzWatcherClient
{
    class IniFile
    {
        public string path;

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String Section, String Key, String Value, StringBuilder Result, int Size, String FileName);

        /// <summary>
        /// Passing 0 as the key sends a null pointer, which makes the function return every key
        /// name in the section; that is why this overload takes an int key and a byte array.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String Section, int Key, String Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, String FileName);

        /// <summary>
        /// Same idea for the section: 0 means null, so the function returns all section names in
        /// the file.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString
            (int Section, String Key, String Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, String FileName);

        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public IniFile(String INIPath) { path = INIPath; }

        // Section 모두 읽어오기
        public string[] GetSectionNames()
        {
            int MAX_BUFFER = 500;
            byte[] pReturnedString;
            while (true)
            {
                pReturnedString = new byte[MAX_BUFFER];
                int nReturnValue =
                GetPrivateProfileString(
                        0,
                        "",
                        "",
                        pReturnedString,
                        MAX_BUFFER,
                        path
                );
                // For a null-separated list the function returns size - 2 when the list was
                // truncated, so only a strictly smaller count proves it all fit; otherwise the
                // buffer doubles, e.g. 500 to 1000.
                if (nReturnValue < MAX_BUFFER - 2)
                {
                    // The count leaves out the final terminator but includes the last name's '\0',
                    // so one byte is dropped to avoid an empty last entry: "a\0b\0" counts 4,
                    // keeps "a\0b" and yields two names. A count of 0 gives one empty string.
                    return Encoding.Default.GetString(pReturnedString, 0, nReturnValue - (nReturnValue > 0 ? 1 : 0)).Split('\0');
                }
                MAX_BUFFER *= 2;
            }
        }

        public string[] GetEntryNames(string section)
        {
            int MAX_BUFFER = 500;
            byte[] pReturnedString;
            while (true)
            {
                pReturnedString = new byte[MAX_BUFFER];
                int nReturnValue = GetPrivateProfileString(section, 0, "", pReturnedString, MAX_BUFFER, path);
                if (nReturnValue < MAX_BUFFER - 2)
                {
                    return Encoding.Default.GetString(pReturnedString, 0, nReturnValue - (nReturnValue > 0 ? 1 : 0)).Split('\0');
                }
                MAX_BUFFER *= 2;
            }
        }
        // 값 가져오기
        public Object GetEntryValue(string section, string entry)
        {
            int MAX_BUFFER = 250;
            StringBuilder pReturnedString;
            while (true)
            {
                pReturnedString = new StringBuilder(MAX_BUFFER);
                int nReturnValue = GetPrivateProfileString(section, entry, "", pReturnedString, MAX_BUFFER, path);
                // For a single value, truncation returns size - 1, so reaching 249 of 250 triggers
                // a retry at 500; a missing key returns the empty default.
                if (nReturnValue < MAX_BUFFER - 1)
                {
                    // RETURN VALUE
                    return pReturnedString.ToString();
                }
                MAX_BUFFER *= 2;
            }
        }

        // 값 입력하기
        public void SetValue(string sectionName, string key, string value)
        {
            // Under the Win32 function, a null value deletes the key and a null key deletes the
            // whole section.
            WritePrivateProfileString(sectionName, key,value, path);
        }
    }
}
