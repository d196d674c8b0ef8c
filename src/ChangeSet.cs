namespace NowhereProphet.Conflict
{
    /// <summary>
    /// The last change in the conflict: who acted, on what, and by how much a value changed.
    /// </summary>
    public class ChangeSet
    {
        public BoardToken lastActor;
        public BoardToken lastTarget;
        public Leader lastOwner;
        public BoardCard lastCard;

        /// <summary>
        /// Positive for a heal, negative for damage.
        /// </summary>
        public int? lastChangedDelta;
    }
}
