/*
 * Replaces e-mail addresses, the current account name and the computer name in text with
 * placeholders. The two name patterns are built once per instance from the environment, and each
 * is left null when its name is empty. Redact then applies e-mail, user and computer patterns in
 * that order.
 */
using System;
using System.Text.RegularExpressions;

namespace Google.Play.Games.Feedback
{
    /// <summary>
    /// Removes personal data from text before it leaves the machine: e-mail addresses, the user's
    /// account name where it is a path segment (such as C:\Users\name\...), and the computer's name.
    /// </summary>
    public class PiiRedactor
    {
        private static readonly Regex _emailPattern =
            new(@"[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}", RegexOptions.Compiled);

        private readonly Regex _userNamePattern;

        private readonly Regex _machineNamePattern;

        public PiiRedactor()
        {
            string userName = Environment.UserName;
            string machineName = Environment.MachineName;
            // Matches the name only between a slash or backslash and another one or a line end, so
            // "C:\Users\Ann\x" becomes "C:\Users\[USER]\x" while "Ann said" is kept.
            _userNamePattern = string.IsNullOrEmpty(userName)
                ? null
                : new Regex(@"(?<=[\\/])" + Regex.Escape(userName) + @"(?=[\\/]|$)",
                    RegexOptions.IgnoreCase | RegexOptions.Multiline);
            _machineNamePattern = string.IsNullOrEmpty(machineName)
                ? null
                : new Regex(@"\b" + Regex.Escape(machineName) + @"\b", RegexOptions.IgnoreCase);
        }

        public string Redact(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Addresses go first, so a computer name inside an address's domain is removed with
            // the whole address.
            text = _emailPattern.Replace(text, "[EMAIL]");
            if (_userNamePattern != null)
            {
                text = _userNamePattern.Replace(text, "[USER]");
            }
            if (_machineNamePattern != null)
            {
                text = _machineNamePattern.Replace(text, "[COMPUTER]");
            }
            return text;
        }
    }
}
