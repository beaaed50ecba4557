// Test helper: starts the game the way player/ does, on a fresh data folder, and types commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
    public readonly string data;
    readonly StringWriter output = new StringWriter();
    Host host;

    public Play(string data = null, bool debug = false)
    {
        this.data = data ?? Path.Combine(Path.GetTempPath(), "klondike-test-" + Guid.NewGuid().ToString("N"));
        UnityEngine.Debug.quiet = true;
        Scenes.Boot(new Scenes.Options { dataPath = this.data, debug = debug });
        host = new Host(output);
        host.Frames(3);
    }

    /// <summary>Runs the commands, one a line; returns the last "show".</summary>
    public string Type(string commands)
    {
        foreach (var line in commands.Split('\n'))
        {
            output.GetStringBuilder().Clear();
            host.Command(line);
            if (output.ToString().StartsWith("?") || output.ToString().StartsWith("!")) throw new InvalidOperationException(output.ToString());
        }
        return output.ToString();
    }

    public string Show() { return Type("show"); }

    public bool Running { get { return host.Running; } }

    /// <summary>No exception was thrown in the game's code.</summary>
    public void NoErrors() { Assert.Empty(Runtime.errors); }

    /// <summary>Ends as the program ends: every object is destroyed, so the game saves.</summary>
    public void Dispose() { Runtime.Shutdown(); }

    /// <summary>Starts again on the same data folder.</summary>
    public Play Restart()
    {
        Dispose();
        return new Play(data);
    }
}
