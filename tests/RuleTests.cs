using System.Linq;
using Xunit;

public class RuleTests : Play
{
    public RuleTests() : base(1, 1)
    {
    }

    [Fact]
    public void DealtCardsComeByRarity()
    {
        Run("click Magic", "wait 0.1");
        DropZone hand = At("hand").GetComponent<DropZone>();
        for (int deal = 0; deal < 10100; deal++)
        {
            hand.AddRandomCard();
        }

        string[] dealt = Hand().Skip(6).ToArray();
        // Rolls 0..100: 50 and 99 give index 3 (Wizard), the rest of 0..85 index 0 (Wall),
        // 86..95 index 1 (Scout) and the rest of 96..100 index 2 (Archer).
        Assert.InRange(dealt.Count(tag => tag == "WallCard"), 8500 * 0.95, 8500 * 1.05);
        Assert.InRange(dealt.Count(tag => tag == "ScoutCard"), 1000 * 0.85, 1000 * 1.15);
        Assert.InRange(dealt.Count(tag => tag == "ArcherCard"), 400 * 0.8, 400 * 1.2);
        Assert.InRange(dealt.Count(tag => tag == "WizardCard"), 200 * 0.75, 200 * 1.25);
    }

    [Fact]
    public void TheEnemySometimesPlaysOneCardWithItsBuffOnTheFirstFreeLane()
    {
        // Seed 3: the enemy's roll takes the branch of one card and its buff.
        Load(1, 3);
        Run("click Alliance", "wait 5");

        Assert.Equal("HabitantCard", Card("enemy/center").tag);
        Assert.Equal("DamageUp", Card("enemy Baf/center").name);
        Assert.Equal(3, Card("enemy/center").GetComponent<CardInfo>().damage);
        Assert.Equal("EmptyCard", Card("enemy/left 1").tag);
        Assert.Equal("EmptyCard", Card("enemy Baf/left 1").tag);
    }

    [Fact]
    public void LanesFightPairwiseAndUnopposedCardsHitTheOtherTower()
    {
        Run("click Alliance", "wait 5", "drag 0 player/center", "drag 0 player/right 2");
        CardInfo warrior = Card("player/center").GetComponent<CardInfo>();
        CardInfo opposed = Card("enemy/center").GetComponent<CardInfo>();
        CardInfo unopposed = Card("enemy/left 1").GetComponent<CardInfo>();

        Run("click Fight", "wait 1");

        // Card against card: each loses the other's damage.
        Assert.Equal(5 - 1, warrior.hp);
        Assert.Equal(3 - 2, opposed.hp);
        // An enemy card on left 1 against an empty lane hits the player tower, the Habitant on
        // right 2 the enemy tower; the empty lanes left 2 and right 1 do nothing.
        Assert.Equal(3, unopposed.hp);
        Assert.Equal(29, Tower("Player Tower").hp);
        Assert.Equal(29, Tower("Enemy Tower").hp);
    }

    [Fact]
    public void DamageUpGivesAWallNothing()
    {
        // Seed 7 deals Magic Archer, Wall, Scout, Wall, HpUp, DamageUp.
        Load(1, 7);
        Run("click Magic", "wait 5", "drag 1 player/right 2", "drag 4 player Baf/right 2");

        Assert.Equal("DamageUp", Card("player Baf/right 2").name);
        Assert.Equal(0, Card("player/right 2").GetComponent<CardInfo>().damage);
        Assert.Equal("0", Text("Actions"));
    }
}
