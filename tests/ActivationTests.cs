/*
 * Checks that wrong activation codes are refused without unlocking or saving the settings. It also
 * checks that the checksum behind activation ignores the letter case of its three text inputs, is
 * itself lowercase, and matches only as exact text.
 */
using System;
using System.IO;
using Nimble;
using Nimble.Model;
using Nimble.Utils;
using Xunit;

public class ActivationTests
{
    [Fact]
    public void ManualActivationRefusesAWrongCodeAndLeavesTheSettingsLockedAndUnsaved()
    {
        Settings settings = DefaultSettingsFactory.CreateDefaultSettings();
        settings.UniqueCode = "earlier";
        settings.ActivationCode = "stale";
        // A fresh Guid as the left text marks this run, so finding it in the stored settings file
        // would prove that the refused activation saved the settings.
        settings.Left = Guid.NewGuid().ToString();
        ActivationForm2 form = new ActivationForm2(settings, "0123-4567-89ab-cdef");
        Assert.Equal("0123-4567-89ab-cdef", form.codeTextBox.Text);
        Assert.Equal(AppInfo.GetMachineName(), form.machineNameTextBox.Text);

        // A padded wrong code and a null code must both fail, and neither may unlock the settings
        // or replace the two codes set above.
        Assert.False(form.TryActivate(" wrong "));
        Assert.False(form.TryActivate(null));
        Assert.True(settings.IsLocked);
        Assert.Equal("earlier", settings.UniqueCode);
        Assert.Equal("stale", settings.ActivationCode);
        string stored = Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665827));
        // Passes when the file is absent or lacks this run's marker, so a file left by another run
        // cannot fail the test.
        Assert.False(File.Exists(stored) && File.ReadAllText(stored).Contains(settings.Left));
    }

    [Fact]
    public void CheckLicenseStaysLockedForAMissingOrWrongCode()
    {
        Settings settings = new Settings();
        Assert.True(settings.IsLocked);
        // A new Settings has neither code, and the check stays false as each code in turn is
        // filled with a value that does not match.
        Assert.False(settings.CheckLicense());
        settings.UniqueCode = "0123-4567-89ab-cdef";
        Assert.False(settings.CheckLicense());
        settings.ActivationCode = "wrong";
        Assert.False(settings.CheckLicense());
        Assert.True(settings.IsLocked);
    }

    [Fact]
    public void ChecksumIgnoresCaseButNotAnyInputAndMatchesOnlyExactly()
    {
        string sum = IOUtils.ComputeChecksum("Other", "AbC", "Host", 2);
        Assert.Equal(sum, IOUtils.ComputeChecksum("other", "aBc", "HOST", 2));
        Assert.Equal(sum.ToLowerInvariant(), sum);
        Assert.NotEqual(sum, IOUtils.ComputeChecksum("Other", "AbD", "Host", 2));
        Assert.NotEqual(sum, IOUtils.ComputeChecksum("Other", "AbC", "Host2", 2));
        Assert.NotEqual(sum, IOUtils.ComputeChecksum("Other", "AbC", "Host", 3));
        Assert.NotEqual(sum, IOUtils.ComputeChecksum("Other2", "AbC", "Host", 2));

        Assert.True(IOUtils.MatchesHash(sum, "Other", "abc", "host", 2));
        // The checksum is compared as exact text, so uppercasing the lowercase sum breaks the
        // match, and a null sum never matches.
        Assert.False(IOUtils.MatchesHash(sum.ToUpperInvariant(), "Other", "abc", "host", 2));
        Assert.False(IOUtils.MatchesHash(null, "Other", "abc", "host", 2));
        // A null second input hashes the same as an empty string.
        Assert.True(IOUtils.MatchesHash(IOUtils.ComputeChecksum("Other", "", "Host", 2), "Other", null, "Host", 2));
    }
}
