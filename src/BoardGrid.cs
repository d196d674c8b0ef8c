namespace NowhereProphet.Conflict
{
    /// <summary>
    /// The grid of one side. Width is its column count.
    /// </summary>
    public class BoardGrid
    {
        public int Width { get; set; }
    }
}
