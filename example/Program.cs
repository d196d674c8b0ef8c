// Plays the engine's part: sets up a small conflict, creates a few conditions as their assets
// would hold them, and asks each one as the game does.
using NowhereProphet.AssetPrototypes;
using NowhereProphet.AssetPrototypes.Effects;
using NowhereProphet.Conflict;
using System;

// Side 0 is active and four turns have passed; LastChangeSet stays null until the change set is
// recorded further down.
var data = new ConflictData { activeSide = 0, TurnsTaken = 4 };
// Leader 0 is refreshed and leader 1 is exhausted, so the leader conditions have one of each to
// look at.
data.GetLeader(0).isRefreshed = true;
data.GetLeader(1).isRefreshed = false;
// Both grids are four columns wide, so x runs from 0 to 3 and column 3 is the last.
data.GetGrid(0).Width = 4;
data.GetGrid(1).Width = 4;

var guard = new CardFollower { attack = 2, health = 3 };
var scout = new CardFollower { attack = 1, health = 1 };
var shield = new Buff();

// Builds a follower from a card, places it on the given side's grid and adds it to the conflict's
// follower list, where conditions that scan the board find it; its stats are read from the card at
// construction.
BoardFollower Place(CardFollower card, int side, int x, int y)
{
    var follower = new BoardFollower(new BoardCard(card, side)) { Pos = new BoardPos(side, x, y) };
    data.GetAllFollowers().Add(follower);
    return follower;
}

var ownGuard = Place(guard, 0, 0, 0);
// A followerUID other than -1 marks the follower as one that came from the convoy.
ownGuard.followerUID = 7;
var ownScout = Place(scout, 0, 1, 0);
// The buff refers to the shield asset itself, and buffs are matched by reference to their asset.
ownScout.GetBuffs().Add(new BoardBuff(shield));
var enemyGuard = Place(guard, 1, 3, 1);

data.GetDeck(DeckType.Convoy, 0).handCards.Add(new BoardCard(scout, 0));
data.GetDeck(DeckType.Leader, 0).handCards.Add(new BoardCard(new Card(), 0));

// The enemy guard drops from 3 to 1 health, so it is damaged but still alive.
enemyGuard.Health -= 2;
// Records the damage as the last change: the own guard acted on the enemy guard, and a delta of -2
// means damage, not a heal.
data.LastChangeSet = new ChangeSet { lastActor = ownGuard, lastTarget = enemyGuard, lastChangedDelta = -2 };

var conditions = new EffectCondition[]
{
    new EffectConditionFollowerPosition { checkFollower = EffectConditionFollowerPosition.CheckFollower.LastActor, posCheck = EffectConditionFollowerPosition.PositionCheck.IsNeighborTo },
    new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.HasMinCards, cardCount = 2 },
    new EffectConditionUnitCount { sideSelection = EffectConditionUnitCount.SideSelection.SourceSide, numFollowers = 1 },
    new EffectConditionLeaderExhausted { targetSelection = EffectConditionLeader.TargetSelection.SelfOwnerOpponent, invert = true },
    new EffectConditionUnitOrBuffExists { targetSelection = EffectConditionLeader.TargetSelection.LastActor, unitsExisting = new CardFollower[0], buffsExisting = new[] { shield } },
    new EffectConditionUnitIsConvoy(),
    new EffectConditionHeal(),
    new EffectConditionTurnsTaken { targetTurn = 3 },
};

foreach (var condition in conditions)
{
    // Each condition is asked with leader 0 as owner, the own scout as source and the damaged
    // enemy guard as target.
    Console.WriteLine($"{condition.GetType().Name}: {condition.CheckCondition(data, data.GetLeader(0), ownScout, enemyGuard)}");
}
