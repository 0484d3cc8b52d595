/*
 * Checks FileEx against manifests written into a per-test temp directory, which Dispose deletes
 * afterwards since xUnit builds a fresh instance for each test. Manifest lays down the shared
 * sample files and the manifest; Entry formats one list item.
 */
using System;
using System.IO;
using MILELOR.Cloud.POS.Update;
using Xunit;

public class FileExTests : IDisposable
{
    // MD5 of "abc" and of "a"
    const string Abc = "900150983cd24fb0d6963f7d28e17f72";
    const string A = "0cc175b9c0f1b6a831c399e269772661";

    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    string Manifest(string json)
    {
        // a.dll holds "abc" so its MD5 equals Abc; BwUpDate.exe gets the same content.
        File.WriteAllText(Path.Combine(dir, "a.dll"), "abc");
        File.WriteAllText(Path.Combine(dir, "BwUpDate.exe"), "abc");
        string path = Path.Combine(dir, "update.json");
        File.WriteAllText(path, json);
        return path;
    }

    static string Entry(string name, string md5)
    {
        return "{\"sFilename\":\"" + name + "\",\"sMd5\":\"" + md5 + "\"}";
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    [Fact]
    public void CheckUpdataFiles_TrueUntilAFileChanges()
    {
        string path = Manifest("{\"ListFiles\":[" + Entry("a.dll", Abc) + "," + Entry("b.dll", A) + "]}");
        File.WriteAllText(Path.Combine(dir, "b.dll"), "a");
        Assert.True(new FileEx().CheckUpdataFiles(path));

        // Rewriting b.dll as "b" breaks its match with A, so the check must fail and log that
        // entry.
        File.WriteAllText(Path.Combine(dir, "b.dll"), "b");
        Assert.False(new FileEx().CheckUpdataFiles(path));
        // The log sits beside the test binary under today's date, as Log.Write names it.
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        Assert.Contains("验证不通过文件，b.dll待更新文件Md5：" + A, File.ReadAllText(log));
    }

    [Fact]
    public void GetUpdataInfo_ReadsEntries()
    {
        UpdateObj info = new FileEx().GetUpdataInfo(Manifest("{\"ListFiles\":[" + Entry("a.dll", Abc) + "]}"));
        Assert.Equal("a.dll", Assert.Single(info.ListFiles).sFilename);
        Assert.Equal(Abc, info.ListFiles[0].sMd5);
    }

    /// <summary>
    /// Expected: a padded uppercase name fails; a padded uppercase hash passes; a missing file
    /// passes; BwUpDate.exe passes despite a mismatched hash.
    /// </summary>
    [Theory]
    [InlineData(" A.DLL ", A, false)]
    [InlineData("a.dll", " 900150983CD24FB0D6963F7D28E17F72 ", true)]
    [InlineData("missing.dll", A, true)]
    [InlineData("BwUpDate.exe", A, true)]
    public void CheckUpdataFiles_Rules(string name, string md5, bool expected)
    {
        Assert.Equal(expected, new FileEx().CheckUpdataFiles(Manifest("{\"ListFiles\":[" + Entry(name, md5) + "]}")));
    }

    [Fact]
    public void CheckUpdataFiles_NoManifestTrue_BrokenManifestFalse()
    {
        // An absent manifest counts as passing, while unparseable JSON counts as failing.
        Assert.True(new FileEx().CheckUpdataFiles(Path.Combine(dir, "none.json")));
        Assert.False(new FileEx().CheckUpdataFiles(Manifest("not json")));
    }
}
