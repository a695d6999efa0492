/*
 * Starts the built API in its own dotnet process with a database that cannot be reached, then
 * checks that it exits with an error, reports the missing licence dongle and never mentions that
 * database.
 */
using System.Diagnostics;
using Xunit;

public class StartTests
{
    [Fact]
    public void Start_without_a_dongle_stops_at_the_licence_check()
    {
        var api = Path.Combine(AppContext.BaseDirectory, "Api.dll");
        var psi = new ProcessStartInfo("dotnet", $"\"{api}\"")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        // A database name that must never be created: the start stops before it reaches the database.
        psi.Environment["ConnectionStrings__ConString"] = "Server=localhost;Database=never_reached;Connect Timeout=1";
        using var process = Process.Start(psi)!;
        // Both streams are read before waiting, so a full output pipe cannot stall the child
        // process while WaitForExit blocks.
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        Assert.True(process.WaitForExit(60_000));
        var text = output.Result + error.Result;

        Assert.NotEqual(0, process.ExitCode);
        Assert.Contains("No valid licence dongle was found", text);
        Assert.Contains("ERR_NO_ROCKEY", text);
        Assert.DoesNotContain("never_reached", text);
    }
}
