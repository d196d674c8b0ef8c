/*
 * Unit tests that build a small conflict and assert what each effect condition's CheckCondition
 * returns for it. xUnit makes a new instance for each test, so every test starts with an empty
 * change set, two four-column grids, no followers and no hand cards. Place puts followers on the
 * board and Check always asks with leader 0 as owner. Several tests change the state between
 * asserts, so the order of their asserts matters.
 */
using NowhereProphet.AssetPrototypes;
using NowhereProphet.AssetPrototypes.Effects;
using NowhereProphet.Conflict;
using System;
using Xunit;

namespace NowhereProphet.Tests
{
    public class EffectConditionTests
    {
        /// <summary>
        /// The change set starts empty rather than null, so the last-actor and last-target
        /// selectors see null fields; tests that want the state before anything happened set it to
        /// null themselves.
        /// </summary>
        readonly ConflictData data = new ConflictData { LastChangeSet = new ChangeSet() };
        readonly CardFollower guard = new CardFollower { attack = 2, health = 3 };
        readonly CardFollower scout = new CardFollower { attack = 1, health = 1 };

        public EffectConditionTests()
        {
            data.GetGrid(0).Width = 4;
            data.GetGrid(1).Width = 4;
        }

        BoardFollower Place(CardFollower card, int side, int x, int y)
        {
            var follower = new BoardFollower(new BoardCard(card, side)) { Pos = new BoardPos(side, x, y) };
            data.GetAllFollowers().Add(follower);
            return follower;
        }

        /// <summary>
        /// Source and target default to null, so a test passes only the ones the condition under
        /// test reads.
        /// </summary>
        bool Check(EffectCondition condition, IEffectSource source = null, BoardToken target = null)
        {
            return condition.CheckCondition(data, data.GetLeader(0), source, target);
        }

        [Fact]
        public void InvertNegatesTheResultIncludingMissingData()
        {
            // No target has been saved yet, so the plain result is true and invert turns it into
            // false.
            Assert.False(Check(new EffectConditionSavedTargetIsNull { invert = true }));
            // Without a change set the dead check fails, and the inverted check then passes, so
            // invert also negates a result that came from missing data.
            data.LastChangeSet = null;
            Assert.False(Check(new EffectConditionFollowerDead()));
            Assert.True(Check(new EffectConditionFollowerDead { invert = true }));
        }

        [Fact]
        public void FollowerDeadPassesForAFollowerWithNoHealth()
        {
            var follower = Place(guard, 1, 0, 0);
            var condition = new EffectConditionFollowerDead();
            // The guard starts at its card's 3 health, so it is not dead until its health is set
            // to 0.
            Assert.False(Check(condition, target: follower));
            follower.Health = 0;
            Assert.True(Check(condition, target: follower));
        }

        [Fact]
        public void FollowerPositionNeighbourIsOrthogonalOnTheSameSide()
        {
            // The actor sits at column 1, row 1 of side 0; the placements below test one step in a
            // row, a diagonal step, the other side and the actor itself.
            var actor = Place(guard, 0, 1, 1);
            data.LastChangeSet.lastActor = actor;
            var condition = new EffectConditionFollowerPosition { posCheck = EffectConditionFollowerPosition.PositionCheck.IsNeighborTo };
            Assert.True(Check(condition, Place(scout, 0, 1, 2)));
            // Column 2, row 2 is diagonal to the actor, which does not count as a neighbour.
            Assert.False(Check(condition, Place(scout, 0, 2, 2)));
            // The same row and a column one off, but on side 1, so a neighbour must be on the same
            // side.
            Assert.False(Check(condition, Place(scout, 1, 2, 1)));
            // A follower is not its own neighbour.
            Assert.False(Check(condition, actor));
        }

        [Fact]
        public void FollowerPositionColumnsAndBoard()
        {
            // Column 3 is the last column of a four-wide grid.
            var actor = Place(guard, 0, 3, 0);
            data.LastChangeSet.lastActor = actor;
            var lastCol = new EffectConditionFollowerPosition { posCheck = EffectConditionFollowerPosition.PositionCheck.IsInLastCol };
            var onBoard = new EffectConditionFollowerPosition { posCheck = EffectConditionFollowerPosition.PositionCheck.IsOnBoard };
            Assert.True(Check(lastCol));
            Assert.True(Check(onBoard));
            // Taking the actor out of the follower list makes IsOnBoard fail although its Pos is
            // unchanged, so the board check goes by the list.
            data.GetAllFollowers().Remove(actor);
            Assert.False(Check(onBoard));
        }

