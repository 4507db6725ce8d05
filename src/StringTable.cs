using System.Globalization;

/// <summary>
/// Stand-in for the program's string table. The real table holds the program's texts and
/// resource names in an encoded form that is not part of this source; this stand-in decodes
/// nothing and returns each id as invariant decimal text, so labels, option names and resource
/// names show as numbers.
/// </summary>
internal static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string fb(int id)
    {
        return Get(id);
    }
}
