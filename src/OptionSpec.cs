using System;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Represents an argument that has a value.
/// </summary>
public abstract class OptionSpec
{
    /// <summary>
    /// Holds the full pattern as passed in, including any delimiter and metavars. The alias entries
    /// are stripped of those.
    /// </summary>
    private string pattern;                     // Pattern of the argument
    private string description;                 // Description of the argument
    private string[] alias;                     // Aliases for the argument
    private string[] valueNames;                // Aliases for the enumerated values of a bool
    private RequirementLevel valueType;         // Required or optional value
    private int numValues;                      // Number of values required or optional
    /// <summary>
    /// '=' makes the value required, ':' makes it optional. All aliases of one option must use the
    /// same one.
    /// </summary>
    private static readonly char[] valueDelimiters = new char[] { '=', ':' };

    /// <summary>
    /// Gets the pattern of the argument.
    /// </summary>
    public string GetPattern()
    {
        return pattern;
    }

    /// <summary>
    /// Gets the description of the argument.
    /// </summary>
    public string GetDescription()
    {
        return description;
    }

    /// <summary>
    /// Gets the required mode for the value. See <see cref="RequirementLevel"/>.
    /// </summary>
    public RequirementLevel GetValueMode()
    {
        return valueType;
    }

    /// <summary>
    /// Gets the number of values for the argument.
    /// </summary>
    public int GetArity()
    {
        return numValues;
    }

    /// <summary>
    /// Gets the aliases for the argument.
    /// </summary>
    public String[] GetAliases()
    {
        // Returns copies so callers cannot change the parsed aliases. RawAliases and RawValueNames
        // hand out the live arrays for internal use.
        return (String[])alias.Clone();
    }

    /// <summary>
    /// Gets the possible named values for the argument
    /// </summary>
    public String[] GetValueNames()
    {
        if (valueNames == null)
        {
            return new String[0];
        }
        return (String[])valueNames.Clone();
    }

    /// <summary>
    /// Initializes a new intance of the <see cref="OptionSpec"/> class.
    /// </summary>
    /// <param name="name">Name of the argument.</param>
    /// <param name="desc">A brief argument description.</param>
    /// <param name="numValues">Number of values for the argument.</param>
    /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is null.</exception>
    /// <exception cref="System.ArgumentException"><paramref name="name"/> is an empty string,
    /// -or- some alias is empty or malformed.</exception>
    /// <remarks>
    /// <paramref name="name"/> is a string in the format
    /// "<i>prefixedAlias</i>[|<i>prefixedAlias</i>...][<span style="color: green">=|:</span>{<i>metavar</i>}[{<i>metavar</i>}...]]".
    /// </remarks>
    protected OptionSpec(string name, string desc, int numValues)
    {
        #region Description Handling

        if (name == null)
            throw new ArgumentNullException("name");
        if (name.Length == 0)
            throw new ArgumentException("Name cannot be empty string", "name");
        if (numValues < 0)
            throw new ArgumentOutOfRangeException("numValues");

        // alias must be set before ParsePattern runs, because that method rewrites each entry
        // in place, cutting it at the delimiter.
        pattern = name;
        alias = name.Split('|');
        description = desc;
        this.numValues = numValues;
        valueType = ParsePattern();

        //Check for valid values
        if (this.numValues == 0)
        {
            if (valueType != RequirementLevel.None)
            {
                throw new ArgumentException(Resources.Argument_OneAlias, "numValues");
            }
        }
        // A plain flag with no delimiter may take at most one value.
        if (valueType == RequirementLevel.None && numValues > 1)
        {
            throw new ArgumentException(String.Format(
                Resources.Argument_NoValueCannotTakeValues, numValues), "numValues");
        }
        //Check boolean cases
        if (Array.IndexOf(alias, "true") >= 0)
        {
            if (alias.Length == 1 && valueType != RequirementLevel.None ||
                alias.Length > 1 && GetArity() > 1)
            {
                throw new ArgumentException(Resources.Argument_OneAlias, "name");
            }
        }

        #endregion
    }

    /// <summary>
    /// Converts a value passed by the user to the requested type.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <param name="context">The context of the arguments.</param>
    /// <returns>The converted value, or the default of the type when <paramref name="value"/> is null.</returns>
    protected static T ConvertValue<T>(string value, CommandContext context)
    {
        Type type = typeof(T);
        // For Nullable<X> the converter for X is used. For example, int? converts "5" through the
        // int converter and still yields default (null) when the value is null.
        Type targetType = type.IsValueType && (type.IsGenericType && !type.IsGenericTypeDefinition) &&
            type.GetGenericTypeDefinition() == typeof(Nullable<>) ? type.GetGenericArguments()[0] : typeof(T);
        TypeConverter converter = TypeDescriptor.GetConverter(targetType);
        T result = default(T);
        try
        {
            if (value != null)
            {
                result = (T)converter.ConvertFromString(value);
            }
        }
        catch (Exception ex)
        {
            // Any converter failure, including format or overflow, is wrapped with the option and
            // command name. The original exception is kept as the inner exception.
            throw new ReleaseException(string.Format(
                context.GetOptionSet().GetMessageLocalizer().Invoke(Resources.Argument_CannotConvertValue),
                value, targetType.Name, context.GetCommandName()), context.GetCommandName(), ex);
        }
        return result;
    }

