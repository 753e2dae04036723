using System;
using System.IO;
using Xunit;

/// <summary>
/// This test redirects Console.Out, so it shares the "Console" collection to avoid running
/// alongside other console tests.
/// </summary>
[Collection("Console")]
public class FileTreeStoreTests
{
    static void ApplyAll(UsnJournalReader reader, FileTreeStore store)
    {
        // ReadNext gives null once no records remain, which ends the loop.
        for (UsnRecord record; (record = reader.ReadNext()) != null; ) store.ApplyChange(record);
    }

    [Fact]
    public void RebuiltIndexFollowsCreateRenameMoveAndDelete()
    {
        string root = JournalTests.MakeFolder();
        string name = Path.GetFileName(root);
        Directory.CreateDirectory(Path.Combine(root, "a", "b"));
        Directory.CreateDirectory(Path.Combine(root, "gone"));
        // The reader opens after the setup folders exist, so only changes made after the rebuild
        // come back.
        using (var reader = new UsnJournalReader(root))
        using (var store = new FileTreeStore(new VolumeHandle(root), true, new MemoryNodeStore()))
        {
            store.RebuildFromDisk();
            Directory.CreateDirectory(Path.Combine(root, "a", "new"));
            Directory.Move(Path.Combine(root, "a", "b"), Path.Combine(root, "moved"));
            Directory.Delete(Path.Combine(root, "gone"));
            ApplyAll(reader, store);

            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            store.PrintAllPaths();
            Console.SetOut(stdout);
            var paths = output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains(name + "/a/new", paths);
            Assert.Contains(name + "/moved", paths);
            Assert.DoesNotContain(name + "/a/b", paths);
            Assert.DoesNotContain(name + "/gone", paths);
            // After a full rebuild every node loads.
            Assert.True(store.TryLoadAll());
        }
    }

    [Fact]
    public void UnknownIdsAreAddedOnRenameAndMissingParentsFollowIgnoreDeletes()
    {
        string root = JournalTests.MakeFolder();
        Directory.CreateDirectory(Path.Combine(root, "before"));
        File.WriteAllText(Path.Combine(root, "file.txt"), "");
        var nodes = new MemoryNodeStore();
        using (var reader = new UsnJournalReader(root))
        using (var store = new FileTreeStore(new VolumeHandle(root), true, nodes))
        {
            Directory.Move(Path.Combine(root, "before"), Path.Combine(root, "after"));
            File.Move(Path.Combine(root, "file.txt"), Path.Combine(root, "renamed.txt"));
            File.WriteAllText(Path.Combine(root, "new.txt"), "");
            UsnRecord renamed = null;
            // ApplyChange runs in the loop step, after the body has captured the rename record.
            for (UsnRecord record; (record = reader.ReadNext()) != null; store.ApplyChange(record))
                if (record.FileName == "after") renamed = record;

            // The single entry is the renamed "after" directory. Neither the file rename nor the
            // new file adds one.
            Assert.Equal(1, nodes.CountEntries());
            // The parent of "after" was never added, so loading everything fails.
            Assert.False(store.TryLoadAll());
            ulong rootId = renamed.ParentFileReferenceNumber;
            // An unknown parent is shown as its id in angle brackets.
            Assert.Equal("<" + rootId + ">/after", store.ResolvePath(renamed.FileReferenceNumber));
            Assert.Equal("<" + rootId + ">/after", store.BuildPath(renamed.FileReferenceNumber, false));
            // With true, a missing parent throws instead of being shown as an id.
            Assert.Throws<NodeNotFoundException>(() => store.BuildPath(renamed.FileReferenceNumber, true));
        }
    }
}
