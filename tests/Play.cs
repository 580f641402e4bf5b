// Each test is a fresh play session of the example's own scenes and prefabs, driven by the example's commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
    // The scripts' statics as a play session first finds them.
    static readonly (FieldInfo field, object value)[] firstValues = typeof(Global).Assembly.GetTypes()
        .Where(type => !type.ContainsGenericParameters)
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .Select(field => (field, copy(field.GetValue(null)))).ToArray();

    protected string scene;

    // As entering play mode does: the engine empty and the scripts' statics back at their first values.
    protected Play() {
        EngineHost.reset();
        foreach ((FieldInfo field, object value) in firstValues) {
            field.SetValue(null, copy(value));
        }
        Random.InitState(1);
        SceneManager.sceneLoaded += (loaded, mode) => this.scene = loaded.name;
        Program.start();
    }

    static object copy(object value) {
        return value is Array array ? array.Clone() : value;
    }

    protected static void play(params string[] lines) {
        foreach (string line in lines) {
            Program.command(line);
        }
    }

    protected static T find<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void setMultiplier(Ability ability, float multiplier) {
        EngineHost.setField(ability, "minMultiplier", multiplier);
        EngineHost.setField(ability, "maxMultiplier", multiplier);
    }

    protected static string[] enemyNames() {
        return GameObject.FindGameObjectsWithTag("EnemyUnit").Select(enemy => enemy.name).ToArray();
    }

    // The party member whose face the actions menu shows, or "enemy" while the menu is hidden.
    protected static string turn() {
        GameObject face = GameObject.Find("Face");
        return face == null ? "enemy" : face.GetComponent<Image>().sprite.name;
    }

    protected void waitForPartyTurn() {
        for (int i = 0; i < 1000 && this.scene == "BattleScene" && turn() == "enemy"; i++) {
            EngineHost.runFrame();
        }
    }

    protected void startBattle(params GameObject[] encounters) {
        PlayerOverworld player = find<PlayerOverworld>("Player");
        if (encounters.Length > 0) {
            player.setEnemyEncounters(encounters);
        }
        EngineHost.setField(player, "encounterRate", 1f);
        play("move 1 0 0.1");
        Assert.Equal("BattleScene", this.scene);
    }

    // Each party turn hits the first enemy with the unit's first ability, made strong enough to kill it.
    protected void winBattle() {
        setMultiplier(find<PlayerUnitStats>("Hero").getAbilities()[0], 10f);
        setMultiplier(find<PlayerUnitStats>("Mage").getAbilities()[0], 10f);
        while (this.scene == "BattleScene") {
            this.waitForPartyTurn();
            if (GameObject.Find("Slot1") == null) {
                play("click ActionsMenu abilityMenuDisplay");
            }
            play("click Slot1 assignActionMiddleMan", "click " + enemyNames()[0] + " selectTargetMiddleMan");
        }
    }
}
