using System;
using StandIn;
using UnityEngine;
using Xunit;

// Doors gated on counts, belly-flop switches, step-on gates and set pieces.
public class GateTests : GameTest
{
    /// <summary>
    /// wire runs inside the scene builder, ahead of the Host.Frame below, so whatever it sets is in
    /// place by the component's first frame; with managers false the scene gets the Sound Handler
    /// but no gamemanager or LevelStateManager.
    /// </summary>
    static T Build<T>(string scene, Action<T> wire = null, bool managers = true) where T : Component
    {
        T built = null;
        Scene(scene, () =>
        {
            if (managers) Core(); else Audio("Sound Handler");
            Player();
            built = Wired<T>("Switch");
            // GetField without binding flags finds only a public field, so a component with no
            // public KittyAnimator is left alone; one that has it gets the player's Animator, on
            // which the tests set BellyFlop.
            built.GetType().GetField("KittyAnimator")?.SetValue(built, Kitty.GetComponent<Animator>());
            wire?.Invoke(built);
        });
        Host.Frame();
        return built;
    }

    static bool Open(Animator door) => door.GetBool("IsOpen");

    [Fact]
    public void FishToPassOpensOnlyOnceEnoughFishAreHeld()
    {
        FishToPass door = Build<FishToPass>("Forest World", d => d.FishNeeded = 10);
        // Nine fish in world 1 keep a door needing 10 shut, and one more in world 4 opens it, so
        // the door is expected to total fish over the worlds.
        GM.W1AddFish(9);
        Touch(Kitty, door.gameObject);
        Assert.False(Open(door.DoorAnimator));
        GM.W4AddFish(1);
        Host.Frame();
        Touch(Kitty, door.gameObject);
        Assert.True(Open(door.DoorAnimator));
    }

    [Fact]
    public void CountGatedDoorsAndRewards()
    {
        // Each secret gets its own Hub: the door stays shut until the matching gamemanager method
        // adds one, e.g. Secret3 calls AddSecret3.
        foreach (string secret in new[] { "Secret1", "Secret2", "Secret3", "Secret4", "Secret5" })
        {
            SecretDoors door = Build<SecretDoors>("Hub", d => d.SecretNeeded = secret);
            Touch(Kitty, door.gameObject);
            Assert.False(Open(door.GetComponent<Animator>()));
            // GetMethod gives null for a name the manager lacks, so a missing method fails the
            // test with a NullReferenceException rather than an assertion.
            typeof(gamemanager).GetMethod("Add" + secret).Invoke(GM, new object[] { 1 });
            Touch(Kitty, door.gameObject);
            Assert.True(Open(door.GetComponent<Animator>()), secret);
            Host.Reset();
        }

        SecretBowlDoor bowlDoor = Build<SecretBowlDoor>("Hub");
        GM.AddBowl(4);
        Touch(Kitty, bowlDoor.gameObject);
        Assert.False(Open(bowlDoor.GetComponent<Animator>()));
        // Four bowls keep the bowl door shut and the fifth opens it, so the test fixes its
        // threshold at five.
        GM.AddBowl(1);
        Touch(Kitty, bowlDoor.gameObject);
        Assert.True(Open(bowlDoor.GetComponent<Animator>()));

        // Wired adds this door to the bowl door's Hub, so the state it meets still holds the five
        // bowls added above as well as the counts set below.
        SecretDoorAll allDoor = Wired<SecretDoorAll>("All Door");
        Host.Frame();
        for (int i = 1; i <= 5; i++) typeof(gamemanager).GetMethod("AddSecret" + i).Invoke(GM, new object[] { 1 });
        GM.W1AddFish(500); GM.HAddYarn(61); GM.HAddSparkly(34);
        Touch(Kitty, allDoor.gameObject);
        Assert.False(Open(allDoor.GetComponent<Animator>()));
        // With all five secrets, 500 fish, 61 yarn and 34 sparkly the door stays shut; this one
        // sparkly in world 2 makes 35 and opens it.
        GM.W2AddSparkly(1);
        Host.Frame();
        Touch(Kitty, allDoor.gameObject);
        Assert.True(Open(allDoor.GetComponent<Animator>()));

        // ShowKitten follows the cat count; CatGiveYarn shows its yarn at three cats and keeps it.
        ShowKitten kitten = Make<ShowKitten>("Kitten");
        Renderer kittenRenderer = kitten.gameObject.AddComponent<MeshRenderer>();
        CatGiveYarn yarn = Wired<CatGiveYarn>("Cat");
        // Wire fills only fields of engine types, so the cat's gm is pointed at the live manager
        // here.
        yarn.gm = GM;
        Host.Frame();
        Assert.False(kittenRenderer.enabled || yarn.yarnrend.enabled);
        GM.AddCat(3);
        Host.Frame();
        Assert.True(kittenRenderer.enabled && yarn.yarnrend.enabled && yarn.yarnrend2.enabled);
        GM.AddCat(-3);
        Host.Frame();
        Assert.False(kittenRenderer.enabled);
        Assert.True(yarn.yarnrend.enabled);

        // Reached from another scene, its own manager is the duplicate that destroys itself.
        GM.AddCat(3);
        Scene("Beach World", () => { yarn = Wired<CatGiveYarn>("Cat"); yarn.gm = Make<gamemanager>("Game Manager"); });
        // With the count back at three before the load, the yarn is expected after one frame, so
        // the cat in Beach World sees the three cats counted in the Hub.
        Host.Frame();
        Assert.True(yarn.yarnrend.enabled && yarn.yarnrend2.enabled);
    }

