using System;

/// <summary>
/// Simple data container for replacing text in string with runtime values.
/// </summary>
public sealed class MessageBuilder
{
    private String prefix;
    private String name;
    private Func<String> resolver;

    /// <summary>
    /// Text placed in front of the formatted token in a message.
    /// </summary>
    public String GetPrefix() { return prefix; }

    public void SetPrefix(String value) { prefix = value; }

    /// <summary>
    /// Name from which the token to search for is formatted.
    /// </summary>
    public String GetName() { return name; }

    public void SetName(String value) { name = value; }

    /// <summary>
    /// Builds a message from the prefix and the formatted token.
    /// </summary>
    public String BuildMessage()
    {
        // A null prefix formats as empty. For example, prefix "Hi " with name "X" gives "Hi X".
        return String.Format("{0}{1}", GetPrefix(), FormatName());
    }

    /// <summary>
    /// Function that returns a string to use as replacement.
    /// </summary>
    public Func<String> GetResolver() { return resolver; }

    public void SetResolver(Func<String> value) { resolver = value; }

    /// <summary>
    /// Formats the name into the token searched for in a string.
    /// </summary>
    public String FormatName()
    {
        // A null name formats as an empty string.
        return String.Format("{0}", GetName());
    }

    /// <summary>
    /// Replaces the formatted token in given string with the resolver's value.
    /// </summary>
    public String ReplaceToken(String str)
    {
        if(null == str) { return null; }
        // The formatted name must be non-empty, because String.Replace throws on an empty search
        // value. The resolver is called even when the token is absent, and it must be set
        // beforehand.
        return str.Replace(FormatName(), GetResolver()());
    }
}
