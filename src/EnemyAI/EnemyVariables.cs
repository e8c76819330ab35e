namespace EnemyAI
{
    /// <summary>
    /// Gameplay values of one NPC that change during play.
    /// </summary>
    [System.Serializable]
    public class EnemyVariables
    {
        // Shots the NPC may still fire in the current round.
        public int shotsInRound;
        // Whether the NPC heard an alert (set by StateController.AlertCallback).
        public bool hearAlert;
    }
}
