using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play {
    [Fact]
    public void abilitiesApplyTheirEffectsPayTheirCostsAndDoAtLeastOnePoint() {
        play("click NewGame NewGameButton");
        PlayerUnitStats hero = find<PlayerUnitStats>("Hero");
        PlayerUnitStats mage = find<PlayerUnitStats>("Mage");
        Ability[] abilities = hero.getAbilities().Take(2).Concat(mage.getAbilities().Take(3)).ToArray();
        foreach (Ability ability in abilities) {
            setMultiplier(ability, 1f);
        }
        Assert.True(abilities[0].applyEffect(hero, mage)); // Slash: strength 8 against defence 2, costs 2 health
        Assert.Equal((28, 14), (hero.getCurrentHealth(), mage.getCurrentHealth()));
        Assert.True(abilities[2].applyEffect(mage, hero)); // Fireball: magic 8 against resistance 2, costs 4 mana
        Assert.Equal((22, 16), (hero.getCurrentHealth(), mage.getCurrentMana()));
        Assert.True(abilities[3].applyEffect(mage, mage)); // Cure: magic 8, up to the maximum
        Assert.Equal((20, 13), (mage.getCurrentHealth(), mage.getCurrentMana()));
        Assert.True(abilities[1].applyEffect(hero, mage)); // Rally: the hero's magic 3 on each stat
        Assert.Equal((6, 5, 11, 7, 7), (mage.getStrength(), mage.getDefence(), mage.getMagic(), mage.getResistance(), hero.getCurrentMana()));
        setMultiplier(abilities[4], 0.5f);
        Assert.True(abilities[4].applyEffect(mage, hero)); // Weaken: half the mage's magic 11
        Assert.Equal((3, -2, -2, -3, 10), (hero.getStrength(), hero.getDefence(), hero.getMagic(), hero.getResistance(), mage.getCurrentMana()));

        setMultiplier(abilities[2], 0f);
        Assert.True(abilities[2].applyEffect(mage, mage));
        Assert.Equal((19, 6), (mage.getCurrentHealth(), mage.getCurrentMana()));
        mage.setCurrentMana(3);
        hero.setCurrentHealth(2);
        Assert.False(abilities[2].applyEffect(mage, hero));
        Assert.False(abilities[0].applyEffect(hero, mage));
        Assert.Equal((3, 2, 19), (mage.getCurrentMana(), hero.getCurrentHealth(), mage.getCurrentHealth()));
    }

    [Fact]
    public void friendlyAbilitiesGoOnlyOnThePartyTheOthersOnlyOnEnemiesAndOnlyWhenPaid() {
        play("click NewGame NewGameButton");
        this.startBattle(Scenes.encounters[0]);
        PlayerUnitStats hero = find<PlayerUnitStats>("Hero");
        play("click ActionsMenu abilityMenuDisplay", "click Slot1 assignActionMiddleMan", "click Mage selectTargetMiddleMan");
        Assert.Equal(("Hero", 20), (turn(), find<PlayerUnitStats>("Mage").getCurrentHealth()));
        play("click Slot2 assignActionMiddleMan", "click SlimeA selectTargetMiddleMan");
        Assert.Equal(("Hero", 7), (turn(), find<EnemyUnitStats>("SlimeA").getStrength()));
        hero.setCurrentMana(0);
        play("click Hero selectTargetMiddleMan");
        Assert.Equal(("Hero", 8), (turn(), hero.getStrength()));
        hero.setCurrentMana(10);
        play("click Hero selectTargetMiddleMan");
        Assert.Equal("enemy", turn());
        Assert.True(hero.getStrength() > 8);
    }

    [Fact]
    public void turnsGoBySpeedSkipTheDeadAndAFailedFleePassesTheTurn() {
        play("click NewGame NewGameButton");
        this.startBattle(Scenes.encounters[0]);
        Assert.Equal("Hero", turn());
        EngineHost.setField(find<PlayerAction>("PlayerAction"), "chanceToFlee", 0f);
        play("click PlayerAction fleeButton");
        Assert.Equal(("BattleScene", "enemy"), (this.scene, turn()));
        find<EnemyUnitStats>("SlimeB").setCurrentHealth(0);
        for (int i = 0; i < 110; i++) {
            EngineHost.runFrame();
        }
        Assert.Equal("enemy", turn());
        this.waitForPartyTurn();
        Assert.Equal("Mage", turn());
        play("click PlayerAction fleeButton");
        Assert.Equal("Hero", turn());
    }

    [Fact]
    public void oneRewardCanGiveSeveralLevelsAfterUndoingBuffs() {
        play("click NewGame NewGameButton");
        PlayerUnitStats hero = find<PlayerUnitStats>("Hero");
        hero.setBuffStats(4);
        hero.setCurrentHealth(1);
        Global.currentBoss = 0;
        Scenes.bossEncounter.GetComponent<PlayerReward>().collectReward(new[] { hero });
        Assert.Equal((40, 40, 12, 5), (hero.getMaxHealth(), hero.getCurrentHealth(), hero.getStrength(), hero.getDefence()));
        Assert.Equal((true, -1), (Global.defeatedBosses[0], Global.currentBoss));
    }

    [Fact]
    public void namesMustHaveOneToTenCharacters() {
        play("click NewGame NewGameButton");
        GameObject.Find("Overlay").transform.GetChild(1).GetComponent<NameInputUI>().displayResults(7);
        Leaderboard board = find<Leaderboard>("Leaderboard");
        foreach (string refused in new[] { "", "ElevenChars" }) {
            play("type NameField " + refused, "click NameInput registerScore");
            Assert.Equal(("Sorry your username is invalid.", 0), (find<Text>("NameMessage").text, board.next));
        }
        play("type NameField TenLetters", "click NameInput registerScore");
        Assert.Equal(("TenLetters", 7), (board.leaderboardArray[0].playerName, board.leaderboardArray[0].score));
        Assert.Null(GameObject.Find("NameInput"));
    }

    [Fact]
    public void theLeaderboardKeepsTheBestHundredRankedInOrder() {
        play("click NewGame NewGameButton");
        Leaderboard board = find<Leaderboard>("Leaderboard");
        for (int i = 1; i <= 100; i++) {
            board.addEntry(new LeaderboardSpot(i * 37 % 101, "P" + i));
        }
        board.addEntry(new LeaderboardSpot(0, "Low"));
        board.addEntry(new LeaderboardSpot(1000, "Top"));
        Assert.Equal((100, "Top"), (board.next, board.leaderboardArray[0].playerName));
        Assert.DoesNotContain(board.leaderboardArray, spot => spot.playerName == "Low");
        for (int i = 0; i < 100; i++) {
            Assert.Equal(i + 1, board.leaderboardArray[i].rank);
            Assert.True(i == 0 || board.leaderboardArray[i - 1].score >= board.leaderboardArray[i].score);
        }
    }

    [Fact]
    public void queuesIgnoreAnItemWhenFullAndGiveNothingWhenEmpty() {
        MyLinearQueue<int> linear = new MyLinearQueue<int>(2);
        MyCircularQueue<int> circular = new MyCircularQueue<int>(2);
        foreach (MyLinearQueue<int> queue in new[] { linear, circular }) {
            queue.Enqueue(1);
            queue.Enqueue(2);
            queue.Enqueue(3);
            Assert.Equal(1, queue.Dequeue());
        }
        circular.Enqueue(3);
        Assert.Equal(new[] { 2, 0 }, new[] { linear.Dequeue(), linear.Dequeue() });
        Assert.Equal(new[] { 2, 3, 0 }, new[] { circular.Dequeue(), circular.Dequeue(), circular.Dequeue() });
        Assert.True(linear.isEmpty() && circular.isEmpty());
    }
}
