// The three scenes and the prefabs, built in code from the game's own classes as the scene files would hold them.
// Art is a blank placeholder: a Sprite with a name.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Order must match the values passed by unit: health twice (maximum and current), mana twice,
    /// then strength, defence, magic, resistance and speed.
    /// </summary>
    static readonly string[] statNames = { "maxHealth", "currentHealth", "maxMana", "currentMana", "strength", "defence", "magic", "resistance", "speed" };
    /// <summary>
    /// Order must match the set calls for the party, so in the hero's 5, 2, 2, 1, 1, 1, 1, 10 the
    /// fourth value is magicIncrement, not defenceIncrement, and the last is expToNextLevel.
    /// </summary>
    static readonly string[] incrementNames = { "healthIncrement", "manaIncrement", "strengthIncrement", "magicIncrement", "defenceIncrement", "resistanceIncrement", "speedIncrement", "expToNextLevel" };

    /// <summary>
    /// Built once in register and handed to the player object and the Boss object of every
    /// overworld scene that is built afterwards.
    /// </summary>
    public static GameObject[] encounters;
    public static GameObject bossEncounter;

    /// <summary>
    /// Prefabs are made before any scene is registered; each scene builder is stored under the name
    /// that LoadScene is later called with.
    /// </summary>
    public static void register() {
        // Two random encounters: Slimes awards 12 experience and 10 points with SlimeA (health 12,
        // speed 5) and SlimeB (health 12, speed 3).
        encounters = new[] {
            encounter("Slimes", 12, 10, enemy("SlimeA", 12, 5), enemy("SlimeB", 12, 3)),
            encounter("BigSlime", 12, 10, enemy("SlimeC", 20, 2))
        };
        bossEncounter = encounter("BossEncounter", 30, 50, enemy("KingSlime", 40, 7));
        EngineHost.registerScene("TitleScene", title);
        EngineHost.registerScene("OverworldScene", overworld);
        EngineHost.registerScene("BattleScene", battle);
    }

    /// <summary>
    /// Object names matter, because the click command finds its target by name.
    /// </summary>
    static void title() {
        GameObject canvas = make("Canvas");
        add<TitleButtons>(make("NewGame", canvas));
        add<TitleButtons>(make("Quit", canvas));
        add<LoadGameButton>(make("LoadGame", canvas));
    }

    static void overworld() {
        // The same Leaderboard component is passed below to NameInputUI.
        Leaderboard leaderboard = add<Leaderboard>(make("Leaderboard", null, "Leaderboard"));
        GameObject overlay = make("Overlay");
        add<CanvasDDOL>(overlay);
        GameObject handler = make("TimeScoreHandler", overlay, "TimeScoreHandler");
        Text time = text("Time", handler);
        // Score starts showing "0" and Time starts empty.
        Text score = text("Score", handler, "0");
        GameObject nameInput = make("NameInput", overlay);
        NameInputUI nameInputUI = add<NameInputUI>(nameInput, ("messageText", text("NameMessage", nameInput)), ("leaderboard", leaderboard), ("nameEnterField", text("NameField", nameInput)));
        // Deactivated only after its components are added; until it is shown again, Find and
        // FindObjectsOfType skip it and its children.
        nameInput.SetActive(false);
        // Added after nameInputUI exists so it can hold a reference to it; the countdown starts at
        // 60 seconds.
        add<TimeScoreHandler>(handler, ("secondsToEnd", 60f), ("timeText", time), ("scoreText", score), ("nameInput", nameInputUI));

        GameObject player = make("Player", null, "PlayerOverworld");
        // The Collider2D is what the touch and leave commands pass to their target.
        add<Collider2D>(player);
        // The Rigidbody2D is added inline and handed over in the same call.
        add<PlayerOverworld>(player, ("playerRB", add<Rigidbody2D>(player)), ("movementSpeed", 0.1f), ("encounters", encounters), ("encounterRate", 0.02f));
        add<FollowPlayer>(make("Camera"));

        GameObject party = make("Party");
        GameObject heroObject = make("Hero", party, "PlayerUnit");
        GameObject mageObject = make("Mage", party, "PlayerUnit");
        // Hero: health 30, mana 10, strength 8, defence 3, magic 3, resistance 2, speed 6, with
        // Slash (cost 2) and the friendly Rally (cost 3), padded to five slots by unit.
        PlayerUnitStats hero = unit<PlayerUnitStats>(heroObject, 30, 10, 8, 3, 3, 2, 6,
            ability<AbilityPhysicalAttack>(heroObject, "Slash", 2, 1f, 1.5f, false), ability<AbilityBuff>(heroObject, "Rally", 3, 0.5f, 1f, true));
        // Mage: health 20 and mana 20; three abilities, so two of the five slots stay null.
        PlayerUnitStats mage = unit<PlayerUnitStats>(mageObject, 20, 20, 3, 2, 8, 4, 4,
            ability<AbilityMagicalAttack>(mageObject, "Fireball", 4, 1f, 1.5f, false), ability<AbilityHeal>(mageObject, "Cure", 3, 1f, 1.5f, true),
            ability<AbilityDebuff>(mageObject, "Weaken", 3, 0.3f, 0.6f, false));
        set(hero, incrementNames, 5, 2, 2, 1, 1, 1, 1, 10);
        set(mage, incrementNames, 3, 4, 1, 2, 1, 1, 1, 10);
        // The hero comes first, then the mage.
        add<PlayerParty>(party, ("partyMembers", new UnitStats[] { hero, mage }));

        // The dialogue manager is attached further down, once the DialogueBox object exists.
        DialogueNPC npc = add<DialogueNPC>(make("NPC"), ("nameNPC", "Old Man"), ("sentences", new[] { "Slimes roam the fields.", "The King Slime waits in the cave." }));
        add<BossEncounter>(make("Boss"), ("bossEncounter", bossEncounter), ("bossIdentifier", 0));
        add<CompetitiveModeTrigger>(make("CompetitiveMode"));
        LeaderboardTrigger board = add<LeaderboardTrigger>(make("LeaderboardBoard"));

        GameObject dialogueBox = make("DialogueBox");
        // setField is used directly because the NPC component already exists and add cannot reach
        // it.
        EngineHost.setField(npc, "manager", add<DialogueManager>(dialogueBox, ("nameText", text("DialogueName", dialogueBox)), ("dialogueText", text("DialogueText", dialogueBox))));
        dialogueBox.SetActive(false);

        GameObject leaderboardUI = make("LeaderboardUI");
        // Ten leaderboard rows, each with a rank text filled with 1 to 10 and empty name and score
        // texts.
        GameObject[] spots = new GameObject[10];
        for (int i = 0; i < spots.Length; i++) {
            spots[i] = make("Spot" + (i + 1), leaderboardUI);
            text("Spot" + (i + 1) + "Rank", spots[i], (i + 1).ToString());
            text("Spot" + (i + 1) + "Name", spots[i]);
            text("Spot" + (i + 1) + "Score", spots[i]);
        }
        // Closes the link from the board to its UI, which is built after the board.
        EngineHost.setField(board, "leaderboardUI", add<LeaderboardUI>(leaderboardUI, ("leaderboardDisplaySlots", spots), ("messageText", text("LeaderboardMessage", leaderboardUI)), ("nameInput", text("SearchField", leaderboardUI))));
        leaderboardUI.SetActive(false);
    }

    static void battle() {
        GameObject menu = make("ActionsMenu");
        GameObject abilities = make("Abilities", menu);
        // Five slots, the same length unit gives every party member's ability array.
        GameObject[] slots = new GameObject[5];
        for (int i = 0; i < slots.Length; i++) {
            slots[i] = make("Slot" + (i + 1), abilities);
            add<Image>(make("Slot" + (i + 1) + "Icon", slots[i]));
            text("Slot" + (i + 1) + "Name", slots[i]);
            text("Slot" + (i + 1) + "Cost", slots[i]);
        }
        // The ability submenu starts hidden, and its slots with it.
        abilities.SetActive(false);
        Image face = add<Image>(make("Face", menu));
        // The two bars differ only in isMana and in the text they write to.
        StatBar healthBar = add<StatBar>(make("HealthBar", menu), ("isMana", false), ("currentAmountText", text("HealthText", menu)));
        StatBar manaBar = add<StatBar>(make("ManaBar", menu), ("isMana", true), ("currentAmountText", text("ManaText", menu)));
        ActionsMenu actionsMenu = add<ActionsMenu>(menu, ("actionsMenu", menu), ("abilityMenu", abilities), ("abilitySlots", slots), ("playerFace", face), ("healthBar", healthBar), ("manaBar", manaBar));

        // PlayerAction and TurnSystem refer to each other, so each is created first and the cycle
        // is closed with setField once both exist.
        PlayerAction playerAction = add<PlayerAction>(make("PlayerAction", null, "PlayerAction"), ("chanceToFlee", 0.5f), ("actionsMenu", menu));
        TurnSystem turnSystem = add<TurnSystem>(make("TurnSystem"), ("actionsMenu", actionsMenu), ("playerAction", playerAction));
        EngineHost.setField(playerAction, "turnSystem", turnSystem);
        EngineHost.setField(actionsMenu, "playerAction", playerAction);
        foreach (GameObject slot in slots) {
            // Slots get their AbilitySlot only now, when playerAction exists; the field is public,
            // so it is set directly.
            add<AbilitySlot>(slot).playerAction = playerAction;
        }
    }

    /// <summary>
    /// Enemies are moved under the encounter root before makePrefab, so the prefab holds the whole
    /// group; field names are matched as strings and must equal the field's name exactly.
    /// </summary>
    static GameObject encounter(string name, int experience, int points, params GameObject[] enemies) {
        GameObject encounter = make(name, null, "Encounter");
        add<PlayerReward>(encounter, ("experieceToAward", experience), ("pointsToAward", points));
        foreach (GameObject enemy in enemies) {
            enemy.transform.SetParent(encounter.transform);
        }
        EngineHost.makePrefab(encounter);
        return encounter;
    }

    static GameObject enemy(string name, int health, int speed) {
        GameObject enemy = make(name, null, "EnemyUnit");
        // Strength is 5 + speed / 2 in integer division: SlimeA with speed 5 gets 7, SlimeB with 3
        // gets 6, KingSlime with 7 gets 8.
        unit<EnemyUnitStats>(enemy, health, 6, 5 + speed / 2, 1, 3, 2, speed,
            ability<AbilityPhysicalAttack>(enemy, "Tackle", 1, 1f, 1.2f, false), ability<AbilityHeal>(enemy, "Ooze", 2, 0.5f, 1f, true));
        return enemy;
    }

    // A unit with its stats (health and mana start full); a party member has five ability slots, filled from the first.
    static T unit<T>(GameObject owner, int health, int mana, int strength, int defence, int magic, int resistance, int speed, params Ability[] abilities) where T : UnitStats, new() {
        T stats = add<T>(owner);
        set(stats, statNames, health, health, mana, mana, strength, defence, magic, resistance, speed);
        // Only party members are padded; Array.Resize fills the new slots with null, and enemies
        // keep exactly their two abilities.
        if (stats is PlayerUnitStats) {
            System.Array.Resize(ref abilities, 5);
        }
        EngineHost.setField(stats, "abilities", abilities);
        // The face is a placeholder sprite named after the owner, e.g. "Hero".
        stats.faceSprite = new Sprite { name = owner.name };
        return stats;
    }

    static Ability ability<T>(GameObject owner, string name, int cost, float minMultiplier, float maxMultiplier, bool isFriendly) where T : Ability, new() {
        // The ability is a component on the same object as the unit that holds it; its icon is a
        // sprite named after the ability.
        return add<T>(owner, ("abilityName", name), ("cost", cost), ("icon", new Sprite { name = name }), ("minMultiplier", minMultiplier),
            ("maxMultiplier", maxMultiplier), ("isFriendly", isFriendly));
    }

    static GameObject make(string name, GameObject parent = null, string tag = "Untagged") {
        GameObject made = new GameObject(name);
        made.tag = tag;
        // A null parent leaves the object at the root.
        made.transform.SetParent(parent?.transform);
        return made;
    }

    // A component with its serialized fields set, as the editor would.
    static T add<T>(GameObject owner, params (string field, object value)[] fields) where T : Component, new() {
        T component = owner.AddComponent<T>();
        // Fields are set in the order given, after AddComponent.
        foreach ((string field, object value) in fields) {
            EngineHost.setField(component, field, value);
        }
        return component;
    }

    static void set(Object target, string[] fields, params int[] values) {
        // Walks the values, so fewer values than names leaves the later names unset, and more
        // values than names throws an index error.
        for (int i = 0; i < values.Length; i++) {
            EngineHost.setField(target, fields[i], values[i]);
        }
    }

    static Text text(string name, GameObject parent, string shown = "") {
        // Each text gets its own child object under parent, showing the given string.
        Text text = add<Text>(make(name, parent));
        text.text = shown;
        return text;
    }
}
