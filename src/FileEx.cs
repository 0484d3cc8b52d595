/*
 * Decides whether the files beside an update manifest already match it. The manifest JSON is read,
 * and each file in the manifest's folder is hashed. Every manifest entry that has a local file
 * must then have the same MD5, compared without case or surrounding spaces. GetUpdataInfo exposes
 * the same manifest read to callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace MILELOR.Cloud.POS.Update
{
    public class FileEx
    {
        /// <summary>
        /// 验证文件是否是最新
        /// </summary>
        /// <param name="checkPath">更新信息文件路径</param>
        public bool CheckUpdataFiles(string checkPath)
        {
            bool result = false;
            try
            {
                // A missing manifest counts as up to date, so true is returned without hashing
                // anything.
                if (!File.Exists(checkPath))
                {
                    result = true;
                    return result;
                }
                var updateObj = GetUpdateObj(checkPath);
                // Local files are looked up in the manifest's own directory only, not in
                // subfolders.
                var fileLst = GetLocalFileLst(Path.GetDirectoryName(checkPath));
                foreach (var updataFile in updateObj.ListFiles)
                {
                    var localArr = fileLst.Where(p => p.Key.ToLower().Trim() == updataFile.sFilename.ToLower().Trim());
                    if (localArr != null)
                    {
                        var local = localArr.FirstOrDefault();
                        // An entry with no local file yields a default pair with a null key, so it
                        // is skipped rather than failing the check; BwUpDate.exe is never
                        // compared.
                        if (!(string.IsNullOrWhiteSpace(local.Key)) && (local.Key != "BwUpDate.exe"))
                        {
                            if (local.Value.ToLower().Trim() != updataFile.sMd5.ToLower().Trim())
                            {
                                Log.Write("验证不通过文件，" + updataFile.sFilename + "待更新文件Md5：" + updataFile.sMd5 + "已经更新文件Md5：" + local.Value);
                                // The first mismatch ends the check with false, so later entries
                                // are neither compared nor logged.
                                return result;
                            }
                            else
                            {
                                Log.Write(updataFile.sFilename + "   验证通过文件");
                            }
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreadable file or manifest, is reported as not up to
                // date.
                result = false;
                Log.Write("验证文件失败：" + ex);
            }
            return result;
        }

        private UpdateObj GetUpdateObj(string checkPath)
        {
            string jsonStr = string.Empty;
            // The whole file is read as UTF-8 text before the stream is disposed.
            using (FileStream filestr = new FileStream(checkPath, FileMode.Open))
            {
                StreamReader sr = new StreamReader(filestr, Encoding.UTF8);
                jsonStr = sr.ReadToEnd();
            }
            return JsonHelp.ToObj<UpdateObj>(jsonStr);
        }

        /// <summary>
        /// 获取本地文件名称列表
        /// </summary>
        private Dictionary<string, string> GetLocalFileLst(string dirPath)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string[] files = Directory.GetFiles(dirPath);
            foreach (var file in files)
            {
                // Keys are bare file names, so the manifest file itself is also hashed.
                dic.Add(Path.GetFileName(file), Utility.GetFileMd5(file));
            }
            return dic;
        }

        /// <summary>
        /// 获取更新文件信息
        /// </summary>
        public UpdateObj GetUpdataInfo(string checkPath)
        {
            return GetUpdateObj(checkPath);
        }
    }
}
