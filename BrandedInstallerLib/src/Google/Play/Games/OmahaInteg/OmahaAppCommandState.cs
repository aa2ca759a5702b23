/*
 * Holds one reading of an Omaha app command: its status, its exit code, and an output text that
 * ReadAppCommandState leaves null.
 */
namespace Google.Play.Games.OmahaInteg
{
    public class OmahaAppCommandState
    {
        internal OmahaAppCommandState(OmahaAppCommandStatus status, uint exitCode, string output)
        {
            Status = status;
            ExitCode = exitCode;
            Output = output;
        }

        public OmahaAppCommandStatus Status { get; }

        public uint ExitCode { get; }

        public string Output { get; }
    }
}
