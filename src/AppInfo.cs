using System;
using System.Reflection;

/// <summary>
/// Name, version and web addresses of the program.
/// </summary>
internal static class AppInfo
{
    /// <summary>
    /// Name of the data folder; also used in titles and messages.
    /// </summary>
    public const string DataFolderName = "Nimble";

    /// <summary>
    /// Licence level that keys are issued for.
    /// </summary>
    public const int DefaultLevel = 1;

    private const string Site = "http://vendor.example/";

    public static Version GetVersion()
    {
        return Assembly.GetExecutingAssembly().GetName().Version;
    }

    public static string GetMachineName()
    {
        return Environment.MachineName;
    }

    public static string GetProduct()
    {
        return DataFolderName;
    }

    public static string GetTitle()
    {
        return DataFolderName + " " + GetVersion().ToString();
    }

    /// <summary>
    /// Web site of the vendor.
    /// </summary>
    public static string GetSiteUrl()
    {
        return Site;
    }

    /// <summary>
    /// Support page.
    /// </summary>
    public static string GetSupportUrl()
    {
        return Site + "support";
    }

    /// <summary>
    /// Purchase page.
    /// </summary>
    public static string GetPurchaseUrl()
    {
        return Site + "buy";
    }

    /// <summary>
    /// Address the update check downloads the latest release line from.
    /// </summary>
    public static string GetVersionCheckUrl()
    {
        return Site + "version.txt";
    }
}