    internal string[] RawAliases()
    {
        return alias;
    }

    internal string[] RawValueNames()
    {
        return valueNames;
    }

    /// <summary>
    /// Parses the pattern of the value-based argument.
    /// </summary>
    /// <returns>Mode determined by parsing.</returns>
    private RequirementLevel ParsePattern()
    {
        char delimeter = '\0';
        List<String> metaList = new List<string>();
        for (int i = 0; i < alias.Length; i++)
        {
            string alia = alias[i];
            // An empty alias, as from "a||b" or a trailing '|', is rejected.
            if (alia.Length == 0)
                throw new ArgumentException(Resources.Arguments_NeedNonEmptyAlias, "name");
            int indexOfDelim = alia.IndexOfAny(valueDelimiters);
            if (indexOfDelim != -1)
            {
                // Remove the '=' or ':' from the alias
                alias[i] = alia.Substring(0, indexOfDelim);
            
                // Change the prefix character
                if (delimeter == '\0' || delimeter == alia[indexOfDelim])
                {
                    delimeter = alia[indexOfDelim];
                }
                else
                {
                    throw new ArgumentException(
                        String.Format(Resources.DelimeterMustBeEqualInAliases,delimeter,alia[indexOfDelim]), "name");
                }

                //Extract the aliases for the enumerations of the arguments.
                ExtractEnumMetavars(alia, indexOfDelim, metaList);
            }
        }
        if (delimeter == '\0')
        {
            return RequirementLevel.None;
        }
        else if (numValues <= 1)
        {
            if (metaList.Count > 0)
            {
                throw new ArgumentException(String.Format(
                    Resources.Argument_1ValueTakesNoMetavar, numValues), "name");
            }
        }
        else
        {
            // Several values with no metavars fall back to the True and False names. A single
            // empty "{}" leaves the names null, and GetValueNames then returns an empty array.
            if (metaList.Count == 0)
            {
                valueNames = new string[] { Resources.True, Resources.False };
            }
            else if (metaList.Count == 1 && metaList[0].Length == 0)
            {
                valueNames = null;
            }
            else
            {
                valueNames = metaList.ToArray();
            }
        }

        if (delimeter == '=')
        {
            return RequirementLevel.Required;
        }
        else
        {
            return RequirementLevel.Optional;
        }
    }

    /// <summary>
    /// Extracts the aliases for values of the passed to
    /// <paramref name="alia"/> description, after <paramref name="firstDelimiterIndex"/>.
    /// Extracted values are placed in <paramref name="metaList"/>.
    /// </summary>
    /// <param name="alia">Alias description to extract values from.</param>
    /// <param name="firstDelimiterIndex">Index in <paramref name="alia"/> of alias ':' or '='.</param>
    /// <param name="metaList">List in which to store the extracted values.</param>
    private static void ExtractEnumMetavars(
        string alia, int firstDelimiterIndex, ICollection<string> metaList)
    {
        int metaStartIndex = -1;
        for (int i = firstDelimiterIndex + 1; i < alia.Length; i++)
        {
            switch (alia[i])
            {
                case '{':
                    if (metaStartIndex != -1)
                    {
                        throw new ArgumentException(string.Format(
                            Resources.Arguments_BadMetavarBlock, alia), "name");
                    }
                    // Set the meta var start index
                    metaStartIndex = i + 1;
                    break;
                case '}':
                    {
                        if (metaStartIndex == -1)
                        {
                            throw new ArgumentException(string.Format(
                                Resources.Arguments_BadMetavarBlock, alia), "name");
                        }
                        // Add the meta var
                        metaList.Add(alia.Substring(metaStartIndex, i - metaStartIndex));
                        //Reset the meta var start index so that we can parse for the next meta
                        metaStartIndex = -1;
                        break;
                    }
                default:
                    //if we are not currently parsing EnumAlias
                    if (metaStartIndex == -1)
                    {
                        metaList.Add(alia[i].ToString());
                    }
                    break;
            }
        }
        if (metaStartIndex != -1)
        {
            throw new ArgumentException(string.Format(
                Resources.Arguments_BadMetavarBlock, alia), "name");
        }
    }

    /// <summary>
    /// Applies the argument and resets the current command of the context.
    /// </summary>
    /// <param name="context">The context of the arguments.</param>
    public void Apply(CommandContext context)
    {
        // Context state is cleared only after ApplyTo returns. If ApplyTo throws, the command
        // name, target and values are left as they were.
        ApplyTo(context);
        context.SetCommandName(null);
        context.SetCommandTarget(null);
        context.GetValues().Clear();
    }

    /// <summary>
    /// Internal implementation of Apply().
    /// </summary>
    /// <param name="context">The context of the arguments.</param>
    protected abstract void ApplyTo(CommandContext context);

    /// <summary>
    /// Converts the value of this instance to its equivalent string representation.
    /// </summary>
    /// <returns>The name of the argument.</returns>
    public override String ToString()
    {
        return GetPattern();
    }
}
