/*
 * Builds the first-run configuration. CreateDefaultSettings returns settings with empty histories,
 * update checks off, the EULA not accepted, the current log path, delimiters taken from resources
 * and the tool list from CreateDefaultTools. That list puts the built-in diff tool first and the
 * viewer second, followed by external tools that are switched on only when their executable is
 * found on disk. CreateSession wraps an icon and settings in a session whose names all start
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nimble.Model;
using Nimble.Utils;

/// <summary>
/// Creates data objects with default settings
/// </summary>
public static class DefaultSettingsFactory
{
    public static Settings CreateDefaultSettings()
    {
        // All three row delimiters share one resource value, and all three column delimiters share
        // another.
        return new Settings()
        {
            ResultsHistory = new MRUHistory(),
            CheckForUpdates = false,
            SessionHistory = new MRUHistory(),
            EulaAccepted = false,
            LogFilename = Logger.LogFilePath,
            Tools = CreateDefaultTools(),
            LeftColumnDelimiter = Resources.SettingsTokenDelimiter,
            RightColumnDelimiter = Resources.SettingsTokenDelimiter,
            ResultColumnDelimiter = Resources.SettingsTokenDelimiter,
            LeftRowDelimiter = Resources.SettingsLineDelimiter,
            RightRowDelimiter = Resources.SettingsLineDelimiter,
            ResultRowDelimiter = Resources.SettingsLineDelimiter
        };
    }

    // The default tool that comes with the application
    public static Tool CreateDefaultTool()
    {
        return new Tool
        {
            Title = Resources.SettingsWindowsDiff,
            Executable = Resources.SettingsWinDiff,
            Arguments = Resources.SetupDefaultArgumentsLeftRight,
            Enabled = true,
            ShowInToolbar = true
        };
    }

    public static Tool CreateViewerTool()
    {
        // The viewer is looked for beside the running executable, and it is enabled and shown in
        // the toolbar only if that file exists when the list is created.
        string exePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.ExcelExecutable);
        bool exeExists = File.Exists(exePath);
        return new Tool
        {
            Title = Resources.ExcelTool,
            Executable = exePath,
            Arguments = Resources.ExcelArguments,
            Enabled = exeExists,
            ShowInToolbar = exeExists
        };
    }

    //Creates a list of the default tools
    public static List<Tool> CreateDefaultTools()
    {
        // List order is insertion order: the default tool, then the viewer, then the external
        // tools, which all start disabled.
        List<Tool> tools = new List<Tool>();

        tools.Add(CreateDefaultTool());
        tools.Add(CreateViewerTool());
        tools.Add(new Tool
        {
            Title = Resources.SettingsWinMerge,
            Executable = Resources.SettingsWinMergeExternalPath,
            Arguments = Resources.SetupDefaultArgumentsLeftRight,
            Enabled = false,
            ShowInToolbar = false
        });
        tools.Add(new Tool
        {
            Title = Resources.SettingsKDiff3,
            Executable = Resources.SettingsKdiff3ExternalPath,
            Arguments = Resources.SetupDefaultArgumentsLeftRight,
            Enabled = false,
            ShowInToolbar = false
        });
        tools.Add(new Tool
        {
            Title = Resources.SettingsTkDiff,
            Executable = Resources.SettingsTkDiffExternalPath,
            Arguments = Resources.SetupDefaultArgumentsLeftRight,
            Enabled = false,
            ShowInToolbar = false
        });
        tools.Add(new Tool
        {
            Title = Resources.SettingsSourceGear,
            Executable = Resources.SettingsSourceGearExternalPath,
            Arguments = Resources.SetupDefaultArgumentsLeftRight,
            Enabled = false,
            ShowInToolbar = false
        });
        tools.Add(new Tool
        {
            Title = Resources.SettingsUltraCompare,
            Executable = Resources.SettingsUltraCompareExternalPath,
            Arguments = Resources.SetupDefaultArgumentsLeftRight,
            Enabled = false,
            ShowInToolbar = false
        });
        // Unlike the other tools, this one takes base, left and right arguments.
        tools.Add(new Tool
        {
            Title = Resources.SettingsWindowsMergeTool,
            Executable = Resources.SettingsWindowsMergeExternalPath,
            Arguments = Resources.SetupDefaultArgumentsBaseLeftRight,
            Enabled = false,
            ShowInToolbar = false
        });

        // This pass only turns tools on when File.Exists finds their executable and never turns
        // any off, so the default tool stays enabled even when its executable is absent. A bare
        // file name is checked against the current directory.
        foreach (Tool item in tools)
        {
            if (!File.Exists(item.Executable))
            {
                continue;
            }
            item.Enabled = true;
            item.ShowInToolbar = true;
        }

        return tools;
    }

    public static CurrentSession CreateSession(Icon defaultIcon, Settings settings)
    {
        // All four names start as empty strings rather than null.
        return new CurrentSession(defaultIcon, settings)
        {
            Name = String.Empty,
            LeftName = String.Empty,
            RightName = String.Empty,
            ResultsName = String.Empty
        };
    }
}
