/*
 * Describes an external program entry with a title, executable, arguments, initial directory, and
 * enabled and toolbar flags. Each setter stores the value and then raises PropertyChanged with the
 * property's name, so bound views refresh. The event fires even when the new value equals the old
 * one.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nimble.Model
{
    public class Tool : INotifyPropertyChanged
    {
        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; OnPropertyChanged("Title"); }
        }

        private string executable;
        public string Executable
        {
            get { return executable; }
            set { executable = value; OnPropertyChanged("Executable"); }
        }

        private string arguments;
        public string Arguments
        {
            get { return arguments; }
            set { arguments = value; OnPropertyChanged("Arguments"); }
        }

        private string initialdirectory;
        public string InitialDirectory
        {
            get { return initialdirectory; }
            set { initialdirectory = value; OnPropertyChanged("InitialDirectory"); }
        }

        private bool enabled;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnPropertyChanged("Enabled"); }
        }

        private bool showintoolbar;
        public bool ShowInToolbar
        {
            get { return showintoolbar; }
            set { showintoolbar = value; OnPropertyChanged("ShowInToolbar"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while nothing has subscribed. Invoking it then would throw
            // NullReferenceException, hence the check.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
