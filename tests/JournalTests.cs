using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

public class JournalTests
{
    /// <summary>
    /// A GUID name keeps each call's folder apart. "$Extend" makes the folder count as NTFS, and
    /// "$Extend/$UsnJrnl" makes its journal count as active.
    /// </summary>
    internal static string MakeFolder(bool ntfs = true, bool journalActive = true)
    {
        string root = Path.Combine(Path.GetTempPath(), "usn-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        if (ntfs) Directory.CreateDirectory(Path.Combine(root, "$Extend"));
        if (journalActive) File.WriteAllText(Path.Combine(root, "$Extend", "$UsnJrnl"), "");
        return root;
    }

    static List<UsnRecord> ReadAll(UsnJournalReader reader)
    {
        var records = new List<UsnRecord>();
        for (UsnRecord record; (record = reader.ReadNext()) != null; ) records.Add(record);
        return records;
    }

    [DllImport("libc")]
    static extern long readlink(string path, byte[] buffer, long size);

    /// <summary>
    /// Scans this process's descriptors in /proc/self/fd to see whether a path is still held open.
    /// </summary>
    static bool IsOpen(string path) => Directory.GetFileSystemEntries("/proc/self/fd").Any(fd =>
    {
        var target = new byte[4096];
        // readlink writes no terminator and returns the byte count, or -1 on failure, so only the
        // first length bytes are decoded.
        long length = readlink(fd, target, target.Length);
        return length > 0 && Encoding.UTF8.GetString(target, 0, (int)length) == path;
    });

    [Fact]
    public void OpeningRefusesAFolderThatIsNotNtfsAndOneThatCannotBeOpened()
    {
        string plain = MakeFolder(ntfs: false, journalActive: false);
        var notNtfs = Assert.Throws<ArgumentException>(() => new NtfsVolume(plain));
        Assert.StartsWith("unsupported file system type: ", notNtfs.Message);
        // A refused constructor must not leave the folder open.
        Assert.False(IsOpen(plain));
        var missing = Assert.Throws<ArgumentException>(() => new VolumeHandle("/no/such/volume"));
        Assert.StartsWith("could not open: ", missing.Message);
        using (var handle = new VolumeHandle(MakeFolder()))
            Assert.Matches(@"^\[C:; \d+; NTFS\]$", handle.ToString());
    }

    [Fact]
    public void JournalDataComesFromTheVolumeAndAnInactiveJournalIsTyped()
    {
        string root = MakeFolder();
        using (var volume = new NtfsVolume(root))
        using (var reader = new UsnJournalReader(root))
        {
            UsnJournalData data = volume.GetJournalData();
            Assert.NotEqual(0ul, data.UsnJournalId);
            Assert.Equal(data.UsnJournalId, reader.GetJournalData().UsnJournalId);
            Assert.True(data.MaxUsn > data.NextUsn);
            Assert.Contains(" UsnJournalId=" + data.UsnJournalId, data.ToString());
        }
        using (var inactive = new NtfsVolume(MakeFolder(journalActive: false)))
            Assert.Throws<JournalNotActiveException>(() => inactive.GetJournalData());
    }

    [Fact]
    public void ReadNextReturnsEachChangeThenNull()
    {
        string root = MakeFolder();
        Directory.CreateDirectory(Path.Combine(root, "old"));
        Directory.CreateDirectory(Path.Combine(root, "gone"));
        using (var reader = new UsnJournalReader(root))
        {
            // A reader with the default start begins at the journal's end, so changes made before
            // it opened are not returned.
            Assert.Null(reader.ReadNext());
            Directory.CreateDirectory(Path.Combine(root, "new"));
            Directory.Move(Path.Combine(root, "old"), Path.Combine(root, "renamed"));
            Directory.Delete(Path.Combine(root, "gone"));

            var records = ReadAll(reader);
            var reasons = records.ConvertAll(r => r.FileName + ":" + r.Reason.ToString("x"));
            Assert.Equal(4, records.Count);
            // 0x100 is file create, 0x200 is delete and 0x80000000 is close. A rename gives an
            // old-name record (0x1000) directly followed by a new-name record (0x2000) with close.
            Assert.Contains("new:80000100", reasons);
            Assert.Contains("gone:80000200", reasons);
            Assert.Equal(reasons.IndexOf("old:1000") + 1, reasons.IndexOf("renamed:80002000"));
            Assert.All(records, r => Assert.True(r.HasAttribute(NodeFlags.Directory) && r.MajorVersion == 2));
            Assert.Equal(reader.GetJournalData().NextUsn, reader.GetNextUsn());
            Assert.Null(reader.ReadNext());
        }
    }

    [Fact]
    public void ReaderBuffersAtMostOneRefillAndMovesItsStartUsn()
    {
        string root = MakeFolder();
        // A start USN of 0 reads from the beginning of the journal.
        using (var reader = new UsnJournalReader(root, 0))
        {
            for (int i = 0; i < 30; i++) Directory.CreateDirectory(Path.Combine(root, "d" + i));
            UsnRecord first = reader.ReadNext();
            Assert.Equal(0, first.Usn);
            // One refill takes 25 of the 30 records and hands one out, leaving 24.
            Assert.Equal(24, reader.CountBuffered());
            long next = reader.GetNextUsn();
            Assert.Equal(reader.ReadNext().Usn, next);
            reader.ClearBuffered();
            // Clearing drops the buffered records without rereading them, so only the 5 records
            // past the first refill remain.
            Assert.Equal(5, ReadAll(reader).Count);
            // Setting the start USN back rewinds the reader to the first record.
            reader.SetStartUsn(first.Usn);
            Assert.Equal(first.FileName, reader.ReadNext().FileName);
        }
    }

    [Fact]
    public void AReaderOfAnotherJournalGetsUsnIdMismatch()
    {
        string root = MakeFolder();
        ulong current = new UsnJournalReader(root).GetJournalData().UsnJournalId;
        using (var reader = new UsnJournalReader(current + 1, root, 0))
        {
            // The wrong id is accepted by the constructor and reported on the first read.
            var mismatch = Assert.Throws<UsnIdMismatchException>(() => reader.ReadNext());
            Assert.Equal(current + 1, mismatch.ExpectedId);
            Assert.Equal(current, mismatch.FoundId);
        }
    }
}
