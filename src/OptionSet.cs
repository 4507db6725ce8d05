using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Mono.Options
{
    /// <summary>
    /// The command line's options. Parses the arguments, hands each option its value and writes
    /// the options' help.
    /// </summary>
    public class OptionSet : Collection<OptionSpec>
    {
        /// <summary>
        /// Width of a help line. The description column gets what the names column leaves, but
        /// never less than half of it.
        /// </summary>
        private const int LineWidth = 80;

        private readonly Func<string, string> messageLocalizer = message => message;
        private readonly List<string> extra = new List<string>();

        /// <summary>
        /// Gets the arguments that no option claimed in the last <see cref="Parse"/>.
        /// </summary>
        public List<string> Extra
        {
            get { return extra; }
        }

        /// <summary>
        /// Gets the option that has <paramref name="name"/> among its aliases, or null when none
        /// has.
        /// </summary>
        /// <param name="name">An alias, without prefix or value delimiter.</param>
        public OptionSpec this[string name]
        {
            get
            {
                foreach (OptionSpec option in this)
                {
                    if (Array.IndexOf(option.RawAliases(), name) >= 0)
                    {
                        return option;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the function that every parser message runs through before it is shown. It
        /// returns the message unchanged.
        /// </summary>
        public Func<string, string> GetMessageLocalizer()
        {
            return messageLocalizer;
        }

        /// <summary>
        /// Adds an option whose action receives the option's value.
        /// </summary>
        /// <param name="prototype">Aliases split on '|', with '=' for a required or ':' for an
        /// optional value.</param>
        /// <param name="description">Text shown in the help.</param>
        /// <param name="action">Receives the value: for a flag, non-null when it is given and
        /// null when it is negated.</param>
        public void Add(string prototype, string description, Action<string> action)
        {
            Add(new ActionSpec(prototype, description, action));
        }

        /// <summary>
        /// Applies the options found in <paramref name="arguments"/>. An option is written as
        /// <c>-name</c>, <c>--name</c> or <c>/name</c>; a value follows after '=' or ':' or, when
        /// the value is required, in the next argument; a flag may end in '+' (on) or '-' (off).
        /// Every other argument goes to <see cref="Extra"/>.
        /// </summary>
        /// <param name="arguments">The command line's arguments.</param>
        /// <exception cref="ReleaseException">A required value is missing, or an option rejected
        /// its value.</exception>
        public void Parse(IEnumerable<string> arguments)
        {
            extra.Clear();
            CommandContext context = new CommandContext(this);
            using (IEnumerator<string> e = arguments.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    if (!ParseOne(e.Current, e, context))
                    {
                        extra.Add(e.Current);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one argument if it names an option. Returns false when no option claims it.
        /// </summary>
        private bool ParseOne(string argument, IEnumerator<string> rest, CommandContext context)
        {
            string name = StripPrefix(argument);
            if (name == null)
            {
                return false;
            }
            string value = null;
            bool present = true;
            OptionSpec option = this[name];
            if (option == null)
            {
                int delimiter = name.IndexOfAny(new char[] { '=', ':' });
                if (delimiter > 0)
                {
                    value = name.Substring(delimiter + 1);
                    name = name.Substring(0, delimiter);
                }
                else if (name.Length > 1 && (name.EndsWith("+") || name.EndsWith("-")))
                {
                    present = name.EndsWith("+");
                    name = name.Substring(0, name.Length - 1);
                }
                option = this[name];
                // Only a value option takes a value, and only a flag takes '+' or '-'.
                if (option == null || (option.GetValueMode() == RequirementLevel.None) != (value == null))
                {
                    return false;
                }
            }
            if (option.GetValueMode() == RequirementLevel.None)
            {
                // A flag that is on hands its own name; one that is off hands nothing.
                value = present ? name : null;
            }
            else if (value == null && option.GetValueMode() == RequirementLevel.Required)
            {
                if (!rest.MoveNext())
                {
                    ReleaseException ex = new ReleaseException(string.Format(
                        messageLocalizer(Resources.Argument_MissingValue), name), name);
                    ex.SetPayload(option);
                    throw ex;
                }
                value = rest.Current;
            }
            context.SetCommandName(name);
            context.SetCommandTarget(option);
            if (value != null)
            {
                context.GetValues().Add(value);
            }
            try
            {
                option.Apply(context);
            }
            catch (ReleaseException ex)
            {
                if (ex.GetPayload() == null)
                {
                    ex.SetPayload(option);
                }
                throw;
            }
            return true;
        }

        /// <summary>
        /// Returns the argument without its "--", "-" or "/" prefix, or null when it has none.
        /// </summary>
        private static string StripPrefix(string argument)
        {
            foreach (string prefix in new string[] { "--", "-", "/" })
            {
                if (argument.Length > prefix.Length && argument.StartsWith(prefix, StringComparison.Ordinal))
                {
                    return argument.Substring(prefix.Length);
                }
            }
            return null;
        }

        /// <summary>
        /// Writes every option's names and description, the descriptions in one column.
        /// </summary>
        /// <param name="o">Where the help goes.</param>
        public void WriteOptionDescriptions(TextWriter o)
        {
            int size = 0;
            foreach (OptionSpec option in this)
            {
                size = System.Math.Max(size, GetNames(option).Length);
            }
            foreach (OptionSpec option in this)
            {
                int column = size;
                WriteOptionNames(o, option, ref column);
                WriteOptionDescription(o, option, column);
            }
        }

        /// <summary>
        /// Writes an option's names, padded to <paramref name="size"/>. Does nothing for a null
        /// option.
        /// </summary>
        /// <param name="o">Where the names go.</param>
        /// <param name="option">The option.</param>
        /// <param name="size">The column to pad to (0 for none); on return, the width written.</param>
        public void WriteOptionNames(TextWriter o, OptionSpec option, ref int size)
        {
            if (option == null)
            {
                return;
            }
            string names = GetNames(option);
            size = System.Math.Max(size, names.Length);
            o.Write(names.PadRight(size));
        }

        /// <summary>
        /// Writes an option's description after its names, wrapped to the line with later lines
        /// indented to <paramref name="size"/>. Does nothing for a null option.
        /// </summary>
        /// <param name="o">Where the description goes.</param>
        /// <param name="option">The option.</param>
        /// <param name="size">The width of the names, as <see cref="WriteOptionNames"/> gave it.</param>
        public void WriteOptionDescription(TextWriter o, OptionSpec option, int size)
        {
            if (option == null)
            {
                return;
            }
            int column = size + 2;
            string indent = string.Empty;
            foreach (string line in TextWrapper.SplitLines(option.GetDescription(),
                System.Math.Max(LineWidth - column, LineWidth / 2)))
            {
                o.WriteLine(indent + "  " + line);
                indent = new string(' ', size);
            }
        }

        /// <summary>
        /// Returns an option's names as the help shows them, for instance "  -h, --help" or
        /// "  --out=" for a required value and "  --out[=]" for an optional one.
        /// </summary>
        private static string GetNames(OptionSpec option)
        {
            string[] names = (string[])option.RawAliases().Clone();
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = (names[i].Length == 1 ? "-" : "--") + names[i];
            }
            string value = option.GetValueMode() == RequirementLevel.Required ? "="
                : option.GetValueMode() == RequirementLevel.Optional ? "[=]" : string.Empty;
            return "  " + string.Join(", ", names) + value;
        }
    }
}

/// <summary>
/// An option that hands its value to an <see cref="Action{T}"/>.
/// </summary>
internal sealed class ActionSpec : OptionSpec
{
    private readonly Action<string> action;

    /// <summary>
    /// Initializes a new instance of the <see cref="ActionSpec"/> class.
    /// </summary>
    /// <param name="prototype">Aliases and value delimiter, as <see cref="OptionSpec"/> reads them.</param>
    /// <param name="description">A brief description.</param>
    /// <param name="action">Receives the value.</param>
    public ActionSpec(string prototype, string description, Action<string> action)
        : base(prototype, description, 1)
    {
        this.action = action;
    }

    /// <summary>
    /// Calls the action with the gathered value, or null when there is none.
    /// </summary>
    /// <param name="context">The context of the arguments.</param>
    protected override void ApplyTo(CommandContext context)
    {
        SchemaList values = context.GetValues();
        action(values.Count > 0 ? values[0] : null);
    }
}
