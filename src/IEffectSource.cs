namespace NowhereProphet.Conflict
{
    /// <summary>
    /// Anything an effect can come from. It names the token on the board that stands for it.
    /// </summary>
    public interface IEffectSource
    {
        BoardToken GetBoardToken();
    }
}
