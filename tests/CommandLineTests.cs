/*
 * Starts the built program as a separate process to check its exit codes and printed usage. It
 * also drives the command-line option parser and the line wrapper directly, to pin down how flags,
 * values and extra arguments are split.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class CommandLineTests
{
    // Starts the built program as a user would, under Mono with a fresh HOME, and returns its
    // exit code and what it printed.
    private static int Run(string argument, out string output)
    {
        // Climbs four folders from the test output folder and into the program's Debug net48
        // build, so the program must be built before these tests run.
        string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "src", "bin", "Debug", "net48", "Nimble.exe"));
        // A new empty folder serves as HOME, so each run gets its own per-user folders under Mono.
        string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + argument)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        info.EnvironmentVariables["HOME"] = home;
        using (Process process = Process.Start(info))
        {
            // Output is read to the end before waiting, so a full output pipe cannot stall the
            // child while the test waits for it to exit.
            output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    [Fact]
    public void HelpListsEveryOptionAndExitsZero()
    {
        string output;
        Assert.Equal(0, Run("--1693678639", out output));
        Assert.Contains("1693663568", output);
        // Each name must appear with the double dash and two trailing spaces, which is how one row
        // of the option list is laid out.
        foreach (string name in new[] { "1693677890", "1693677699", "1693677774", "1693677628", "1693679525",
            "1693679612", "1693679462", "1693679272", "1693679355", "1693679115", "1693678995", "1693678880",
            "1693678973", "1693678732", "1693678840", "1693678639" })
        {
            Assert.Contains("--" + name + "  ", output);
        }
    }

    [Fact]
    public void StrayArgumentIsNamedWithTheUsageAndExitsOne()
    {
        string output;
        Assert.Equal(1, Run("stray", out output));
        // The stray argument is printed directly after the message text with no space between, and
        // the usage follows it.
        Assert.Contains("1693663667stray", output);
        Assert.Contains("--1693678639", output);
    }

    [Fact]
    public void ParsedRunStopsAtTheLicenceCheck()
    {
        string output;
        // Exit code 254 and this message show that parsing succeeded and the run stopped at the
        // licence check.
        Assert.Equal(254, Run("--1693677628", out output));
        Assert.Contains("1693664172", output);
    }

    [Fact]
    public void ParserHandsFlagsValuesAndExtras()
    {
        string flag = "unset", value = null;
        Mono.Options.OptionSet set = new Mono.Options.OptionSet
        {
            { "f", "d", v => flag = v },
            { "o=", "d", v => value = v },
        };
        // x follows a flag that takes no value and /y names no option, so both end up in Extra, in
        // their given order.
        set.Parse(new[] { "-f", "x", "--o", "out.txt", "/y" });
        Assert.Equal("f", flag);
        Assert.Equal("out.txt", value);
        Assert.Equal(new[] { "x", "/y" }, set.Extra);

        // -f- sets the flag to null and --o=v gives the value inline, while --f=1 and --o- do not
        // fit their options and are left in Extra.
        set.Parse(new[] { "-f-", "--o=v", "--f=1", "--o-" });
        Assert.Null(flag);
        Assert.Equal("v", value);
        Assert.Equal(new[] { "--f=1", "--o-" }, set.Extra);

        // A value-taking option at the very end has no value, so parsing throws, and the exception
        // carries that option as its payload.
        ReleaseException ex = Assert.Throws<ReleaseException>(() => set.Parse(new[] { "--o" }));
        Assert.Same(set["o"], ex.GetPayload());
    }

    [Fact]
    public void WrapWithoutWidthsSplitsAtEachNewline()
    {
        // With no widths given, the text is only split at each newline.
        Assert.Equal(new[] { "ab", "cd" }, TextWrapper.SplitLines("ab\ncd", new int[0]));
    }
}
