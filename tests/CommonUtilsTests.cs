using System;
using System.IO;
using System.Linq;
using System.Net;
using Net.Cydalor.CommonUtils.CppCli;
using Net.Cydalor.CommonUtils.Win32;
using Xunit;

public class CommonUtilsTests
{
    [Fact]
    public unsafe void ClrStringCopiesToUnmanagedUtf16AndBack()
    {
        // The text mixes accented Latin and CJK characters, so a copy that narrowed characters to
        // single bytes would not round-trip.
        using (var managed = new ClrString("Grüße, 世界"))
        {
            Assert.Equal("Grüße, 世界", new ClrString(managed.LPCW).Str);
            // The count of 5 cuts the copy after "Grüße", so this constructor reads a given number
            // of UTF-16 units rather than up to the terminator.
            Assert.Equal("Grüße", new ClrString(managed.LPCT, 5).Str);
        }
    }

    [Fact]
    public void VolumeInfoOfATemporaryFolderIsItsMount()
    {
        string folder = JournalTests.MakeFolder(ntfs: false, journalActive: false);
        // Picks the mount with the longest mount point that prefixes the folder. Appending "/" to
        // both sides keeps "/tmpx" from matching "/tmp", and the root "/" trims to "" and matches
        // every path.
        var mount = File.ReadAllLines("/proc/self/mounts").Select(line => line.Split(' '))
            .Where(field => (folder + "/").StartsWith(field[1].TrimEnd('/') + "/")).OrderBy(field => field[1].Length).Last();
        Win32VolumeInformation info = Win32IoUtils.GetVolumeInfoForPath(folder);
        Assert.True(info.IsReady);
        // StartsWith is used because the reported root may carry a trailing separator.
        Assert.StartsWith(mount[1], info.RootPathName);
        Assert.Equal(mount[2], info.FileSystemName);
        // A tmpfs mount is expected as a RAM drive, and any other file system as fixed.
        Assert.Equal(mount[2] == "tmpfs" ? DriveType.Ram : DriveType.Fixed, info.DriveType);
        Assert.Contains(", FS=" + mount[2] + ", Flags={SupportsCaseSensitive,", info.ToString());
    }

    [Fact]
    public void VolumeInfoOfAStandInNtfsRootSaysNtfs()
    {
        string root = JournalTests.MakeFolder();
        Directory.CreateDirectory(Path.Combine(root, "sub"));
        // A folder holding "$Extend" counts as its own volume root, so the volume path of "sub" is
        // that folder with a backslash appended.
        Assert.Equal(root + "\\", Win32IoUtils.GetVolumePathNameFor(Path.Combine(root, "sub")));
        Win32VolumeInformation info = Win32IoUtils.GetVolumeInfoForPath(Path.Combine(root, "sub"));
        Assert.Equal("NTFS", info.FileSystemName);
        Assert.Equal(Path.GetFileName(root), info.VolumeName);
    }

    [Fact]
    public void AVolumeThatCannotBeReadIsNotReadyWithItsReason()
    {
        var info = new Win32VolumeInformation("/no/such/volume");
        Assert.False(info.IsReady);
        Assert.False(string.IsNullOrWhiteSpace(info.NotReadyReason));
        // Even an unreadable path gains a trailing backslash. The reason loses its trailing
        // newline before it is embedded.
        Assert.Equal("[VolumeInfo: /no/such/volume\\, Not ready: " + info.NotReadyReason.TrimEnd('\n') + "]", info.ToString());
    }

    [Fact]
    public void ParseNetShareInfoFromStringSplitsAUncName()
    {
        NetShareInfo share = Win32NetUtils.ParseNetShareInfoFromString(@"\\localhost\share\dir\file");
        Assert.Equal("localhost", share.ServerName);
        Assert.Equal(@"\\localhost\share", share.ConnectionName);
        Assert.Equal(@"\\localhost\share\dir\file", share.UNCName);
        Assert.True(IPAddress.IsLoopback(share.IPAddress));
        // A one-character share name is kept whole.
        Assert.Equal(@"\\localhost\s", Win32NetUtils.ParseNetShareInfoFromString(@"\\localhost\s\dir").ConnectionName);
        share = Win32NetUtils.ParseNetShareInfoFromString(@"\\localhost\share");
        Assert.Equal("localhost", share.ServerName);
        // A name that ends at the share gives no connection name. Only a path below the share
        // yields one.
        Assert.Null(share.ConnectionName);
        Assert.Equal("localhost", Win32NetUtils.ParseNetShareInfoFromString(@"\\localhost").ServerName);
        // A name without the leading double backslash is rejected.
        Assert.Throws<ArgumentException>(() => Win32NetUtils.ParseNetShareInfoFromString("share/dir/file"));
    }

    [Fact]
    public void ExtractServerNameFromUncNameCases()
    {
        Assert.Equal("srv", Win32NetUtils.ExtractServerNameFromUNCName(@"\\srv\share\dir"));
        Assert.Equal("srv", Win32NetUtils.ExtractServerNameFromUNCName(@"\\srv"));
        // A path that is not UNC gives an empty server name. Only null throws.
        Assert.Equal("", Win32NetUtils.ExtractServerNameFromUNCName(@"C:\srv\share"));
        Assert.Throws<ArgumentNullException>(() => Win32NetUtils.ExtractServerNameFromUNCName(null));
    }

    [Fact]
    public void ALocalFileIsOnNoShare()
    {
        string file = Path.GetTempFileName();
        // A local file is on no share and is reported as an IOException with a message.
        var error = Assert.Throws<IOException>(() => Win32NetUtils.GetNetShareInfoForFileInfo(new FileInfo(file)));
        Assert.False(string.IsNullOrWhiteSpace(error.Message));
        Assert.Equal(@"\\localhost\share", Win32NetUtils.GetNetShareInfoForFileName(@"\\localhost\share\x").ConnectionName);
    }
}
