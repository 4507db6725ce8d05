using System;

/// <summary>
/// Thrown for a bad or missing option value. The payload is the option at fault, so the caller
/// can print its usage.
/// </summary>
public class ReleaseException : Exception
{
    private OptionSpec payload;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReleaseException"/> class.
    /// </summary>
    /// <param name="message">The message shown to the user.</param>
    /// <param name="optionName">The option's name as given on the command line.</param>
    public ReleaseException(string message, string optionName)
        : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReleaseException"/> class.
    /// </summary>
    /// <param name="message">The message shown to the user.</param>
    /// <param name="optionName">The option's name as given on the command line.</param>
    /// <param name="inner">The failure behind this one.</param>
    public ReleaseException(string message, string optionName, Exception inner)
        : base(message, inner)
    {
    }

    /// <summary>
    /// Gets the option at fault, or null when the exception did not pass through
    /// <see cref="Mono.Options.OptionSet.Parse"/>.
    /// </summary>
    public OptionSpec GetPayload()
    {
        return payload;
    }

    /// <summary>
    /// Sets the option at fault. The parser sets it on the way out.
    /// </summary>
    /// <param name="value">The option.</param>
    internal void SetPayload(OptionSpec value)
    {
        payload = value;
    }
}
