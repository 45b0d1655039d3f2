/*
 * Escapes and unescapes backslash-prefixed metacharacters in parameter values, and splits a
 * comma-separated parameter string on unescaped commas.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace GH1x00Configurator.Common.Messages
{
    public static class ParamUtils
    {
        /// <summary>
        /// Backslash must stay first, because EscapeParam replaces in this order. If ',' came
        /// first, "a,b" would become "a\,b" and then "a\\,b" once backslashes were escaped, instead
        /// of "a\,b".
        /// </summary>
        static readonly char[] Metacharacters = new[] { '\\', '~', ',', ';' };


        internal static string UnescapeParam(string input)
        {
            var sb = new StringBuilder();
            bool escaped = false;

            foreach (char c in input)
            {
                // A backslash makes the next character literal, so two backslashes yield one; a
                // trailing lone backslash is dropped.
                if (c == '\\' && !escaped)
                {
                    escaped = true;
                    continue;
                }

                sb.Append(c);
                escaped = false;
            }

            return sb.ToString();
        }


        internal static string EscapeParam(string input)
        {
            var result = input;

            foreach (char item in Metacharacters)
            {
                result = result.Replace(new string(item, 1), @"\" + item);
            }

            return result;
        }

        /// <summary>
        /// Tokens come out unescaped, and there is always at least one: "a\,b,c" gives "a,b" and
        /// "c", and "" gives a single empty token.
        /// </summary>
        private static IList<string> BuildParameterListInternal(string data)
        {
            IList<string> tokens = new List<string>();
            var sb = new StringBuilder();
            bool escaped = false;

            foreach (char c in data)
            {
                if (c == '\\' && !escaped)
                {
                    escaped = true;
                    continue;
                }

                if (c == ',' && !escaped)
                {
                    // add to tokens
                    string item = sb.ToString();
                    tokens.Add(item);
                    sb.Remove(0, item.Length);
                }
                else
                {
                    sb.Append(c);
                }

                escaped = false;
            }

            tokens.Add(sb.ToString());

            return tokens;
        }

        public static String[] BuildParameterList(String data)
        {
            return BuildParameterListInternal(data).ToArray();
        }
    }
}