    [Fact]
    public void FireworksStartOncePerWorldAtItsOwnCounts()
    {
        string[] worlds = { "Forest World", "Snowy Replacement", "Beach World", "Scary World", "Fire World" };
        for (int w = 1; w <= 5; w++)
        {
            Fireworks fireworks = Build<Fireworks>(worlds[w - 1]);
            // w % 5 + 1 names the next world, wrapping 5 to W1, so world w's fireworks must ignore
            // full counts gathered elsewhere.
            Add("W" + (w % 5 + 1), 10, 100, 5);
            Host.Frame();
            Assert.False(fireworks.fireworks.activeSelf);
            // Ten yarn, 99 fish and five sparkly in world w is one fish short, so the fireworks
            // stay off.
            Add("W" + w, 10, 99, 5);
            Host.Frame();
            Assert.False(fireworks.fireworks.activeSelf);
            GM.W1AddFish(0);
            // The hundredth fish completes the world's counts of 10, 100 and 5 and starts the
            // fireworks.
            Add("W" + w, 0, 1, 0);
            Host.Frame();
            Assert.True(fireworks.fireworks.activeSelf, worlds[w - 1]);
            // Switched off by hand while the counts are still met, the fireworks are expected to
            // stay off, so they start only once.
            fireworks.fireworks.SetActive(false);
            Host.Frame();
            Assert.False(fireworks.fireworks.activeSelf);
            Host.Reset();
        }
    }

    /// <summary>
    /// Calls the world's AddYarn, AddFish and AddSparkly by name, such as W3AddFish for world 3; an
    /// unknown prefix makes GetMethod return null and the call throw.
    /// </summary>
    static void Add(string world, int yarn, int fish, int sparkly)
    {
        typeof(gamemanager).GetMethod(world + "AddYarn").Invoke(GM, new object[] { yarn });
        typeof(gamemanager).GetMethod(world + "AddFish").Invoke(GM, new object[] { fish });
        typeof(gamemanager).GetMethod(world + "AddSparkly").Invoke(GM, new object[] { sparkly });
    }

