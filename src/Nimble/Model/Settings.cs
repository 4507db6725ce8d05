/*
 * Holds the application's stored preferences: left and right inputs and titles, recent-item
 * histories, external tools, delimiters, comparison and sort options, and activation data. Every
 * value except the lock flag sits behind a public read-write property, so XmlSerializer can write
 * and read the whole object. CheckLicense is the only logic: it recomputes an expected code from
 * UniqueCode and machine-dependent values and sets IsLocked from the comparison. IsLocked
 * therefore stays true on any new or freshly read instance until CheckLicense succeeds.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Nimble.Model
{
    public class Settings
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before
        /// filling its properties.
        /// </summary>
        public Settings()
        {
        }

        private bool EulaAcceptedField;
        public bool EulaAccepted { get { return EulaAcceptedField; } set { EulaAcceptedField = value; } }

        private string leftField;
        public string Left { get { return leftField; } set { leftField = value; } }

        private string leftFileField;
        public string LeftFile { get { return leftFileField; } set { leftFileField = value; } }

        private string rightField;
        public string Right { get { return rightField; } set { rightField = value; } }

        private string rightFileField;
        public string RightFile { get { return rightFileField; } set { rightFileField = value; } }
        private string leftTitleField;
        public string LeftTitle { get { return leftTitleField; } set { leftTitleField = value; } }

        private string rightTitleField;
        public string RightTitle { get { return rightTitleField; } set { rightTitleField = value; } }

        /// <summary>
        /// The three histories are null until assigned or read from a stored file that contains
        /// them.
        /// </summary>
        private MRUHistory sessionHistoryField;
        public MRUHistory SessionHistory { get { return sessionHistoryField; } set { sessionHistoryField = value; } }

        private MRUHistory resultsHistoryField;
        public MRUHistory ResultsHistory { get { return resultsHistoryField; } set { resultsHistoryField = value; } }

        private MRUHistory fileHistoryField;
        public MRUHistory FileHistory { get { return fileHistoryField; } set { fileHistoryField = value; } }

        private bool checkForUpdatesField;
        public bool CheckForUpdates { get { return checkForUpdatesField; } set { checkForUpdatesField = value; } }

        private string activationCodeField;
        public string ActivationCode { get { return activationCodeField; } set { activationCodeField = value; } }

        private string uniqueCodeField;
        public string UniqueCode { get { return uniqueCodeField; } set { uniqueCodeField = value; } }

        /// <summary>
        /// Defaults to DateTime.MinValue when never set or absent from the stored file.
        /// </summary>
        private System.DateTime clientDateField;
        public System.DateTime ClientDate { get { return clientDateField; } set { clientDateField = value; } }

        private string versionField;
        public string Version { get { return versionField; } set { versionField = value; } }

        [XmlIgnore]
        private bool isLocked = true;

        /// <summary>
        /// Get-only, so XmlSerializer skips it and the lock state is never written to or read from
        /// stored settings.
        /// </summary>
        public bool IsLocked { get { return isLocked; } }

        internal bool CheckLicense()
        {
            // A null UniqueCode is passed as an empty string. Because the machine name is one
            // input, the expected code is worked out again on each machine.
            var tempActivationCode = Nimble.Utils.IOUtils.ComputeChecksum(AppInfo.DataFolderName, UniqueCode ?? string.Empty, AppInfo.GetMachineName(), AppInfo.DefaultLevel);
            // Plain string equality, so any difference in case or spacing leaves the settings
            // locked.
            isLocked = (ActivationCode != tempActivationCode);
            // Returns true when unlocked. IsLocked is updated as a side effect, so callers can
            // read it later without calling this again.
            return !IsLocked;
        }

        private string logFilenameField;
        public string LogFilename { get { return logFilenameField; } set { logFilenameField = value; } }

        /// <summary>
        /// Null until assigned or deserialized, so callers must check it before adding tools.
        /// </summary>
        private List<Tool> toolsField;
        public List<Tool> Tools { get { return toolsField; } set { toolsField = value; } }

        private string resultsFileField;
        public string ResultsFile { get { return resultsFileField; } set { resultsFileField = value; } }

        private bool trimEachRowField;
        public bool TrimEachRow { get { return trimEachRowField; } set { trimEachRowField = value; } }

        private bool ignoreCaseField;
        public bool IgnoreCase { get { return ignoreCaseField; } set { ignoreCaseField = value; } }

        private bool ignoreBlankRowsField;
        public bool IgnoreBlankRows { get { return ignoreBlankRowsField; } set { ignoreBlankRowsField = value; } }

        private bool showManualActivationLinkField;
        public bool ShowManualActivationLink { get { return showManualActivationLinkField; } set { showManualActivationLinkField = value; } }

        private ComparisonType comparisonTypeField;
        public ComparisonType ComparisonType { get { return comparisonTypeField; } set { comparisonTypeField = value; } }

        private LeftRight[] comparisonLeftRightField;
        public LeftRight[] ComparisonLeftRight { get { return comparisonLeftRightField; } set { comparisonLeftRightField = value; } }

        /// <summary>
        /// Each side and the result keep their own column and row delimiter strings, so the three
        /// can use different separators.
        /// </summary>
        private string leftColumnDelimiterField;
        public string LeftColumnDelimiter { get { return leftColumnDelimiterField; } set { leftColumnDelimiterField = value; } }

        private string leftRowDelimiterField;
        public string LeftRowDelimiter { get { return leftRowDelimiterField; } set { leftRowDelimiterField = value; } }

        private string rightColumnDelimiterField;
        public string RightColumnDelimiter { get { return rightColumnDelimiterField; } set { rightColumnDelimiterField = value; } }

        private string rightRowDelimiterField;
        public string RightRowDelimiter { get { return rightRowDelimiterField; } set { rightRowDelimiterField = value; } }

        private string resultColumnDelimiterField;
        public string ResultColumnDelimiter { get { return resultColumnDelimiterField; } set { resultColumnDelimiterField = value; } }

        private string resultRowDelimiterField;
        public string ResultRowDelimiter { get { return resultRowDelimiterField; } set { resultRowDelimiterField = value; } }





        /// <summary>
        /// Left, right and result each have their own sort settings, and any of them may be null.
        /// </summary>
        private SortSettings customLeftSortSettingsField;
        public SortSettings CustomLeftSortSettings { get { return customLeftSortSettingsField; } set { customLeftSortSettingsField = value; } }

        private SortSettings customRightSortSettingsField;
        public SortSettings CustomRightSortSettings { get { return customRightSortSettingsField; } set { customRightSortSettingsField = value; } }

        private SortSettings customResultSortSettingsField;
        public SortSettings CustomResultSortSettings { get { return customResultSortSettingsField; } set { customResultSortSettingsField = value; } }

        /// <summary>
        /// Nullable, so a stored file without this value leaves it null, which differs from an
        /// explicit false.
        /// </summary>
        private bool? distinctIncludeCountField;
        public bool? DistinctIncludeCount { get { return distinctIncludeCountField; } set { distinctIncludeCountField = value; } }
    }
}
