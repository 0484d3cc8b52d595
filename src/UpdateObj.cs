/*
 * Shapes the update manifest for JSON deserialization: a list of entries, each pairing a file name
 * with its expected MD5 hex.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Update
{
    /// <summary>
    /// 更新信息
    /// </summary>
    public class UpdateObj
    {
        public List<UpdataFile> ListFiles { get; set; }
    }

    /// <summary>
    /// 更新文件：名称及Md5
    /// </summary>
    public class UpdataFile
    {
        public string sFilename { get; set; }

        public string sMd5 { get; set; }
    }
}
