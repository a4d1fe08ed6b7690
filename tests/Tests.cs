/*
 * Runs the example as a separate dotnet process and checks its standard output for the plugin's
 * load line and for the spawned cap's name and position.
 */
using System.Diagnostics;
using Xunit;

public class Tests
{
    [Fact]
    public void ExampleStartsThePluginThenSpawnsTheFirstCapThatFitsOnTheSpawner()
    {
        var output = Process.Start(new ProcessStartInfo("dotnet", "run ../../../../examples/Example.cs") { RedirectStandardOutput = true })!
            .StandardOutput.ReadToEnd();
        Assert.Contains("Plugin EndCape 1.0.0 is loaded!\n", output);
        Assert.Contains("Spawned low cap at 0, 0\n", output);
    }
}