    [Fact]
    public void KeyColliderOpensOneLockPerKeyAndTheGateAfterThree()
    {
        keyCollider locks = Build<keyCollider>("Fire World");
        GM.AddKey(1);
        // About two seconds after the first key the first lock unlocks and the cutaway camera is
        // on, which it is no longer two seconds later; the second lock waits for its own key.
        Host.Run(2.1f);
        Assert.True(locks.LockAni1.GetBool("Unlock") && locks.cameraTwo.activeSelf);
        Assert.False(locks.LockAni2.GetBool("Unlock"));
        Host.Run(2f);
        Assert.False(locks.cameraTwo.activeSelf);
        GM.AddKey(1);
        Host.Run(2.1f);
        Assert.True(locks.LockAni2.GetBool("Unlock"));
        Assert.False(locks.LockAni3.GetBool("Unlock"));
        GM.AddKey(1);
        Host.Run(2.1f);
        Assert.True(locks.LockAni3.GetBool("Unlock"));
        // After the third key the gate is still shut at 2.1 seconds and open one second later,
        // with its sfx left as the Sound Handler's clip.
        Assert.False(Open(locks.gate));
        Host.Run(1f);
        Assert.True(Open(locks.gate));
        Assert.Same(locks.sfx, SoundHandler.clip);
    }

    // Each saved belly-flop switch: nothing without a belly flop, then the cutaway, the effect
    // and the saved state, which a new load shows at once.
    [Fact]
    public void BellyFlopSwitchesWorkOnlyForABellyFlopAndComeBackOpenOnLoad()
    {
        Saved<GateBoolOpen>(s => Open(s.objectAni));
        Saved<GateBoolOpenandCloseBellyFlop>(s => Open(s.objectAni));
        Saved<LightButton>(s => s.light0.activeSelf && s.light8.activeSelf);
        Saved<LightButtonColour>(s => s.light0.activeSelf && s.light3.activeSelf);
        Saved<PlatformAppera>(s => s.Box.activeSelf);
        Saved<WoolFenceSwitch>(s => s.Fence.GetBool("Open"));
    }

    static void Saved<T>(Func<T, bool> open) where T : MonoBehaviour
    {
        // Saved runs once per switch type within one test, so it starts from an empty engine;
        // every type uses the W3_RedLight state.
        Host.Reset();
        LevelStateManager.LevelState state = LevelStateManager.LevelState.W3_RedLight;
        // T is only known as a MonoBehaviour, so state is set by reflection, which needs each
        // switch type to have a public field named state.
        Action<T> wire = s => s.GetType().GetField("state").SetValue(s, state);
        T button = Build<T>("Beach World", wire);
        GameObject cutaway = (GameObject)Get(button, "cameraTwo");
        Touch(Kitty, button.gameObject);
        // Without the BellyFlop bool, six seconds after a touch the switch is still shut and its
        // state reads 0.
        Host.Run(6f);
        Assert.False(open(button), typeof(T).Name);
        Assert.Equal(0, LSM.GetState(state));

        Kitty.GetComponent<Animator>().SetBool("BellyFlop", true);
        Touch(Kitty, button.gameObject);
        Assert.True(cutaway.activeSelf, typeof(T).Name);
        Host.Run(6f);
        Assert.True(open(button), typeof(T).Name);
        Assert.False(cutaway.activeSelf, typeof(T).Name);
        Assert.Equal(1, LSM.GetState(state));

        Assert.True(open(Build<T>("Beach World", wire)), typeof(T).Name);

        // A scene with no LevelStateManager still works the switch, unsaved.
        Host.Reset();
        button = Build<T>("Beach World", wire, managers: false);
        Kitty.GetComponent<Animator>().SetBool("BellyFlop", true);
        Touch(Kitty, button.gameObject);
        Host.Run(6f);
        Assert.True(open(button), typeof(T).Name + " without a LevelStateManager");
    }

