/*
 * Holds recently used file names and the last file name; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Nimble.Model
{
    public class MRUHistory
    {
        public string LastFileName { get; set; }
        
        public List<string> FileNames { get; set; }

        public MRUHistory()
        {
            FileNames = new List<string>();
        }
    }
}
