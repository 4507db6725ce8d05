using System.Collections.Generic;

/// <summary>
/// The values gathered for the option being applied. <see cref="OptionSpec.Apply"/> clears it
/// after each option.
/// </summary>
public sealed class SchemaList : List<string>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SchemaList"/> class.
    /// </summary>
    /// <param name="context">The context the values belong to. It may still be under
    /// construction.</param>
    public SchemaList(CommandContext context)
    {
    }
}
