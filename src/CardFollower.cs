using NowhereProphet.Conflict;

namespace NowhereProphet.AssetPrototypes
{
    /// <summary>
    /// A card that becomes a follower on the board, with its base stats.
    /// </summary>
    public class CardFollower : Card
    {
        public int attack;
        public int health;

        [EnumFlags]
        public UnitType unitType = UnitType.Followers;
    }
}
