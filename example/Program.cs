/*
 * Prints whether the manifest named by the first argument passes the check, then each listed file
 * name with its MD5.
 */
using System;
using System.IO;
using MILELOR.Cloud.POS.Update;

class Program
{
    static void Main(string[] args)
    {
        FileEx fileEx = new FileEx();
        Console.WriteLine(fileEx.CheckUpdataFiles(args[0]));
        // Entries are listed only when the manifest exists; an empty argument array throws at
        // args[0].
        if (File.Exists(args[0]))
        {
            foreach (var updataFile in fileEx.GetUpdataInfo(args[0]).ListFiles)
            {
                Console.WriteLine(updataFile.sFilename + " " + updataFile.sMd5);
            }
        }
    }
}
