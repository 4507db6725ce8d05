/*
 * Pairs a display name with a stored value. ToString strips dashes only when the name both starts
 * and ends with one, so "--Header--" shows as "Header" while "-x" stays unchanged.
 */
using System.Xml.Serialization;

namespace Nimble.Model
{
    public class Snippet
    {
        private string nameField;
        public string Name { get { return nameField; } set { nameField = value; } }

        private string valueField;
        public string Value { get { return valueField; } set { valueField = value; } }

        public override string ToString()
        {
            string name = this.Name;

            if (name.StartsWith("-"))
                if (name.EndsWith("-"))
                    name = name.Trim(new[] { '-' });
            return name;
        }
    }
}
