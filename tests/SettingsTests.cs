/*
 * Tests that settings start from defaults when no file is stored, survive a save and load round
 * trip, and stay locked when the stored activation code is not a key. Each test deletes the stored
 * file first, so every load before a save starts from defaults rather than from another test's
 * output.
 */
using System.Collections.Generic;
using System.IO;
using Nimble;
using Nimble.Model;
using Nimble.Snippets;
using Nimble.Utils;
using Xunit;

// Several tests save and load the one settings file under HOME, so they do not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    // The stored settings file under the test run's temporary HOME.
    private static string StoredSettings()
    {
        return Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665827));
    }

    // Removes the stored settings so a load starts fresh.
    private static void DeleteStoredSettings()
    {
        // File.Delete raises no error when the file is absent, so a first run with nothing stored
        // still gets past this step.
        File.Delete(StoredSettings());
    }

    [Fact]
    public void StartWithoutArgumentsLoadsDefaultsAndHandsTheMainWindowToTheMessageLoop()
    {
        DeleteStoredSettings();
        // The context is built with an empty argument array, and the using block disposes it once
        // the assertions are done.
        using (Startup.MainContext context = new Startup.MainContext(new string[0]))
        {
            // Assert.IsType requires exactly frmMain, not a subclass, and returns the cast form
            // for the checks below.
            frmMain form = Assert.IsType<frmMain>(context.MainForm);
            Settings settings = form.GetSettings();
            Assert.False(settings.EulaAccepted);
            Assert.False(settings.CheckForUpdates);
            Assert.True(settings.IsLocked);
            Assert.Equal("\t", settings.LeftColumnDelimiter);
            Assert.Equal("\r\n", settings.ResultRowDelimiter);
            Assert.True(settings.Tools[0].Enabled);
            Assert.NotNull(form.GetExecutor());
        }
    }

    [Fact]
    public void SavedSettingsLoadBackWithPaneTextAndSortItems()
    {
        DeleteStoredSettings();
        // This load yields defaults because the file was just deleted, so only the fields changed
        // below are checked after reloading.
        Settings settings = IOUtils.LoadSettings();
        settings.EulaAccepted = true;
        settings.Left = "b\r\na";
        settings.CustomLeftSortSettings = new SortSettings
        {
            SortCaseSensitive = true,
            SortItems = new List<SortItem> { new SortItem(2) { ColIndex = 1, Descending = true, SortAs = SortAs.Number } }
        };
        IOUtils.SaveSettings(settings);

        // Loading asks for reading alone, so a file that another reader holds (or that is
        // read-only) still loads.
        Settings loaded;
        using (new FileStream(StoredSettings(), FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            loaded = IOUtils.LoadSettings();
        }
        Assert.True(loaded.EulaAccepted);
        Assert.Equal("b\r\na", loaded.Left);
        Assert.True(loaded.CustomLeftSortSettings.SortCaseSensitive);
        SortItem item = Assert.Single(loaded.CustomLeftSortSettings.SortItems);
        // Packing the four values into object arrays compares index, column, direction and sort
        // kind element by element in a single assertion.
        Assert.Equal(new object[] { 2, 1, true, SortAs.Number }, new object[] { item.index, item.ColIndex, item.Descending, item.SortAs });
    }

    [Fact]
    public void LicenceStaysLockedWithAStoredCodeThatIsNoKey()
    {
        DeleteStoredSettings();
        Settings settings = IOUtils.LoadSettings();
        settings.UniqueCode = "user";
        settings.ActivationCode = "not-a-key";
        // The check already fails before saving, so the file written next holds a code that does
        // not unlock.
        Assert.False(settings.CheckLicense());
        IOUtils.SaveSettings(settings);

        Settings loaded = IOUtils.LoadSettings();
        Assert.Equal("not-a-key", loaded.ActivationCode);
        // The reloaded code is kept as text, yet the settings still come back locked.
        Assert.True(loaded.IsLocked);
    }
}
