using System;

namespace Nimble.Model
{
    /// <summary>
    /// Result of an update check: the latest release and whether it is newer than this one.
    /// </summary>
    public class ReleaseInfo
    {
        private Version version = new Version(0, 0);
        private string downloadUrl;
        private string pageUrl;
        private bool updateAvailable;
        private bool failed;
        private string errorMessage;
        private string changelog;

        public ReleaseInfo()
        {
        }

        /// <summary>
        /// Reads the fields of a release line: version, download address, page address.
        /// </summary>
        public ReleaseInfo(string[] fields)
        {
            version = new Version(fields[0].Trim());
            downloadUrl = fields.Length > 1 ? fields[1].Trim() : null;
            pageUrl = fields.Length > 2 ? fields[2].Trim() : null;
        }

        public Version GetVersion() { return version; }

        public string GetDownloadUrl() { return downloadUrl; }

        /// <summary>
        /// Page of the release, opened by the shell.
        /// </summary>
        public string GetPageUrl() { return pageUrl; }

        public bool IsUpdateAvailable() { return updateAvailable; }

        public void SetUpdateAvailable(bool value) { updateAvailable = value; }

        public bool HasFailed() { return failed; }

        public void SetHasFailed(bool value) { failed = value; }

        public string GetErrorMessage() { return errorMessage; }

        public void SetErrorMessage(string value) { errorMessage = value; }

        public void SetChangelog(string value) { changelog = value; }
    }
}
