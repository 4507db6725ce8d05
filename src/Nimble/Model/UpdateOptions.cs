namespace Nimble.Model
{
    /// <summary>
    /// Options parsed from the command line. Each flag selects one operation or switch of the run;
    /// see Startup.MainContext.OptionState for which option sets which member.
    /// </summary>
    public class UpdateOptions
    {
        private string serverUrl;
        private string channelName;
        private string proxyHost;
        private bool notifyOnUpdate;
        private bool silentInstall;
        private bool includePrereleases;
        private bool autoCheck;
        private bool checkOnStartup;
        private bool allowRollback;
        private bool logEnabled;
        private bool verboseLogging;
        private bool useProxy;
        private bool rememberChoice;
        private bool proxyAuth;
        private bool saveCredentials;

        /// <summary>
        /// Path of the left input file.
        /// </summary>
        public string GetServerUrl() { return serverUrl; }

        public void SetServerUrl(string value) { serverUrl = value; }

        /// <summary>
        /// Path of the right input file.
        /// </summary>
        public string GetChannelName() { return channelName; }

        public void SetChannelName(string value) { channelName = value; }

        /// <summary>
        /// Path of the output file; empty writes the result to the console.
        /// </summary>
        public string GetProxyHost() { return proxyHost; }

        public void SetProxyHost(string value) { proxyHost = value; }

        public bool GetNotifyOnUpdate() { return notifyOnUpdate; }

        public void SetNotifyOnUpdate(bool value) { notifyOnUpdate = value; }

        public bool GetSilentInstall() { return silentInstall; }

        public void SetSilentInstall(bool value) { silentInstall = value; }

        public bool GetIncludePrereleases() { return includePrereleases; }

        public void SetIncludePrereleases(bool value) { includePrereleases = value; }

        public bool GetAutoCheck() { return autoCheck; }

        public void SetAutoCheck(bool value) { autoCheck = value; }

        public bool GetCheckOnStartup() { return checkOnStartup; }

        public void SetCheckOnStartup(bool value) { checkOnStartup = value; }

        public bool GetAllowRollback() { return allowRollback; }

        public void SetAllowRollback(bool value) { allowRollback = value; }

        public bool GetLogEnabled() { return logEnabled; }

        public void SetLogEnabled(bool value) { logEnabled = value; }

        public bool GetVerboseLogging() { return verboseLogging; }

        public void SetVerboseLogging(bool value) { verboseLogging = value; }

        public bool GetUseProxy() { return useProxy; }

        public void SetUseProxy(bool value) { useProxy = value; }

        public bool GetRememberChoice() { return rememberChoice; }

        public void SetRememberChoice(bool value) { rememberChoice = value; }

        public bool GetProxyAuth() { return proxyAuth; }

        public void SetProxyAuth(bool value) { proxyAuth = value; }

        public bool GetSaveCredentials() { return saveCredentials; }

        public void SetSaveCredentials(bool value) { saveCredentials = value; }
    }
}
