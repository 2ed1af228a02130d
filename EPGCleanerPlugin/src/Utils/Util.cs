using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace EPGCleanerPlugin.Utils
{
    public static class Util
    {
        /// <summary> Date format of the log viewers </summary>
        public const string DateDisplayFrmt = "yyyy-MM-dd";

        /// <summary> Regex characters which the simple filter syntax matches literally </summary>
        private const string RegexSpecialChars = @"\.$^{}[]()|+";

        /// <summary> Abbreviated day names, indexed by (int)DayOfWeek </summary>
        public static readonly List<string> AbbreviatedDayNames = new List<string>(CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames);

        public static Version GetAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Converts a simple filter to a regex: '*' any text, '?' any single character, '&lt;' line start,
        /// '&gt;' line end, any other text matched literally. "&lt;abc*def?ghi&gt;" = "^abc.*?def.ghi$".
        /// </summary>
        public static string SimpleToRegex(string simple)
        {
            if (string.IsNullOrEmpty(simple))
            {
                return simple;
            }

            // Escaped characters take two output characters, hence double capacity.
            StringBuilder sb = new StringBuilder(simple.Length * 2);
            foreach (char c in simple)
            {
                switch (c)
                {
                    case '*':
                        // Lazy, so '*' takes as little as it can: for "a*b" a match ends at the
                        // first b.
                        sb.Append(".*?");
                        break;

                    case '?':
                        sb.Append('.');
                        break;

                    case '<':
                        sb.Append('^');
                        break;

                    case '>':
                        sb.Append('$');
                        break;

                    default:
                        // '*', '?', '<' and '>' never reach here, so the simple syntax cannot
                        // match them literally.
                        if (RegexSpecialChars.IndexOf(c) >= 0)
                        {
                            sb.Append('\\');
                        }
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Converts a regex made of the simple filter's wildcards back to a simple filter:
        /// ".*?" or ".*" to '*', '.' to '?', '^' to '&lt;', '$' to '&gt;', escaped characters to themselves.
        /// </summary>
        public static string RegexToSimple(string regex)
        {
            if (string.IsNullOrEmpty(regex))
            {
                return regex;
            }

            StringBuilder sb = new StringBuilder(regex.Length);
            for (int i = 0; i < regex.Length; i++)
            {
                char c = regex[i];
                if (c == '\\' && i + 1 < regex.Length)
                {
                    // The escaped character is copied without its backslash, e.g. "\." gives ".".
                    sb.Append(regex[++i]);
                }
                else if (c == '.' && i + 1 < regex.Length && regex[i + 1] == '*')
                {
                    sb.Append('*');
                    // Skips the '*' and an optional '?': ".*?x" and ".*x" both give "*x".
                    i += (i + 2 < regex.Length && regex[i + 2] == '?') ? 2 : 1;
                }
                else if (c == '.')
                {
                    sb.Append('?');
                }
                else if (c == '^')
                {
                    sb.Append('<');
                }
                else if (c == '$')
                {
                    sb.Append('>');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary> Returns the error message of an invalid regex pattern, or an empty string when it is valid </summary>
        public static string GetRegexError(string pattern)
        {
            try
            {
                new Regex(pattern);
            }
            catch (ArgumentException ex)
            {
                return ex.Message;
            }
            // An empty string means the pattern is valid.
            return string.Empty;
        }
    }
}
