using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests : Play {
    [Fact]
    public void titleButtonsQuitLoadAndStartANewGame() {
        bool quitting = false;
        Application.quitting += () => quitting = true;
        play("click Quit QuitButton");
        Assert.True(quitting);
        play("click LoadGame ClickLoadGameButton");
        Assert.Equal("OverworldScene", this.scene);
        Assert.Null(GameObject.Find("LoadGame"));
        SceneManager.LoadScene("TitleScene");
        play("click NewGame NewGameButton");
        Assert.Equal("OverworldScene", this.scene);
    }

    [Fact]
    public void playerWalksTheCameraFollowsAndOneOfEachPersistsAcrossABattle() {
        play("click NewGame NewGameButton");
        EngineHost.setField(find<PlayerOverworld>("Player"), "encounterRate", 0f);
        play("move 1 -1 0.5");
        Vector3 player = GameObject.Find("Player").transform.position;
        Vector3 camera = GameObject.Find("Camera").transform.position;
        Assert.Equal(3f, player.x, 0.001f);
        Assert.Equal(-3f, player.y, 0.001f);
        Assert.Equal((player.x, player.y, -50f), (camera.x, camera.y, camera.z));
        this.startBattle();
        EngineHost.setField(find<PlayerAction>("PlayerAction"), "chanceToFlee", 1f);
        play("click PlayerAction fleeButton");
        Assert.Equal("OverworldScene", this.scene);
        Assert.Equal(player.x + 0.1f, GameObject.Find("Player").transform.position.x, 0.001f);
        Assert.Single(GameObject.FindGameObjectsWithTag("PlayerOverworld"));
        Assert.Single(Object.FindObjectsOfType<PlayerParty>());
        Assert.Single(Object.FindObjectsOfType<CanvasDDOL>());
        Assert.Single(Object.FindObjectsOfType<Leaderboard>());
    }

    [Fact]
    public void walkingOpensBattlesWithTheEnemiesOfTheEncounterList() {
        play("click NewGame NewGameButton");
        this.startBattle();
        Assert.Contains(string.Join(",", enemyNames()), new[] { "SlimeA,SlimeB", "SlimeC" });
        EngineHost.setField(find<PlayerAction>("PlayerAction"), "chanceToFlee", 1f);
        play("click PlayerAction fleeButton");
        this.startBattle(Scenes.bossEncounter);
        Assert.Equal(new[] { "KingSlime" }, enemyNames());
    }

    [Fact]
    public void npcDialogueShowsEachSentenceWithTimeFrozen() {
        play("click NewGame NewGameButton", "touch NPC", "press Space");
        Assert.Equal("Old Man", find<Text>("DialogueName").text);
        Assert.Equal("Slimes roam the fields.", find<Text>("DialogueText").text);
        Assert.Equal(0f, Time.timeScale);
        EngineHost.setField(find<PlayerOverworld>("Player"), "encounterRate", 1f);
        play("move 1 0 0.1");
        Assert.Equal("OverworldScene", this.scene);
        play("press Space");
        Assert.Equal("The King Slime waits in the cave.", find<Text>("DialogueText").text);
        play("press Space");
        Assert.Null(GameObject.Find("DialogueBox"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void theBossCannotBeFledAndStaysDefeated() {
        play("click NewGame NewGameButton", "touch Boss");
        Assert.Equal(new[] { "KingSlime" }, enemyNames());
        this.waitForPartyTurn();
        EngineHost.setField(find<PlayerAction>("PlayerAction"), "chanceToFlee", 1f);
        play("click PlayerAction fleeButton");
        Assert.Equal("BattleScene", this.scene);
        this.winBattle();
        Assert.Equal("OverworldScene", this.scene);
        Assert.Null(GameObject.Find("Boss"));
    }

    [Fact]
    public void aBattleWonWithSlotsAndTargetsLevelsThePartyUp() {
        play("click NewGame NewGameButton");
        this.startBattle();
        Assert.Equal("Hero", turn());
        Assert.Equal("Health:30/30", find<Text>("HealthText").text);
        play("click ActionsMenu abilityMenuDisplay");
        Assert.Equal(new[] { "Slash", "Rally" }, new[] { find<Text>("Slot1Name").text, find<Text>("Slot2Name").text });
        Assert.Null(GameObject.Find("Slot3"));
        this.winBattle();
        Assert.Equal("OverworldScene", this.scene);
        PlayerUnitStats hero = find<PlayerUnitStats>("Hero");
        Assert.Equal((35, 35), (hero.getMaxHealth(), hero.getCurrentHealth()));
    }

    [Fact]
    public void aBattleLostForgetsTheBossesThePartyAndThePlayer() {
        play("click NewGame NewGameButton");
        Global.defeatedBosses[1] = true;
        play("touch Boss");
        while (this.scene == "BattleScene") {
            this.waitForPartyTurn();
            play("click PlayerAction fleeButton");
        }
        Assert.Equal("TitleScene", this.scene);
        Assert.DoesNotContain(true, Global.defeatedBosses);
        Assert.Empty(GameObject.FindGameObjectsWithTag("PlayerUnit"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("PlayerOverworld"));
        play("click NewGame NewGameButton");
        Assert.Equal(30, find<PlayerUnitStats>("Hero").getCurrentHealth());
    }

    [Fact]
    public void competitiveModeCountsDownScoresBattlesAndTakesAName() {
        play("click NewGame NewGameButton", "touch CompetitiveMode", "press Space", "leave CompetitiveMode", "wait 1");
        Assert.Equal("0:58", find<Text>("Time").text);
        this.startBattle();
        this.winBattle();
        Assert.Equal("10", find<Text>("Score").text);
        play("wait 60");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Congratulations you have achieved a score of 10 points", find<Text>("NameMessage").text);
        play("type NameField Alice", "click NameInput registerScore");
        LeaderboardSpot first = find<Leaderboard>("Leaderboard").leaderboardArray[0];
        Assert.Equal(("Alice", 10), (first.playerName, first.score));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void theLeaderboardShowsScoresInOrderAndFindsNames() {
        play("click NewGame NewGameButton");
        Leaderboard board = find<Leaderboard>("Leaderboard");
        board.addEntry(new LeaderboardSpot(5, "Cat"));
        board.addEntry(new LeaderboardSpot(20, "Ann"));
        board.addEntry(new LeaderboardSpot(10, "Bob"));
        play("touch LeaderboardBoard", "press Space");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { "Ann", "Bob", "Cat" }, new[] { find<Text>("Spot1Name").text, find<Text>("Spot2Name").text, find<Text>("Spot3Name").text });
        Assert.Equal("20", find<Text>("Spot1Score").text);
        play("type SearchField Bob", "click LeaderboardUI searchForName");
        Assert.Equal("Score:10Rank2", find<Text>("LeaderboardMessage").text);
        play("type SearchField Dan", "click LeaderboardUI searchForName");
        Assert.Equal("Username is not in the leaderboard", find<Text>("LeaderboardMessage").text);
        play("click LeaderboardUI hideLeaderboardUI");
        Assert.Equal(1f, Time.timeScale);
    }
}
