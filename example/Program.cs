// The start: does the engine's part with the stand-in of stubs/. It builds the hub and
// "Forest World" from the real classes and plays a short session as a player would.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Every object gets a BoxCollider because the host delivers a contact only when both objects
    /// have an enabled collider. The tag stays Untagged unless one is given.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Gives a fresh object holding only an Animator (plus its collider), which is handed to a
    /// script as its UI or animated target.
    /// </summary>
    static Animator UI(string name) => Make(name).AddComponent<Animator>();

    // The HUD labels gamemanager looks up, and the player with its health bar.
    static void Common()
    {
        foreach (string label in new[] { "Fish Text", "Yarn Text", "Sparkly Text", "Bone Text", "Bowl Text" })
            Make(label).AddComponent<Text>();
        GameObject kitty = Make("Kitty Controller", "Player");
        // Health's Awake already pushes its values to the bar. Inside a scene builder, Awake waits
        // until the builder returns, so the bar is assigned in time.
        kitty.AddComponent<Health>().healthBar = Make("Health Bar").AddComponent<Slider>();
        kitty.AddComponent<Movement>();
        // Movement reads this Animator in Start, which runs in the first frame after the build, so
        // adding it after Movement is fine.
        kitty.AddComponent<Animator>();
    }

    static void Hub()
    {
        // The managers are made only while no gamemanager instance exists, so loading the hub
        // again does not add a second pair.
        if (gamemanager.Instance == null)
        {
            Make("Game Manager").AddComponent<gamemanager>();
            Make("Level State Manager").AddComponent<LevelStateManager>();
        }
        Make("Sound Handler").AddComponent<AudioSource>();
        Common();
        // Made without Make, so it has no collider and the player can never touch it; both pickups
        // share it.
        GameObject effect = new GameObject("Pickup Effect");
        GameObject camera = Make("Main Camera"), cutaway = Make("Gate Camera");

        GameObject bone = Make("Bone");
        bonepickup pickup = bone.AddComponent<bonepickup>();
        pickup.value = 1;
        pickup.rend = bone.AddComponent<MeshRenderer>();
        pickup.boneUI = UI("Bone UI");
        pickup.pickupEffect = effect;

        GameObject bowl = Make("Bowl");
        IncreaseHealth health = bowl.AddComponent<IncreaseHealth>();
        health.rendererforBowl = bowl.AddComponent<MeshRenderer>();
        health.HealthUI = UI("Health UI");
        health.pickupEffect = effect;

        SqueaksIWP squeaks = Make("Squeaks").AddComponent<SqueaksIWP>();
        squeaks.buttonPrompt = Make("Prompt");
        squeaks.buttonPromptKeyboard = Make("Prompt Keyboard");
        squeaks.dialogBox1 = Make("Box 1"); squeaks.dialogBox2 = Make("Box 2"); squeaks.dialogBox3 = Make("Box 3");
        squeaks.dialogBox4 = Make("Box 4"); squeaks.dialogBox5 = Make("Box 5"); squeaks.dialogBox6 = Make("Box 6");
        squeaks.dialogBox7 = Make("Box 7");
        squeaks.audioSource = squeaks.gameObject.AddComponent<AudioSource>();
        squeaks.CameraOne = camera;
        squeaks.CameraTwo = cutaway;

        GateBoolOpen gate = Make("Gate Switch").AddComponent<GateBoolOpen>();
        gate.objectAni = UI("Gate");
        gate.cameraOne = camera;
        gate.cameraTwo = cutaway;
        gate.beforeAniTime = 1;
        gate.afterAniTime = 1;
        // Needs Common to have run above, since Find only returns an active, undestroyed object
        // that already exists.
        gate.KittyAnimator = GameObject.Find("Kitty Controller").GetComponent<Animator>();
        gate.state = LevelStateManager.LevelState.Hub_BeachWoolGate;

        LoadLevel door = Make("Forest Door").AddComponent<LoadLevel>();
        door.levelToLoad = "Forest World";
        door.LevelImage = UI("Level Image");
    }

    /// <summary>
    /// Gives "-" where the label object is not in the scene.
    /// </summary>
    static string Label(string name) => GameObject.Find(name)?.GetComponent<Text>().text ?? "-";

    static void Show(string step)
    {
        Slider bar = GameObject.Find("Health Bar").GetComponent<Slider>();
        // Null outside the hub, where no gate is built, so that column shows "-".
        Animator gate = GameObject.Find("Gate")?.GetComponent<Animator>();
        Console.WriteLine($"{step,-28} scene {SceneManager.GetActiveScene().name,-12} bones {Label("Bone Text")}  bowls {Label("Bowl Text")}  " +
            $"yarn {Label("Yarn Text")}  sparkly {Label("Sparkly Text")}  health {bar.value}/{bar.maxValue}  " +
            $"belly flop {(gamemanager.Instance.AbletoBellyFlop == 1 ? "unlocked" : "locked")}  gate {(gate == null ? "-" : gate.GetBool("IsOpen") ? "open" : "shut")}");
    }

    /// <summary>
    /// The contact is delivered once; if the target is gone, such as a pickup already destroyed,
    /// only the time passes. At the default 60 frames a second, 0.5 s runs ceil(30 - 0.0001) = 30
    /// frames.
    /// </summary>
    static void Walk(string into, float seconds)
    {
        GameObject target = GameObject.Find(into);
        if (target != null) Host.TriggerEnter(GameObject.Find("Kitty Controller"), target);
        Host.Run(seconds);
    }

    static void Main()
    {
        // Forest World builds only the labels and the player; it adds no managers.
        Host.RegisterScene("Hub", Hub);
        Host.RegisterScene("Forest World", Common);
        SceneManager.LoadScene("Hub");
        // Loading outside a frame builds and awakes at once. This frame then runs Start, where
        // Health sets its maximum from the gamemanager's counts, before the first Show.
        Host.Frame();
        Show("hub");

        Walk("Bone", 0.5f);
        Show("walked into the bone");
        Walk("Bowl", 0.5f);
        Show("walked into the bowl");

        Walk("Squeaks", 0.1f);
        // Each Y press is down for one frame only and is followed by 1.1 s for the dialogue. The
        // loop stops once the belly flop is unlocked, and after 8 presses in any case.
        for (int presses = 0; gamemanager.Instance.AbletoBellyFlop == 0 && presses < 8; presses++)
        {
            Host.Press(KeyCode.Y);
            Host.Run(1.1f);
        }
        Show("talked to Squeaks");

        // Movement sees B in this frame and sets the BellyFlop bool for 1 s, so the switch is
        // walked into while it is still set. The 2.5 s run then covers the gate's 1 s before and
        // after times.
        Host.Press(KeyCode.B);
        Host.Frame();
        Walk("Gate Switch", 2.5f);
        Show("belly-flopped on the switch");

        // A scene load asked for during a frame happens at that frame's end, so the run lets any
        // wait in the door finish before Show.
        Walk("Forest Door", 1.5f);
        Show("walked into the door");
    }
}
