namespace NowhereProphet.Conflict
{
    /// <summary>
    /// A place on one side's grid. Side -1 means not placed.
    /// </summary>
    public struct BoardPos
    {
        public int side;
        public int x;
        public int y;

        public BoardPos(int side, int x, int y)
        {
            this.side = side;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Something that belongs to a side in the conflict: a leader, a follower or a played card.
    /// </summary>
    public abstract class BoardToken : IEffectSource
    {
        public int ownerSide;

        public BoardPos Pos { get; set; } = new BoardPos(-1, 0, 0);

        public BoardToken GetBoardToken()
        {
            return this;
        }
    }
}
