/*
 * Holds the state of the current comparison session as plain properties and exposes a few actions
 * to COM clients: showing the help window, storing left and right values into the shared Settings,
 * and starting over. Gone writes into the Settings object passed to the constructor, not into this
 * instance's own Left and Right properties.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Nimble.Utils;

namespace Nimble.Model
{
    /// <summary>This class represents the current session in the application.</summary>
    [ComVisible(true)]
    public class CurrentSession
    {
        private Icon Icon;
        private Settings Settings;
        
        public CurrentSession(Icon icon, Settings settings)
        {
            this.Icon = icon;

            this.Settings = settings;
        }

        public string Name { get; set; }
        public string FullFileNameAndPath { get; set; }
        public string Left { get; set; }
        public string LeftName { get; set; }
        public string Right { get; set; }
        public string RightName { get; set; }
        public string Results { get; set; }
        public string ResultsName { get; set; }
        public string SessionName { get; set; }
        public bool IsDirty { get; set; }

        private BrowseDocument HelpDoco;
        /// <summary>Method to show the Help document.</summary>
        public void Help()
        {
            // A help window the user has closed is disposed, so a new one is built when the cached
            // one is missing or disposed. Otherwise the same window is reused and brought back
            // maximized.
            if ((HelpDoco == null) || (HelpDoco.IsDisposed))
            {
                HelpDoco = new BrowseDocument(StringTable.fb(1693677869));
            }
            HelpDoco.WindowState = FormWindowState.Maximized;
            HelpDoco.Show();
            // Processes pending messages so the window can paint before the caller continues.
            Application.DoEvents();
        }

        public void Gone(string left, string right)
        {
            Settings.Left = left;
            Settings.Right = right;
        }

        public void New()
        {
            AssemblyResolver.RestartApplication();
        }
    }
}
