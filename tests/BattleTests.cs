/*
 * Plays the battle scene from its faction chooser through the Play helpers and checks what the
 * scene shows: objects found by path, texts, animator states, the tags of the hand's cards and
 * tower hp. The constructor loads scene 1 with seed 1, and some tests reload with another seed
 * through Load before acting. Commands run in order, and game time passes between asserts through
 * wait, so the asserts between waits pin down when banners, the block panel, fights and the
 * enemy's turn begin and end. Drags name a hand index and a lane or buff slot path.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class BattleTests : Play
{
    /// <summary>
    /// Tags an Alliance hand may hold as character cards; the first four cards of an opening hand
    /// must each be one of these.
    /// </summary>
    static readonly string[] AllianceCards = { "HabitantCard", "WarriorCard", "ArcherCard", "ScoutCard" };
    /// <summary>
    /// Spell tags, which fill the last two places of an opening hand and replace a spell once it is
    /// used.
    /// </summary>
    static readonly string[] SpellCards = { "DamageUpCard", "HpUpCard" };

    // Seed 1 deals the player Warrior, Habitant, Habitant, Habitant, DamageUp, DamageUp, and the
    // Alliance enemy places Habitants on its center and left 1 lanes in its first turn.
    public BattleTests() : base(1, 1)
    {
    }

    /// <summary>
    /// Opening settings mid-battle hides the Settings and Main Menu buttons and shows the music
    /// controls; Back reverses this and also removes itself.
    /// </summary>
    [Fact]
    public void InGameSettingsSwapTheButtonsForTheMusicControls()
    {
        Run("click Alliance", "click Settings");
        Assert.Null(At("Settings"));
        Assert.Null(At("Main Menu"));
        Assert.Equal("Music", Text("Music Text"));
        Assert.NotNull(At("Music Slider"));

        Run("click Back");
        Assert.NotNull(At("Settings"));
        Assert.NotNull(At("Main Menu"));
        Assert.Null(At("Music Text"));
        Assert.Null(At("Music Slider"));
        Assert.Null(At("Back"));
    }

    [Fact]
    public void TimeScaleScalesGameTimeAndZeroPauses()
    {
        // At time scale 0 ten seconds of wait pass no game time, so the first turn's block panel
        // and enemy banner are still up.
        Run("click Alliance", "slide Time Scale 0", "wait 10");
        Assert.NotNull(At("Block Panel"));
        Assert.NotNull(At("Enemy Turn"));

        // At scale 2, 1.5 seconds of wait give 3 seconds of game time, past the 2 seconds the
        // enemy banner lasts; another 1.5 gives 6 in all, past the 5 seconds the block panel
        // lasts.
        Run("slide Time Scale 2", "wait 1.5");
        Assert.Null(At("Enemy Turn"));
        Run("wait 1.5");
        Assert.Null(At("Block Panel"));
    }

    [Fact]
    public void ChoosingAFactionShowsTheBoardAndPlaysTheTurnBanners()
    {
        Run("click Alliance");
        Assert.Null(At("Faction Chooser"));
        Assert.NotNull(At("Main Interface"));
        Assert.NotNull(At("Board"));
        Assert.True(At("Main Camera").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("EnemyTurnAnim", State("Enemy Turn"));
        // While the block panel is up, Run returns a message that the target lies under it, and
        // the click or drop does nothing.
        Assert.Equal("Fight lies under the block panel", Run("click Fight"));
        Assert.Equal("the hand and the board lie under the block panel", Run("drag 0 player/center"));

        // At 2 seconds the enemy banner is gone and the player's banner plays; at 5 the banner and
        // the block panel are both gone.
        Run("wait 2");
        Assert.Null(At("Enemy Turn"));
        Assert.Equal("YourTurnAnim", State("Your Turn"));
        Assert.NotNull(At("Block Panel"));
        Run("wait 3");
        Assert.Null(At("Your Turn"));
        Assert.Null(At("Block Panel"));
    }

    [Fact]
    public void OpeningHandHoldsFourFactionCardsAndTwoSpells()
    {
        // Five seconds clears the opening banners and the block panel, so the hand can be read and
        // played.
        Run("click Alliance", "wait 5");

        string[] hand = Hand();
        Assert.Equal(6, hand.Length);
        Assert.All(hand.Take(4), tag => Assert.Contains(tag, AllianceCards));
        Assert.All(hand.Skip(4), tag => Assert.Contains(tag, SpellCards));
        Assert.Null(At("Block Panel"));
    }

    [Fact]
    public void ACharacterCardTakesALaneAndSpendsAnAction()
    {
        // Seed 1 deals the Warrior first; placing it uses one of the two actions, and the hand is
        // refilled to six with an Alliance card added at its end.
        Run("click Alliance", "wait 5", "drag 0 player/center");
        Assert.Equal("WarriorCard", Card("player/center").tag);
        Assert.Equal(6, Hand().Length);
        Assert.Contains(Hand().Last(), AllianceCards);
        Assert.Equal("1", Text("Actions"));

        // The hand is recorded after the second play has used the last action, so the third drag
        // must leave it exactly as it was, order included, and leave left 2 empty.
        Run("drag 0 player/left 1");
        string[] hand = Hand();
        Run("drag 0 player/left 2");
        Assert.Equal("0", Text("Actions"));
        Assert.Equal("EmptyCard", Card("player/left 2").tag);
        Assert.Equal(hand, Hand());
        Assert.Same(At("hand").transform, At("hand").transform.GetChild(0).parent);
    }

    [Fact]
    public void RefusedDropsGoBackToTheHandForFree()
    {
        Run("click Alliance", "wait 5", "drag 0 player/center");
        string[] hand = Hand();

        // A second card dropped on the occupied center lane is refused, and the Warrior stays.
        Run("drag 0 player/center");
        Assert.Equal("WarriorCard", Card("player/center").tag);
        // The DamageUp is found by tag because the refill after the first play can change indexes;
        // left 1 holds no player card here, and its buff slot stays empty.
        Run($"drag {Array.IndexOf(hand, "DamageUpCard")} player Baf/left 1");
        Assert.Equal("EmptyCard", Card("player Baf/left 1").tag);
        // Dropping a card back on the hand counts as a refused drop too.
        Run("drag 0 hand");

        Assert.Equal("1", Text("Actions"));
        // Compared after sorting, so only the set of tags must match; the order of the hand may
        // differ.
        Assert.Equal(hand.OrderBy(tag => tag), Hand().OrderBy(tag => tag));
    }

    [Fact]
    public void BuffsRaiseTheLaneCardAndRefillTheHandWithASpell()
    {
        // Seed 7 gives a first card of damage 3, which goes on right 2.
        Load(1, 7);
        Run("click Alliance", "wait 5", "drag 0 player/right 2");
        CardInfo archer = Card("player/right 2").GetComponent<CardInfo>();
        Assert.Equal(3, archer.damage);

        // The DamageUp on the buff slot over right 2 raises that card's damage from 3 to 5, and
        // the spell used is replaced by another spell at the hand's end, so the hand stays at six.
        Run($"drag {Array.IndexOf(Hand(), "DamageUpCard")} player Baf/right 2");
        Assert.Equal("DamageUp", Card("player Baf/right 2").name);
        Assert.Equal(5, archer.damage);
        Assert.Contains(Hand().Last(), SpellCards);
        Assert.Equal(6, Hand().Length);

        // After the fight and the enemy's turn, six seconds, the next card goes to right 1; HpUp
        // adds 2 to its hp, and the Hp text on the card shows the new value.
        Run("click Fight", "wait 6", "drag 0 player/right 1");
        CardInfo card = Card("player/right 1").GetComponent<CardInfo>();
        int hp = card.hp;
        Run($"drag {Array.IndexOf(Hand(), "HpUpCard")} player Baf/right 1");
        Assert.Equal(hp + 2, card.hp);
        Assert.Equal((hp + 2).ToString(), Text("player/right 1/Habitant/Card Information/Hp"));
    }

    [Fact]
    public void TheEnemyPlacesItsFactionsCardsOnFreeLanes()
    {
        // With seed 1 the Alliance enemy spends both its actions on Habitants at center and left
        // 1, and its left 2 keeps the placeholder.
        Run("click Alliance", "wait 5");

        AI_enemy enemy = At("Enemy AI").GetComponent<AI_enemy>();
        Assert.Equal("Alliance", enemy.ClassName);
        Assert.Equal(0, enemy.actions);
        Assert.Equal("HabitantCard", Card("enemy/center").tag);
        Assert.Equal("HabitantCard", Card("enemy/left 1").tag);
        Assert.False(At("enemy/center").GetComponent<EnemyZone>().IsEmpty);
        Assert.Equal("EmptyCard", Card("enemy/left 2").tag);
    }

    [Fact]
    public void FightHitsTheTowerOfAnUnopposedCardThenTheEnemyPlays()
    {
        // The Warrior, damage 2, goes on right 2, where the enemy has no card.
        Run("click Alliance", "wait 5", "drag 0 player/right 2", "click Fight");
        Assert.NotNull(At("Block Panel"));
        Assert.Equal("PlayerBoardAnim", State("player"));

        // One second in, the enemy tower drops from 30 to 28 from the Warrior's 2; the player
        // tower's banner also shows -2, from the two enemy Habitants of damage 1 each meeting
        // empty player lanes at center and left 1.
        Run("wait 1");
        Assert.Equal(28, Tower("Enemy Tower").hp);
        Assert.Equal("-2", Text("Enemy Beat Tower"));
        Assert.Equal("EnemyBeatTowerAnim", State("Enemy Beat Tower"));
        Assert.Equal("-2", Text("Player Beat Tower"));
        Assert.Equal("CameraShake", State("Main Camera"));
        Assert.Equal("ram", At("Board").GetComponent<AudioSource>().clip.name);
        // The actions are back at 2 for the next turn while the enemy banner plays.
        Assert.Equal("2", Text("Actions"));
        Assert.Equal("EnemyTurnAnim", State("Enemy Turn"));

        // By the end of the enemy's turn its tower text shows 28, it has placed a card on left 2
        // and the block panel is gone.
        Run("wait 5");
        Assert.Equal("28", Text("Enemy Tower/Hp"));
        Assert.NotEqual("EmptyCard", Card("enemy/left 2").tag);
        Assert.Null(At("Block Panel"));
    }

    [Fact]
    public void ADeadCardGivesWayToAPlaceholderAndTakesItsBuffAlong()
    {
        // Seed 2: the Magic enemy places a Wizard, damage 6, on left 1.
        Load(1, 2);
        // At time scale 3 the card dies in a frame of three fixed steps and still leaves one placeholder a slot.
        Run("click Alliance", "wait 5", "drag 0 player/left 1", "drag 3 player Baf/left 1", "slide Time Scale 3", "click Fight", "wait 0.4", "slide Time Scale 1");

        // After the death, the lane and the buff slot over it each show a placeholder and report
        // empty.
        Assert.Equal("EmptyCard", Card("player/left 1").tag);
        Assert.True(At("player/left 1").GetComponent<DropZone3D>().IsEmpty);
        Assert.Equal("EmptyCard", Card("player Baf/left 1").tag);
        Assert.True(At("player Baf/left 1").GetComponent<DropZone3D_ForBaf>().IsEmpty);
        // Two children across both slots means exactly one placeholder each, with no card, buff or
        // extra placeholder left behind.
        Assert.Equal(2, At("player Baf/left 1").transform.childCount + At("player/left 1").transform.childCount);

        // The lane accepts a new card on the next turn.
        Run("wait 5", "drag 0 player/left 1");
        Assert.Equal("HabitantCard", Card("player/left 1").tag);

        // Seed 7 deals an HpUp fifth, fourth once the first card is played; its card dies the same way.
        Load(1, 7);
        Run("click Alliance", "wait 5", "drag 0 player/right 1", "drag 3 player Baf/right 1", "slide Time Scale 3");
        // Setting hp to 0 directly, with no fight started, must also make the card die and take
        // its buff along within one short wait.
        Card("player/right 1").GetComponent<CardInfo>().hp = 0;
        Run("wait 0.1");
        Assert.Equal("EmptyCard", Card("player Baf/right 1").tag);
        Assert.Equal(2, At("player Baf/right 1").transform.childCount + At("player/right 1").transform.childCount);
    }

    [Fact]
    public void AFallenTowerEndsTheGameAndStopsTheEnemy()
    {
        // Both towers are set to 1 hp before the fight's hits land, and each of the 60 frames of
        // 0.02 seconds checks that no Hp text goes below zero.
        Run("click Alliance", "wait 5", "drag 0 player/right 2", "click Fight");
        Tower("Enemy Tower").hp = 1;
        Tower("Player Tower").hp = 1;

        for (int frame = 0; frame < 60; frame++)
        {
            Run("wait 0.02");
            Assert.DoesNotContain("-", Text("Enemy Tower/Hp"));
            Assert.DoesNotContain("-", Text("Player Tower/Hp"));
        }
        // The enemy tower stops at 0 and each tower shows its own win or loss text.
        Assert.Equal("0", Text("Enemy Tower/Hp"));
        Assert.Equal("YOU WIN!", Text("Enemy Tower/Win Text"));
        Assert.Equal("YOU LOSE! MAYBE NEXT TIME", Text("Player Tower/Win Text"));
        Assert.True(At("Game Controller").GetComponent<GameController>().GameIsEnd);

        // Five seconds on, the enemy still has not played on left 2 and the block panel stays up,
        // since the game has ended.
        Run("wait 5");
        Assert.Equal("EmptyCard", Card("enemy/left 2").tag);
        Assert.NotNull(At("Block Panel"));
    }

    [Fact]
    public void CardsShowTheirFacesAndEmptyLanesHighlightOnlyWhileDragging()
    {
        // Before any drag the placeholder's animator is in its idle state, named New State.
        Run("click Alliance", "wait 5");
        Assert.Equal("2", Text("Actions"));
        Assert.Equal("New State", State("player/left 1/Empty Card"));

        // The drag is begun by calling the handler directly, so the empty lanes and buff slots can
        // be checked while it is held; OnEndDrag puts them back to idle.
        DragAndDrop warrior = At("hand").transform.GetChild(0).GetComponent<DragAndDrop>();
        warrior.OnBeginDrag(new PointerEventData());
        Run("wait 0.02");
        Assert.Equal("EmptyCardAnimation", State("player/left 1/Empty Card"));
        Assert.Equal("EmptyCardAnimation", State("player Baf/left 1/Empty Card"));
        warrior.OnEndDrag(new PointerEventData());
        Run("wait 0.02", "drag 0 player/center");

        // After the card is placed the placeholders are idle again, and the Habitant now on center
        // shows hp 3 and damage 1 and has used one action.
        Assert.Equal("New State", State("player/left 1/Empty Card"));
        Assert.Equal("CardAnim", State("player/center/Habitant"));
        Assert.Equal("3", Text("player/center/Habitant/Card Information/Hp"));
        Assert.Equal("1", Text("player/center/Habitant/Card Information/Damage"));
        Assert.Equal("1", Text("Actions"));
    }
}