        [Fact]
        public void FollowerStatChangedComparesWithTheCardsBaseStats()
        {
            var follower = Place(guard, 0, 0, 0);
            // Attack 4 against the card's base 2 counts as increased.
            follower.Attack = 4;
            data.LastChangeSet.lastActor = follower;
            Assert.True(Check(new EffectConditionFollowerStatChanged { isAttackChanged = true, attackChange = EffectConditionFollowerStatChanged.ChangeType.Increased }));
        }

        [Fact]
        public void FollowerStatChangedHealthIsMaxHealthSoDamageIsNoReduction()
        {
            var follower = Place(guard, 0, 0, 0);
            // Health dropping from 3 to 1 leaves MaxHealth at the base 3, so damage alone is no
            // reduction; lowering MaxHealth to 2 is.
            follower.Health = 1;
            data.LastChangeSet.lastActor = follower;
            var reduced = new EffectConditionFollowerStatChanged { isHealthChanged = true, healthChange = EffectConditionFollowerStatChanged.ChangeType.Reduced };
            Assert.False(Check(reduced));
            follower.MaxHealth = 2;
            Assert.True(Check(reduced));
        }

        [Fact]
        public void HandCardCountMatchesAnExactCount()
        {
            data.GetDeck(DeckType.Convoy, 0).handCards.Add(new BoardCard(guard, 0));
            // One card in the convoy hand matches an exact count of 1.
            Assert.True(Check(new EffectConditionHandCardCount { targetHand = DeckType.Convoy, handState = EffectConditionHandCardCount.HandState.HasNumCards, cardCount = 1 }));
        }

