/*
 * Drives Health and Movement on the Kitty object through scripted scenes: bowls raise the maximum
 * and heal, traps damage to game over before the scene reloads, hub secret 5 doubles health, the
 * axes move Kitty relative to the world or top-down, ice keeps it sliding, and running and the
 * belly flop work only once GM's unlock fields are 1. Each test builds a scene, runs one
 * Host.Frame before any touch, then feeds touches, axes, keys and elapsed time through Host and
 * checks the resulting state.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Bowls, hurt and game over, movement and the belly flop: Health and Movement on the Player.
public class PlayerTests : GameTest
{
    /// <summary>
    /// Fetched on every use, so after a scene is rebuilt it reads the new Kitty's Health.
    /// </summary>
    static Health KittyHealth => Kitty.GetComponent<Health>();

    [Fact]
    public void BowlsRaiseMaxHealthHealAndCount()
    {
        Scene("Hub", () =>
        {
            Core(); Player(); Label("Bowl Text");
            Wired<IncreaseHealth>("Bowl");
            Wired<IncreaseHealthKP>("Bowl KP");
            Wired<IncreaseHealth>("Secret Bowl");
            Wired<hubsecret5pickup>("Secret 5");
        });
        Host.Frame();
        // From a starting maximum of 3, Damage(2) leaves 1; the bowl then lifts the maximum to 4
        // and current health to 4.
        KittyHealth.Damage(2);
        Touch(Kitty, GameObject.Find("Bowl"));
        Assert.Equal((4, 4), (KittyHealth.healthMax, KittyHealth.currentHealth));
        Assert.Equal("1", GameObject.Find("Bowl Text").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("H_Bowl_Bowl"));

        IncreaseHealthKP kp = GameObject.Find("Bowl KP").GetComponent<IncreaseHealthKP>();
        Touch(Kitty, kp.gameObject);
        Touch(Kitty, kp.gameObject);
        // The KP bowl is touched twice but counts once: the maximum goes from 4 to 5 and the bowl
        // count to 2.
        Assert.Equal((5, 2), (KittyHealth.healthMax, GM.currentBowl));
        // Its dialog box shows on pickup and must be hidden again within 6 seconds.
        Assert.True(kp.dialogBox.activeSelf);
        Host.Run(6f);
        Assert.False(kp.dialogBox.activeSelf);

        // With hub secret 5 held a bowl raises it by 2.
        Touch(Kitty, GameObject.Find("Secret 5"));
        // Secret 5 doubles the maximum from 5 to 10, the bowl then adds 2 to give 12, and current
        // health is filled to match.
        Touch(Kitty, GameObject.Find("Secret Bowl"));
        Assert.Equal((12, 12), (KittyHealth.healthMax, KittyHealth.currentHealth));

        // A collected bowl is gone on the next load, and the new player starts at the raised maximum.
        Scene("Hub", () => { Core(); Player(); KittyHealthBar(); Wired<IncreaseHealth>("Bowl"); });
        Host.Frame();
        Assert.Null(GameObject.Find("Bowl"));
        // The bar's maxValue also follows the saved maximum, which needs KittyHealthBar in the
        // build callback to give the new Kitty a Slider.
        Assert.Equal((12, 12, 12f), (KittyHealth.healthMax, KittyHealth.currentHealth, KittyHealth.healthBar.maxValue));
    }

    [Fact]
    public void MouseTrapDamagesToGameOverThenTheSceneStartsAgain()
    {
        Scene("Beach World", () =>
        {
            Core(); Player();
            // Damage 3 against a starting health of 3 takes Kitty straight to 0 in one touch.
            Wired<mouseTrap>("Trap").damage = 3;
            Wired<mouseTrap>("Crate Trap");
            boatResetifDead boats = Wired<boatResetifDead>("Boats");
            boats.healthScript = Kitty.GetComponent<Health>();
            // All five boats are switched on and the first fake boat's teleport point is placed at
            // (5,0,5), so a reset can be seen moving the boat there.
            foreach (GameObject b in new[] { boats.realBoat, boats.fakeBoatFirst, boats.fakeBoatWoolIsland, boats.fakeBoatKeyIsland, boats.fakeBoatSecretIsland })
                b.SetActive(true);
            boats.fakeBoatFirstTeleport.transform.position = new Vector3(5, 0, 5);
        });
        Host.Frame();
        GameObject trap = GameObject.Find("Trap");
        Touch(trap, Kitty);
        Assert.Equal((0, true), (KittyHealth.currentHealth, KittyHealth.GameOver));
        Assert.Single(trap.GetComponent<mouseTrap>().audioSource.playedOneShots);
        // A crate has no Health, and springs the trap all the same.
        GameObject crateTrap = GameObject.Find("Crate Trap");
        Touch(crateTrap, Thing("Crate", "Crate"));
        Assert.Single(crateTrap.GetComponent<mouseTrap>().audioSource.playedOneShots);
        // While the game over holds, a moved fakeBoatFirst must be put back on its teleport point
        // within one frame.
        GameObject boat = GameObject.Find("fakeBoatFirst");
        boat.transform.position = Vector3.zero;
        Host.Frame();
        Assert.Equal(new Vector3(5, 0, 5), boat.transform.position);
        Host.Run(1f);
        // Find returns null when nothing matches, so the ?? expression is null only when both
        // traps are gone.
        Assert.Null(GameObject.Find("Trap") ?? GameObject.Find("Crate Trap"));

        // After a further 1.5 s, about 2.5 s after the game over, the scene has reloaded: game
        // over is cleared, health is back to 3 and the trap is present again.
        Host.Run(1.5f);
        Assert.Equal("Beach World", SceneManager.GetActiveScene().name);
        Assert.False(KittyHealth.GameOver);
        Assert.Equal(3, KittyHealth.currentHealth);
        Assert.NotNull(GameObject.Find("Trap"));
    }

    [Fact]
    public void HubSecretFiveDoublesHealthAndTheBarShowsIt()
    {
        Scene("Hub", () =>
        {
            Core(); Player();
            KittyHealthBar();
            Wired<hubsecret5pickup>("Secret 5");
        });
        Host.Frame();
        // Damage(1) from 3 leaves 2; the secret doubles both, to a maximum of 6 and current 4, and
        // the bar's maxValue and value follow.
        KittyHealth.Damage(1);
        Touch(Kitty, GameObject.Find("Secret 5"));
        Slider bar = KittyHealth.healthBar;
        Assert.Equal((6, 4), (KittyHealth.healthMax, KittyHealth.currentHealth));
        Assert.Equal((6f, 4f), (bar.maxValue, bar.value));
        Assert.Equal(1, GM.hubs5pickedup);
    }

    /// <summary>
    /// Assigns a newly made Slider to the current Kitty's Health.healthBar, so the bar values can
    /// be asserted.
    /// </summary>
    static void KittyHealthBar() => Kitty.GetComponent<Health>().healthBar = Make<Slider>("Health Bar");

    [Fact]
    public void AxesMoveThePlayerTopDownInTheShedAndItSlidesOnIce()
    {
        Scene("Forest World", () =>
        {
            Core(); Player();
            // The world camera is switched on so the shed trigger can be seen turning it off; both
            // ice triggers are given Kitty's Movement.
            Wired<ShedCameraChange>("Shed Door").WorldCamera1.SetActive(true);
            Wired<IceRinkSlippy>("Ice").CM = Kitty.GetComponent<Movement>();
            Wired<IceRinkNonSlippy>("Ice Edge").CM = Kitty.GetComponent<Movement>();
        });
        Host.Frame();
        Host.SetAxis("Vertical", 1);
        Host.Run(1f);
        Vector3 walked = Kitty.transform.position;
        // More than 5 units along +z in one second with x near 0 means straight-ahead movement.
        Assert.True(walked.z > 5 && System.Math.Abs(walked.x) < 0.01f);

        // Turning, then top-down in the shed: up is world +z whatever the kitty faces.
        Host.SetAxis("Vertical", 0);
        Host.SetAxis("Horizontal", 1);
        // 0.9 s of Horizontal input turns Kitty past 80 degrees of yaw, so the shed check can tell
        // world-relative movement from facing-relative movement.
        Host.Run(0.9f);
        Assert.True(Kitty.transform.eulerAngles.y > 80);
        ShedCameraChange shed = GameObject.Find("Shed Door").GetComponent<ShedCameraChange>();
        Host.TriggerEnter(Kitty, shed.gameObject);
        Assert.True(shed.ShedCamera.activeSelf && !shed.WorldCamera1.activeSelf);
        Host.SetAxis("Horizontal", 0);
        Host.SetAxis("Vertical", 1);
        Vector3 before = Kitty.transform.position;
        Host.Run(1f);
        Vector3 moved = Kitty.transform.position - before;
        // In the shed, Vertical still moves along world +z although Kitty now faces roughly +x.
        Assert.True(moved.z > 5 && System.Math.Abs(moved.x) < 0.01f);
        Host.TriggerExit(Kitty, shed.gameObject);
        Assert.False(Kitty.GetComponent<Movement>().useTopDownMovement);

        // On the ice the kitty keeps going once the input stops; off it, it stops at once.
        Host.TriggerEnter(Kitty, GameObject.Find("Ice"));
        // After a second of input on the ice, ten frames with no input must still move Kitty.
        Host.Run(1f);
        Host.SetAxis("Vertical", 0);
        before = Kitty.transform.position;
        Host.Frames(10);
        Assert.NotEqual(before, Kitty.transform.position);
        // The exit is fired on the Ice Edge object, after which ten frames with no input leave
        // Kitty where it is.
        Host.TriggerExit(Kitty, GameObject.Find("Ice Edge"));
        Host.Frame();
        before = Kitty.transform.position;
        Host.Frames(10);
        Assert.Equal(before, Kitty.transform.position);
    }

    [Fact]
    public void RunningAndTheBellyFlopWorkOnlyOnceUnlocked()
    {
        Scene("Hub", () =>
        {
            Core(); Player();
            GateBoolOpen gate = Wired<GateBoolOpen>("Gate Switch");
            gate.KittyAnimator = Kitty.GetComponent<Animator>();
            gate.state = LevelStateManager.LevelState.Hub_IceDoorMaze;
            gate.beforeAniTime = 1;
            gate.afterAniTime = 1;
        });
        Host.Frame();
        Host.SetAxis("Vertical", 1);
        Host.Hold(KeyCode.LeftShift, true);
        // Shift is held throughout; the first second is at walking pace with AbletoRun still 0,
        // and once it is 1 the next second must cover more than 1.5 times that distance, e.g. more
        // than 7.5 units if 5 were walked.
        Host.Run(1f);
        float walked = Kitty.transform.position.z;
        GM.AbletoRun = 1;
        Host.Run(1f);
        Assert.True(Kitty.transform.position.z - walked > walked * 1.5f);
        Host.SetAxis("Vertical", 0);

        Animator kitty = Kitty.GetComponent<Animator>();
        GateBoolOpen gateSwitch = GameObject.Find("Gate Switch").GetComponent<GateBoolOpen>();
        // With AbletoBellyFlop still 0, pressing B sets no BellyFlop, and touching the gate switch
        // opens nothing even after 3 s.
        Host.Press(KeyCode.B);
        Host.Frame();
        Assert.False(kitty.GetBool("BellyFlop"));
        Touch(Kitty, gateSwitch.gameObject);
        Host.Run(3f);
        Assert.False(gateSwitch.objectAni.GetBool("IsOpen"));

        GM.AbletoBellyFlop = 1;
        Host.Press(KeyCode.B);
        Host.Frame();
        Assert.True(kitty.GetBool("BellyFlop"));
        Touch(Kitty, gateSwitch.gameObject);
        // Unlocked, a touch during the flop shows cameraTwo at once; with beforeAniTime and
        // afterAniTime both 1, after 1 s the flop has ended, the gate is open and Hub_IceDoorMaze
        // is saved as 1, and after one more second cameraTwo is off.
        Assert.True(gateSwitch.cameraTwo.activeSelf);
        Host.Run(1f);
        Assert.False(kitty.GetBool("BellyFlop"));
        Assert.True(gateSwitch.objectAni.GetBool("IsOpen"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hub_IceDoorMaze"));
        Host.Run(1f);
        Assert.False(gateSwitch.cameraTwo.activeSelf);
    }
}
