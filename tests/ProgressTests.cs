/*
 * Exercises gamemanager as the store of collectible counts and LevelStateManager's puzzle flags:
 * each add method must write its PlayerPrefs key and its scene label, and an instance built after
 * Destroy must read every value back. World builds a scene with the core objects and all twelve
 * text labels, so any Shown call finds its label. Other tests check that a second gamemanager
 * removes itself, that eggs count once per ID, and that every LevelState value round-trips through
 * SetState, GetState and PlayerPrefs.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// gamemanager the progress store, and LevelStateManager's puzzle flags.
public class ProgressTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns null for an absent label, so a missing label fails with a
    /// NullReferenceException rather than an assert message.
    /// </summary>
    static string Shown(string label) => GameObject.Find(label).GetComponent<Text>().text;

    static readonly string[] Labels = { "Fish Text", "Yarn Text", "Sparkly Text", "Cat Text", "Coin Text", "Cream Text", "Bone Text", "Chilli Text", "Algae Text", "Bowl Text", "Key Text", "Egg Text" };

    static void World(string name) => Scene(name, () => { Core(); foreach (string l in Labels) Label(l); });

    [Fact]
    public void CountsAreSavedShownAndReadBackByANewInstance()
    {
        World("Forest World");
        Host.Frame();
        GM.W1AddFish(3);
        GM.AddBone(2);
        Assert.Equal("3", Shown("Fish Text"));
        Assert.Equal("2", Shown("Bone Text"));
        Assert.Equal(3, PlayerPrefs.GetInt("W1Fish"));

        // After Destroy, a fresh World must load 3 fish and 2 bones from PlayerPrefs and show the
        // fish count at once.
        UnityEngine.Object.Destroy(GM.gameObject);
        World("Forest World");
        Assert.Equal((3, 2), (GM.W1Fish, GM.currentBone));
        Assert.Equal("3", Shown("Fish Text"));
    }

    [Fact]
    public void EveryAddMethodSavesAndShowsItsCountAndTotalsAreSummed()
    {
        (string add, string field, string label)[] counts =
        {
            ("W1AddFish", "W1Fish", "Fish Text"), ("W2AddFish", "W2Fish", "Fish Text"), ("W3AddFish", "W3Fish", "Fish Text"),
            ("W4AddFish", "W4Fish", "Fish Text"), ("W5AddFish", "W5Fish", "Fish Text"),
            ("W1AddYarn", "W1Yarn", "Yarn Text"), ("W2AddYarn", "W2Yarn", "Yarn Text"), ("W3AddYarn", "W3Yarn", "Yarn Text"),
            ("W4AddYarn", "W4Yarn", "Yarn Text"), ("W5AddYarn", "W5Yarn", "Yarn Text"), ("HAddYarn", "HYarn", "Yarn Text"),
            ("BAddYarn", "BYarn", "Yarn Text"),
            ("W1AddSparkly", "W1Sparkly", "Sparkly Text"), ("W2AddSparkly", "W2Sparkly", "Sparkly Text"), ("W3AddSparkly", "W3Sparkly", "Sparkly Text"),
            ("W4AddSparkly", "W4Sparkly", "Sparkly Text"), ("W5AddSparkly", "W5Sparkly", "Sparkly Text"), ("HAddSparkly", "HSparkly", "Sparkly Text"),
            ("AddCat", "currentCat", "Cat Text"), ("AddCoin", "currentCoin", "Coin Text"), ("AddCream", "currentCream", "Cream Text"),
            ("AddBone", "currentBone", "Bone Text"), ("AddChilli", "currentChilli", "Chilli Text"), ("AddAlgae", "currentAlgae", "Algae Text"),
            ("AddBowl", "currentBowl", "Bowl Text"), ("AddKey", "currentKey", "Key Text"),
            ("AddSecret1", "currentSecret1", null), ("AddSecret2", "currentSecret2", null), ("AddSecret3", "currentSecret3", null),
            ("AddSecret4", "currentSecret4", null), ("AddSecret5", "currentSecret5", null),
            ("AddHubSecret2", "hubs2pickedup", null), ("AddHubSecret3", "hubs3pickedup", null), ("AddHubSecret4", "hubs4pickedup", null),
            ("AddHubSecret5", "hubs5pickedup", null), ("AddHubSecret6", "hubs6pickedup", null),
        };
        World("Hub");
        Host.Frame();
        // Each add gets a different amount, 1 to 36 in table order, so a value written to the
        // wrong key or field is caught.
        int n = 1;
        foreach (var (add, field, label) in counts)
        {
            // Methods are found by name; a renamed method makes GetMethod return null and Invoke
            // throw.
            typeof(gamemanager).GetMethod(add).Invoke(GM, new object[] { n });
            Assert.Equal(n, PlayerPrefs.GetInt(field));
            // Labels are shared, e.g. all five fish adds write Fish Text, so each check sees only
            // the latest add.
            if (label != null) Assert.Equal(n.ToString(), Shown(label));
            n++;
        }
        // The vehicle flags are set here so the next instance can be shown to start with both off.
        GM.OnBoat(); GM.InCar();
        Host.Frame();
        // Totals sum each family: fish 1 to 5 gives 15, yarn 6 to 12 gives 63, sparkly 13 to 18
        // gives 93.
        Assert.Equal((1 + 2 + 3 + 4 + 5, 6 + 7 + 8 + 9 + 10 + 11 + 12, 13 + 14 + 15 + 16 + 17 + 18), (GM.TFish, GM.TYarn, GM.TSparkly));

        // A new instance reads every count back; the vehicles start off again.
        UnityEngine.Object.Destroy(GM.gameObject);
        World("Hub");
        n = 1;
        // n restarts at 1, so each field must equal the amount its add was given.
        foreach (var (_, field, _) in counts) Assert.Equal(n++, (int)Get(GM, field));
        Assert.Equal((0, 0), (GM.inCar, GM.onBoat));

        // On a load each label shows the scene's own count.
        World("Beach World");
        // Beach World shows the W3 counts: fish 3, yarn 8, sparkly 15.
        Assert.Equal(("3", "8", "15"), (Shown("Fish Text"), Shown("Yarn Text"), Shown("Sparkly Text")));
        World("Boss World");
        // Boss World shows BYarn, which was given 12, and Cat Text shows currentCat, which was
        // given 19.
        Assert.Equal("12", Shown("Yarn Text"));
        Assert.Equal("19", Shown("Cat Text"));
    }

    [Fact]
    public void ASecondManagerDestroysItselfAndTheFirstSurvivesLoads()
    {
        World("Hub");
        gamemanager first = GM, second = null;
        GM.AddCat(1);
        // The second manager is made while Forest World is built; Assert.False uses Unity's
        // destroyed-object check, while the first keeps its one cat.
        Scene("Forest World", () => second = Make<gamemanager>("Game Manager"));
        Assert.Same(first, GM);
        Assert.True(first);
        Assert.False(second);
        Assert.Equal(1, GM.currentCat);
    }

    [Fact]
    public void EggsCountOnceWithTheirKeyMappingAndUnknownOnesWarn()
    {
        World("Scary World");
        GM.CollectEgg("Egg_SecretEgg7");
        GM.CollectEgg("Egg_SecretEgg7");
        GM.CollectEgg("Egg_SecretEgg3");
        // The two IDs map to Egg3 and Egg4, not Egg7, and the repeated ID counts once, so
        // currentEgg is 2.
        Assert.Equal((1, 1, 0, 2), (GM.Egg3, GM.Egg4, GM.Egg7, GM.currentEgg));
        Assert.Equal("2", Shown("Egg Text"));

        StringWriter console = new StringWriter();
        TextWriter was = Console.Out;
        // Console.Out is redirected to a StringWriter and restored in finally, so the warning can
        // be asserted and later tests keep the real console.
        Console.SetOut(console);
        try { GM.CollectEgg("Egg_Golden"); }
        finally { Console.SetOut(was); }
        Assert.Contains("Unknown egg ID: Egg_Golden", console.ToString());
        // An unknown ID leaves the egg count unchanged.
        Assert.Equal(2, GM.currentEgg);

        UnityEngine.Object.Destroy(GM.gameObject);
        World("Scary World");
        Assert.Equal((1, 1, 2), (GM.Egg3, GM.Egg4, GM.currentEgg));
    }

    [Fact]
    public void EveryPuzzleFlagIsRaisedSavedAndReadByANewInstance()
    {
        Scene("Hub", Core);
        // Enum.GetValues covers each LevelState value, so a newly added value is tested without
        // changing this loop.
        foreach (LevelStateManager.LevelState state in Enum.GetValues<LevelStateManager.LevelState>())
        {
            Assert.Equal(0, LSM.GetState(state));
            LSM.SetState(state);
            Assert.Equal(1, LSM.GetState(state));
            Assert.Equal(1, PlayerPrefs.GetInt(state.ToString()));
        }
        UnityEngine.Object.Destroy(LSM.gameObject);
        Scene("Hub", Core);
        foreach (LevelStateManager.LevelState state in Enum.GetValues<LevelStateManager.LevelState>())
            Assert.Equal(1, (int)Get(LSM, state.ToString()));
    }
}
