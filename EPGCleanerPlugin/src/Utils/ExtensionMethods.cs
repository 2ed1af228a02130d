/*
 * String extension helpers: a whitespace-aware emptiness test, escaping and unescaping of newline,
 * carriage-return and tab characters, bracketed indexes for invalid file-name characters,
 * truncation with an ellipsis, and wrapping at a separator within a maximum line length. Escape,
 * UnEscape and Wrap log any exception and fall back to returning the input unchanged.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace EPGCleanerPlugin.Utils
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Also a null-check - not just an empty-check.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNullEmptyOrSpace(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // Trim drops all leading and trailing whitespace, so a string of only spaces or tabs
            // counts as empty.
            return string.IsNullOrEmpty(value.Trim());
        }

        /// <summary>
        /// Replace control-characters by their escape symbol.
        /// </summary>
        public static string Escape(this string value)
        {
            // Null and empty both yield an empty string, never null, unlike Truncate and
            // ToSafeFileName, which pass null through.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            try
            {
                var len = value.Length;
                StringBuilder sb = new StringBuilder(len);
                for (int i = 0; i < len; i++)
                {
                    var c = value[i];
                    switch (c)
                    {
                        // Each of these control characters becomes two characters, a backslash and
                        // a letter, so a newline turns into the literal text \n.
                        case '\n':
                            sb.Append("\\n");
                            break;

                        case '\r':
                            sb.Append("\\r");
                            break;

                        case '\t':
                            sb.Append("\\t");
                            break;

                        case '\\':
                            sb.Append("\\");
                            break;

                        default:
                            sb.Append(c);
                            break;
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logging.Log.Error.Write(ex);
                return value;
            }
        }

        /// <summary>
        /// Replace escape symbols by their respective control-character
        /// </summary>
        public static string UnEscape(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            try
            {
                var len = value.Length;
                StringBuilder sb = new StringBuilder(len);
                for (int i = 0; i < len; i++)
                {
                    char c = value[i];
                    // The pre-increment runs only for a backslash and moves past the letter that
                    // follows; a trailing backslash fails the bound check and is copied as it is.
                    if (c == '\\' && ++i < len)
                    {
                        char nextC = value[i];
                        switch (nextC)
                        {
                            case 'n':
                                sb.Append('\n');
                                break;

                            case 'r':
                                sb.Append('\r');
                                break;

                            case 't':
                                sb.Append('\t');
                                break;
           
                            default:
                                sb.Append(c);
                                // Any other character after a backslash keeps the backslash and
                                // steps back, so that character is read again as ordinary input on
                                // the next pass.
                                i--;
                                break;
                        }
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logging.Log.Error.Write(ex);
                return value;
            }
        }

        /// <summary>
        /// Replace invalid file charcters with their index.
        /// </summary>
        public static string ToSafeFileName(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder(value, value.Length);
            
            // Each invalid character present is replaced everywhere by its index, in square
            // brackets, in the array GetInvalidFileNameChars returns on this platform; null and
            // empty come back unchanged.
            var invalid_file_chars = Path.GetInvalidFileNameChars();
            List<char> str_chars = new List<char>(value); 
            foreach (char c in invalid_file_chars)
            {
                if (str_chars.Contains(c))
                {
                    sb.Replace(c.ToString(), string.Format("[{0}]", Array.IndexOf(invalid_file_chars, c)));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Truncate a string to a maximum legth, add ellipsis '...' on the end
        /// </summary>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            if (value.Length <= maxLength)
            {
                return value;
            }
            // Room for the ellipsis is taken only when maxLength is 6 or more: maxLength 10 turns
            // a 21-character text into its first 7 characters plus '...', 10 in all, while
            // maxLength 4 just keeps the first 4.
            if (maxLength >= 6)
            {
                return string.Format("{0}...", value.Substring(0, maxLength - 3));
            }

            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Break string into lines on a work boundard and including delimiters - linebreaks etc.
        /// </summary>
        /// <returns></returns>
        public static string Wrap(this string value, string separator, int maxLength)
        {
            try
            {
                // Null comes back as null, and text within maxLength is returned without line
                // breaks.
                if (string.IsNullOrEmpty(value) || value.Length <= maxLength)
                {
                    return value;
                }

                StringBuilder sb = new StringBuilder();

                int startPos = 0;
                int breakPos = 0;
                while (breakPos < value.Length)
                {
                    // Largest break position available given maxLength
                    int maxBreakPos = startPos + maxLength < value.Length ? startPos + maxLength : value.Length;
                    // LastIndexOf searches backwards from maxBreakPos over maxLength positions,
                    // and the break falls just after the separator, which stays at the end of its
                    // line. With 'aaa bbb ccc', separator ' ' and maxLength 5, the first window
                    // finds the space at 3, giving 'aaa ' and a newline; the next finds the space
                    // at 7, giving 'bbb '; the last 3 characters fit and form the final line.
                    breakPos = value.LastIndexOf(separator, maxBreakPos, maxBreakPos - startPos) + separator.Length;

                    // No valid delimiter found - or the remaining text fits, add full chunk
                    if ((breakPos < startPos + separator.Length) || ((value.Length - startPos) <= maxLength))
                    {
                        // LastIndexOf yields -1 when no separator lies in the window, which puts
                        // breakPos below startPos plus the separator length; the line is then cut
                        // hard at maxLength characters, just as the whole rest is taken when it
                        // fits.
                        breakPos = maxBreakPos;
                    }

                    // Add text between last delimiter up to break point to end
                    sb.Append(value, startPos, breakPos - startPos);

                    // new paragraph
                    if (breakPos < value.Length)
                    {
                        // No newline follows the last chunk.
                        sb.Append(Environment.NewLine);
                    }

                    // Start next portion at break position
                    startPos = breakPos;
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logging.Log.Error.Write(ex);
                return value;
            }
        }
    }
}
