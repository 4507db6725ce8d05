namespace Nimble.Model
{
    /// <summary>
    /// Options parsed from the command line. Each flag selects one operation or switch of the run;
    /// see Startup.MainContext.OptionState for which option sets which member.
    /// </summary>
    public class UpdateOptions
    {
        private string leftFile;
        private string rightFile;
        private string outputFile;
        private bool match;
        private bool join;
        private bool matchReversed;
        private bool union;
        private bool symmetricDiff;
        private bool distinct;
        private bool group;
        private bool sort;
        private bool reverse;
        private bool caseSensitive;
        private bool openWindow;
        private bool showProgress;

        /// <summary>
        /// Path of the left input file.
        /// </summary>
        public string GetLeftFile() { return leftFile; }

        public void SetLeftFile(string value) { leftFile = value; }

        /// <summary>
        /// Path of the right input file.
        /// </summary>
        public string GetRightFile() { return rightFile; }

        public void SetRightFile(string value) { rightFile = value; }

        /// <summary>
        /// Path of the output file; empty writes the result to the console.
        /// </summary>
        public string GetOutputFile() { return outputFile; }

        public void SetOutputFile(string value) { outputFile = value; }

        public bool GetMatch() { return match; }

        public void SetMatch(bool value) { match = value; }

        public bool GetJoin() { return join; }

        public void SetJoin(bool value) { join = value; }

        public bool GetMatchReversed() { return matchReversed; }

        public void SetMatchReversed(bool value) { matchReversed = value; }

        public bool GetUnion() { return union; }

        public void SetUnion(bool value) { union = value; }

        public bool GetSymmetricDiff() { return symmetricDiff; }

        public void SetSymmetricDiff(bool value) { symmetricDiff = value; }

        public bool GetDistinct() { return distinct; }

        public void SetDistinct(bool value) { distinct = value; }

        public bool GetGroup() { return group; }

        public void SetGroup(bool value) { group = value; }

        public bool GetSort() { return sort; }

        public void SetSort(bool value) { sort = value; }

        public bool GetReverse() { return reverse; }

        public void SetReverse(bool value) { reverse = value; }

        public bool GetCaseSensitive() { return caseSensitive; }

        public void SetCaseSensitive(bool value) { caseSensitive = value; }

        public bool GetOpenWindow() { return openWindow; }

        public void SetOpenWindow(bool value) { openWindow = value; }

        public bool GetShowProgress() { return showProgress; }

        public void SetShowProgress(bool value) { showProgress = value; }
    }
}
