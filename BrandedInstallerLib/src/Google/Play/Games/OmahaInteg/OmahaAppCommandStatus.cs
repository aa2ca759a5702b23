/*
 * Maps the numeric status of an Omaha app command; undefined values are read as Unknown.
 */
namespace Google.Play.Games.OmahaInteg
{
    public enum OmahaAppCommandStatus : uint
    {
        Unknown = 0, //STATUS_UNKNOWN
        Init = 1, //STATUS_INIT
        Running = 2, //STATUS_COMPLETE_PROGRESS
        Error = 3, //STATUS_ERROR
        Complete = 4, //STATUS_COMPLETE
    }
}
