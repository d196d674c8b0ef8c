using System.Collections.Generic;

namespace NowhereProphet.Conflict
{
    /// <summary>
    /// A token that can carry buffs.
    /// </summary>
    public interface IBoardTokenBuffable
    {
        List<BoardBuff> GetBuffs();
    }
}
