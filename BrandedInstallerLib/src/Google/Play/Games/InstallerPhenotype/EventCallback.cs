namespace Google.Play.Games.InstallerPhenotype
{
    /// <summary>
    /// Receives an event of the experiment-flags library: a BattlestarEventCode value and its
    /// serialized PhenotypeDetails, or null when the event has no details.
    /// </summary>
    public delegate void EventCallback(int eventCode, byte[] details);
}
