using NowhereProphet.AssetPrototypes;

namespace NowhereProphet.Conflict
{
    /// <summary>
    /// A buff carried by a token.
    /// </summary>
    public class BoardBuff
    {
        public AssetLink<Buff> buffLink;

        public BoardBuff(Buff buff)
        {
            buffLink = new AssetLink<Buff>(buff);
        }
    }
}
