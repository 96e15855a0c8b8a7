/*
 * Keeps one text file per camera ID in the application's base directory; ID 2 maps to
 * "Rectify2.txt". Reading a missing file gives an empty string, and saving a null or empty string
 * deletes the file.
 */
using System;
using System.IO;

namespace Rectifty.Definer
{
    /// <summary>
    /// 纠正字符串的保存：每个相机一个文件，放在程序目录下。
    /// </summary>
    public static class StaticDefine
    {
        private static string getRectifyFile(int nID)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rectify" + nID + ".txt");
        }

        public static string getRectifyString(int nID)
        {
            string strFile = getRectifyFile(nID);
            return File.Exists(strFile) ? File.ReadAllText(strFile) : "";
        }

        /// <summary>
        /// 空字符串删除该相机的纠正字符串。
        /// </summary>
        public static void setRectifyString(string str, int nID)
        {
            string strFile = getRectifyFile(nID);
            if (string.IsNullOrEmpty(str))
            {
                // File.Delete does not throw when the file is already absent.
                File.Delete(strFile);
            }
            else
            {
                File.WriteAllText(strFile, str);
            }
        }
    }
}