        [Fact]
        public void HandCardCountBothSumsHandsAndLimits()
        {
            // With no targetHand set, both hands are summed and so are their limits: 2 plus 1
            // gives a full size of 3.
            var convoy = data.GetDeck(DeckType.Convoy, 0);
            var leader = data.GetDeck(DeckType.Leader, 0);
            convoy.maxHandSize = 2;
            leader.maxHandSize = 1;
            convoy.handCards.Add(new BoardCard(guard, 0));
            convoy.handCards.Add(new BoardCard(guard, 0));
            var full = new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.IsFull };
            // Two cards of three is not full; the leader card below makes three.
            Assert.False(Check(full));
            leader.handCards.Add(new BoardCard(new Card(), 0));
            Assert.True(Check(full));
            // Three cards pass a minimum of 3 and a maximum of 3 but fail a minimum of 4 and a
            // maximum of 2, so both bounds are inclusive.
            Assert.True(Check(new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.HasMinCards, cardCount = 3 }));
            Assert.False(Check(new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.HasMinCards, cardCount = 4 }));
            Assert.True(Check(new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.HasMaxCards, cardCount = 3 }));
            Assert.False(Check(new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.HasMaxCards, cardCount = 2 }));
        }

        [Fact]
        public void HandCardCountSideSelection()
        {
            // Only side 1's convoy hand holds a card, so side 0 counts none.
            data.GetDeck(DeckType.Convoy, 1).handCards.Add(new BoardCard(guard, 1));
            var one = new EffectConditionHandCardCount { handState = EffectConditionHandCardCount.HandState.HasNumCards, cardCount = 1 };
            Assert.False(Check(one));
            one.useOpponentSide = true;
            // With useOpponentSide set, the count is taken on side 1, which has one card.
            Assert.True(Check(one));
            var lastActor = new EffectConditionHandCardCount { targetSelection = EffectConditionHandCardCount.TargetSelection.LastActorSide, invert = true };
            // The inverted last-actor check passes both with an empty change set and with none.
            Assert.True(Check(lastActor));
            data.LastChangeSet = null;
            Assert.True(Check(lastActor));
            // With no change set, the last-target check fails.
            Assert.False(Check(new EffectConditionHandCardCount { targetSelection = EffectConditionHandCardCount.TargetSelection.LastTargetSide }));
        }

        [Fact]
        public void HealNeedsAFollowerTargetAndAPositiveDelta()
        {
            // A heal needs the last target to be a follower and the delta to be positive; a
            // negative delta, a leader target or no change set each fail.
            data.LastChangeSet.lastTarget = Place(guard, 0, 0, 0);
            data.LastChangeSet.lastChangedDelta = 2;
            Assert.True(Check(new EffectConditionHeal()));
            data.LastChangeSet.lastChangedDelta = -2;
            Assert.False(Check(new EffectConditionHeal()));
            data.LastChangeSet.lastTarget = data.GetLeader(0);
            data.LastChangeSet.lastChangedDelta = 2;
            Assert.False(Check(new EffectConditionHeal()));
            data.LastChangeSet = null;
            Assert.False(Check(new EffectConditionHeal()));
        }

        [Fact]
        public void IsCardMatchesAFollowerOrCardButNeverALeader()
        {
            // Cards are matched by reference, so a guard follower and a guard board card match, a
            // scout does not, and a leader never does.
            var condition = new EffectConditionIsCard { compareCards = new Card[] { guard } };
            Assert.True(Check(condition, target: Place(guard, 0, 0, 0)));
            Assert.False(Check(condition, target: Place(scout, 0, 1, 0)));
            Assert.True(Check(condition, target: new BoardCard(guard, 1)));
            Assert.False(Check(condition, target: data.GetLeader(0)));
            data.LastChangeSet = null;
            // With no change set, each of these selectors finds no card and fails.
            foreach (var selection in new[] { EffectConditionIsCard.SourceCard.LastActor, EffectConditionIsCard.SourceCard.LastCard, EffectConditionIsCard.SourceCard.LastTarget })
            {
                Assert.False(Check(new EffectConditionIsCard { sourceCard = selection, compareCards = new Card[] { guard } }));
            }
        }

        [Fact]
        public void LeaderExhaustedChecksTheSelectedLeader()
        {
            // Side 0's leader is refreshed and the opponent is exhausted, so only the opponent
            // selector passes.
            data.GetLeader(1).isRefreshed = false;
            data.GetLeader(0).isRefreshed = true;
            Assert.True(Check(new EffectConditionLeaderExhausted { targetSelection = EffectConditionLeader.TargetSelection.SelfOwnerOpponent }));
            Assert.False(Check(new EffectConditionLeaderExhausted { targetSelection = EffectConditionLeader.TargetSelection.SelfOwner }));
        }

        [Fact]
        public void LeaderExhaustedFailsForALastActorThatIsNoLeader()
        {
            // A side 1 follower as last actor is no leader, so LastActor fails; LastActorOwner
            // resolves to leader 1, which is exhausted because isRefreshed defaults to false.
            var follower = Place(guard, 1, 0, 0);
            data.LastChangeSet.lastActor = follower;
            Assert.False(Check(new EffectConditionLeaderExhausted { targetSelection = EffectConditionLeader.TargetSelection.LastActor }));
            Assert.True(Check(new EffectConditionLeaderExhausted { targetSelection = EffectConditionLeader.TargetSelection.LastActorOwner }));
        }

        [Fact]
        public void LeaderSelectorsFailBeforeAnythingHasHappened()
        {
            data.LastChangeSet = null;
            var unit = new[] { scout };
            Place(scout, 0, 0, 0);
            foreach (var selection in new[] { EffectConditionLeader.TargetSelection.LastActorOwner, EffectConditionLeader.TargetSelection.LastTargetOwner, EffectConditionLeader.TargetSelection.LastActor, EffectConditionLeader.TargetSelection.LastTarget, EffectConditionLeader.TargetSelection.LastOwner })
            {
                // Even asking for a leader that is not exhausted, and with a scout on side 0,
                // every selector that reads the last change fails when there is none.
                Assert.False(Check(new EffectConditionLeaderExhausted { targetSelection = selection, isExhausted = false }));
                Assert.False(Check(new EffectConditionUnitOrBuffExists { targetSelection = selection, unitsExisting = unit, buffsExisting = new Buff[0] }));
            }
        }

        [Fact]
        public void OwnerIsPlayerChecksSourceOrTargetSide()
        {
            var own = Place(guard, 0, 0, 0);
            var enemy = Place(guard, 1, 0, 0);
            // By default the source's side is checked, which is side 0; with useSource false the
            // target's side 1 is checked and fails.
            Assert.True(Check(new EffectConditionOwnerIsPlayer(), own, enemy));
            Assert.False(Check(new EffectConditionOwnerIsPlayer { useSource = false }, own, enemy));
        }

        [Fact]
        public void SavedTargetIsNullUntilATargetIsSaved()
        {
            Assert.True(Check(new EffectConditionSavedTargetIsNull()));
            // Any saved token makes the check fail.
            data.savedEffectTarget = data.GetLeader(1);
            Assert.False(Check(new EffectConditionSavedTargetIsNull()));
        }

        [Fact]
        public void TurnsTakenCountsRoundsOfTwoTurns()
        {
            // With five turns taken, the test expects the current round to count as the third and
            // the current turn as the sixth.
            data.TurnsTaken = 5;
            Assert.True(Check(new EffectConditionTurnsTaken { targetTurn = 3, compareMethod = CompareMethod.EqualTo }));
            Assert.True(Check(new EffectConditionTurnsTaken { targetTurn = 6, compareMethod = CompareMethod.EqualTo, useRounds = false }));
        }

        [Fact]
        public void UnitCountCountsTheSourceSide()
        {
            var own = Place(guard, 0, 0, 0);
            Place(guard, 1, 0, 0);
            Place(guard, 1, 1, 0);
            // Side 0 has one follower and side 1 has two, so the source side gives exactly 1 while
            // all followers give 3.
            var condition = new EffectConditionUnitCount { sideSelection = EffectConditionUnitCount.SideSelection.SourceSide, numFollowers = 1, checkType = CompareMethod.EqualTo };
            Assert.True(Check(condition, own));
            condition.sideSelection = EffectConditionUnitCount.SideSelection.AllFollowers;
            Assert.False(Check(condition, own));
        }

        [Fact]
        public void UnitIsConvoyNeedsAFollowerUID()
        {
            var follower = Place(guard, 0, 0, 0);
            data.LastChangeSet.lastActor = follower;
            // The default followerUID of -1 fails the convoy check; 0 passes, so 0 is a valid
            // place in the convoy.
            Assert.False(Check(new EffectConditionUnitIsConvoy(), follower));
            follower.followerUID = 0;
            Assert.True(Check(new EffectConditionUnitIsConvoy(), follower));
            var group = new EffectConditionUnitIsConvoy { targetSelection = EffectConditionFollower.TargetSelection.FriendlyFollowers };
            Assert.Throws<NotImplementedException>(() => Check(group, follower));
        }

        [Fact]
        public void UnitOrBuffExistsFindsABuffOnTheToken()
        {
            var buff = new Buff();
            var follower = Place(guard, 0, 0, 0);
            data.LastChangeSet.lastTarget = follower;
            var condition = new EffectConditionUnitOrBuffExists { targetSelection = EffectConditionLeader.TargetSelection.LastTarget, unitsExisting = new CardFollower[0], buffsExisting = new[] { buff } };
            // The follower carries no buff yet; adding a board buff made from the same asset makes
            // the check pass.
            Assert.False(Check(condition));
            follower.GetBuffs().Add(new BoardBuff(buff));
            Assert.True(Check(condition));
        }

        [Fact]
        public void UnitOrBuffExistsFindsAFollowerOnALeadersSide()
        {
            // SelfOwner resolves to leader 0, so a scout on side 1 does not count and one on side
            // 0 does.
            var condition = new EffectConditionUnitOrBuffExists { targetSelection = EffectConditionLeader.TargetSelection.SelfOwner, unitsExisting = new[] { scout }, buffsExisting = new Buff[0] };
            Place(scout, 1, 0, 0);
            Assert.False(Check(condition));
            Place(scout, 0, 0, 0);
            Assert.True(Check(condition));
        }
    }
}
