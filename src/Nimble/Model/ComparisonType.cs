using System;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using Nimble.Model;
using Nimble.Utils;

namespace Nimble.Model
{
    /// <summary>
    /// Enum of different methods for comparing strings.
    /// </summary>
    public enum ComparisonType
    {
        Absolute = 0,
        Natural = 1,
        Specific = 2,
        Like = 3
    }
}
