/*
 * Computes a file's MD5 as 32 lowercase hex characters, the form the manifest entries carry.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace MILELOR.Cloud.POS.Update
{
    public class Utility
    {
        /// <summary>
        /// 获取文件Md5
        /// </summary>
        public static string GetFileMd5(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter yields dash-separated uppercase pairs, so "90-01-50" becomes
                // "900150".
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "").ToLower();
            }
        }
    }
}