    [Fact]
    public void TheVolcanoGateTogglesAndResetBoxReturnsTheBox()
    {
        GateBoolOpenBellyFlopVolcano volcano = Build<GateBoolOpenBellyFlopVolcano>("Fire World", v => { v.beforeAniTime = 1; v.afterAniTime = 1; });
        Animator kitty = Kitty.GetComponent<Animator>();
        Touch(Kitty, volcano.gameObject);
        Host.Run(2.1f);
        Assert.False(Open(volcano.objectAni));
        kitty.SetBool("BellyFlop", true);
        // Two touches in a row still leave the gate open after the run, so the second touch, made
        // while the first sequence runs, does not close it again.
        Touch(Kitty, volcano.gameObject);
        Touch(Kitty, volcano.gameObject);
        Host.Run(2.1f);
        Assert.True(Open(volcano.objectAni));
        Touch(Kitty, volcano.gameObject);
        Host.Run(2.1f);
        Assert.False(Open(volcano.objectAni));

        // ResetBox joins the volcano's scene without Build, so its KittyAnimator is set by hand.
        ResetBox reset = Wired<ResetBox>("Reset");
        reset.KittyAnimator = kitty;
        reset.teleportTarget.position = new Vector3(1, 2, 3);
        reset.boxtoReset.transform.position = new Vector3(9, 0, 9);
        Host.Frame();
        Touch(Kitty, reset.gameObject);
        Assert.True(reset.cameraTwo.activeSelf);
        Host.Frame();
        // Assert.Equal goes through Vector3.Equals, which counts vectors as equal when their
        // difference has a squared length under 1e-10.
        Assert.Equal(new Vector3(1, 2, 3), reset.boxtoReset.transform.position);
        Assert.Single(reset.audioSource.playedOneShots);
    }

    [Fact]
    public void SteppingOnAGateTogglesItWithTheCutaway()
    {
        // With times of one and two seconds, the gate opens one second after the touch and the
        // cameras switch back two seconds after that.
        GateBoolOpenandClose gate = Build<GateBoolOpenandClose>("Hub", g => { g.beforeAniTime = 1; g.afterAniTime = 2; });
        Touch(Kitty, gate.gameObject);
        Assert.True(gate.cameraTwo.activeSelf);
        Host.Run(1f);
        Assert.True(Open(gate.objectAni));
        Assert.Same(gate.sfx, SoundHandler.clip);
        Host.Run(2f);
        Assert.True(gate.cameraOne.activeSelf && !gate.cameraTwo.activeSelf);
        Touch(Kitty, gate.gameObject);
        Host.Run(3f);
        Assert.False(Open(gate.objectAni));
    }

    [Fact]
    public void TheTimedGateClosesAfterItsWaitUnlessACrateHoldsIt()
    {
        GateBoolOpenTimed gate = Build<GateBoolOpenTimed>("Beach World", g => { g.beforeAniTime = 1; g.waitTime = 3; });
        // The timed gate opens and shows its cutaway at the touch, plays one sound a second in and
        // shuts once the three-second wait has also passed.
        Touch(Kitty, gate.gameObject);
        Assert.True(Open(gate.GateAni) && gate.cameraTwo.activeSelf);
        Host.Run(1f);
        Assert.Single(gate.audioSource.playedOneShots);
        Host.Run(3f);
        Assert.False(Open(gate.GateAni));

        GameObject crate = Thing("Crate", "Crate");
        Touch(Kitty, gate.gameObject);
        // A touch from an object tagged Crate keeps the gate open past its wait; it shuts as soon
        // as the crate leaves, with no frame in between.
        Touch(crate, gate.gameObject);
        Host.Run(5f);
        Assert.True(Open(gate.GateAni));
        Host.TriggerExit(crate, gate.gameObject);
        Assert.False(Open(gate.GateAni));
    }

