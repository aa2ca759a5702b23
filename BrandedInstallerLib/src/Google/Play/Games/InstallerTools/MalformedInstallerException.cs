using System;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// Exception which indicates that an installer was malformed.
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class MalformedInstallerException : Exception
    {
        /// <summary>
        /// Takes a message that describes the malformed installer.
        /// </summary>
        public MalformedInstallerException(string message) : base(message)
        {
        }

        public MalformedInstallerException()
        {
        }
    }
}
