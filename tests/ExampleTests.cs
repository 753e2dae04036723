using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Sharing the "Console" collection keeps xUnit from running these tests in parallel with other
/// tests that redirect the console.
/// </summary>
[Collection("Console")]
public class ExampleTests
{
    /// <summary>Standard input whose every line first makes one change on disk.</summary>
    class ChangingInput : TextReader
    {
        public Queue<Action> Changes = new Queue<Action>();
        /// <summary>
        /// Each line applies the next queued change first, then returns an empty line. An empty
        /// queue gives null, which is end of input.
        /// </summary>
        public override string ReadLine()
        {
            if (Changes.Count == 0) return null;
            Changes.Dequeue()();
            return "";
        }
    }

    /// <summary>
    /// All three streams are swapped and restored in finally, so a failing run does not leave later
    /// tests writing here. Errors go to the same writer, so the refusal message can be checked.
    /// </summary>
    static int Run(string folder, TextReader input, TextWriter output)
    {
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out, stderr = Console.Error;
        Console.SetIn(input);
        Console.SetOut(output);
        Console.SetError(output);
        try
        {
            // The folder is the only argument, and the int return is the exit code.
            return (int)Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new[] { folder } });
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
    }

    [Fact]
    public void ExamplePrintsTheTreeAsItChanges()
    {
        string root = JournalTests.MakeFolder();
        string name = Path.GetFileName(root);
        Directory.CreateDirectory(Path.Combine(root, "a"));
        var input = new ChangingInput();
        input.Changes.Enqueue(() => Directory.CreateDirectory(Path.Combine(root, "made")));
        input.Changes.Enqueue(() => Directory.Move(Path.Combine(root, "a"), Path.Combine(root, "made", "b")));
        var output = new StringWriter();

        Assert.Equal(0, Run(root, input, output));
        string[] lines = output.ToString().Split('\n');
        Assert.Contains(lines, line => line.StartsWith("made["));
        Assert.Contains(name + "/made", lines);
        // The last line naming the old path must come before the new path, so the tree is printed
        // again after the move.
        Assert.True(Array.LastIndexOf(lines, name + "/a") < Array.IndexOf(lines, name + "/made/b"));
    }

    [Fact]
    public void ExampleStopsOnAFolderThatIsNotNtfs()
    {
        var output = new StringWriter();
        Assert.Equal(1, Run(JournalTests.MakeFolder(ntfs: false, journalActive: false), new StringReader(""), output));
        Assert.Contains("unsupported file system type", output.ToString());
    }
}