    [Fact]
    public void SetPiecesPlayOnTheirContacts()
    {
        // Building a plain Transform gives a scene with managers and player; the set pieces below
        // are wired into it.
        Build<Transform>("Beach World");
        GateButton button = Wired<GateButton>("Gate Button");
        ButtonCamera buttonCamera = Wired<ButtonCamera>("Button Camera");
        LHPlatform platform = Wired<LHPlatform>("Platform");
        CrateReturn crate = Wired<CrateReturn>("Crate Return");
        PierFall pier = Wired<PierFall>("Pier");
        PierFall2 pier2 = Wired<PierFall2>("Pier 2");
        PierFall3 pier3 = Wired<PierFall3>("Pier 3");
        StopCrusher crusher = Wired<StopCrusher>("Crusher");
        crusher.Crusher.SetBool("Start", true);
        Plane plane = Wired<Plane>("Plane");
        PidgeonFly pidgeon = Wired<PidgeonFly>("Pidgeon");
        Sign sign = Wired<Sign>("Sign");
        Host.Frame();

        foreach (Component c in new Component[] { button, buttonCamera, platform, crate, pier, pier2, pier3, crusher, plane, pidgeon, sign })
            Touch(Kitty, c.gameObject);
        Assert.Equal("GateOpening", ((Animator)Get(button, "GateOpenStart")).playedState);
        Assert.Equal("GateOpening", ((Animator)Get(buttonCamera, "GateOpenStart")).playedState);
        Assert.Equal("OutsidePlatform", ((Animator)Get(platform, "Platform")).playedState);
        Assert.Equal("CrateMoving", ((Animator)Get(crate, "MoveCrate")).playedState);
        Assert.Equal(("PierFalls", "PierFalls2", "PierFalls3"), (pier.Pier.playedState, pier2.Pier.playedState, pier3.Pier.playedState));
        Assert.False(crusher.Crusher.GetBool("Start"));
        Assert.True(((Animator)Get(plane, "PlaneStart")).GetBool("StartPlane"));
        Assert.True(pidgeon.Pidgeon.GetBool("Fly") && sign.SignpostUI.GetBool("FadeIn"));
        // The gate buttons and the platform work once; their cutaways last three seconds.
        Assert.False(button.GetComponent<Collider>().enabled || buttonCamera.GetComponent<Collider>().enabled || platform.GetComponent<Collider>().enabled);
        Assert.True(buttonCamera.cameraTwo.activeSelf && platform.cameraTwo.activeSelf);
        Host.Run(3f);
        Assert.False(buttonCamera.cameraTwo.activeSelf || platform.cameraTwo.activeSelf);
        // A second touch of the pigeon still leaves one one-shot sound, so it plays only the first
        // time.
        Touch(Kitty, pidgeon.gameObject);
        Assert.Single(pidgeon.audioSource.playedOneShots);
        Host.TriggerExit(Kitty, sign.gameObject);
        Assert.False(sign.SignpostUI.GetBool("FadeIn"));
    }

    [Fact]
    public void TheSnowballStartsTheAvalancheAndIciclesFallOnce()
    {
        Build<Transform>("Snowy Replacement");
        Snowball snowball = Wired<Snowball>("Snowball");
        ParticleSystem snow = snowball.ps1 = Thing("Snow").AddComponent<ParticleSystem>();
        Avalanche avalanche = Wired<Avalanche>("Avalanche");
        // The avalanche is given the snowball's own SnowballStart animator, read with Get so a
        // private field works, making both act on one animator.
        avalanche.SnowballRoll = (Animator)Get(snowball, "SnowballStart");
        avalanche.AvalancheObject.SetActive(true);
        IcicleFall icicle = Wired<IcicleFall>("Icicle");
        AudioSource icicleAudio = icicle.gameObject.AddComponent<AudioSource>();
        PlayIcicleSound sound = Wired<PlayIcicleSound>("Icicle Sound");
        IcicleTrigger zone = Wired<IcicleTrigger>("Icicle Zone");
        zone.icicle = sound;
        Host.Frame();

        Touch(Kitty, snowball.gameObject);
        Assert.True(avalanche.SnowballRoll.GetBool("StartRoll") && snow.emission.enabled);
        Host.CollisionEnter(snowball.gameObject, avalanche.gameObject);
        Assert.False(avalanche.SnowballRoll.GetBool("StartRoll") || avalanche.AvalancheObject.activeSelf);

        Touch(Kitty, icicle.gameObject);
        Touch(Kitty, icicle.gameObject);
        Assert.True(icicle.Icicle.GetBool("Fall"));
        Assert.Single(icicleAudio.playedOneShots);

        // PlayIcicleSound1 is called before the zone is entered, inside it and after leaving it; a
        // single one-shot means it plays only while the player is in the zone.
        sound.PlayIcicleSound1();
        Host.TriggerEnter(Kitty, zone.gameObject);
        sound.PlayIcicleSound1();
        Host.TriggerExit(Kitty, zone.gameObject);
        sound.PlayIcicleSound1();
        Assert.Single(sound.audioSource.playedOneShots);
    }
}
