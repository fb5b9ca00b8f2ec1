/*
 * Checks level travel and the vehicles by building scenes in code and driving them with touches,
 * axes, presses and timed runs. World builds a level whose Hub Door loads Hub. Touching that door
 * stores a return name in GM, and the hub spawn reads it on arrival. Hub places five return points
 * at x = 1 to 5, so Kitty's x after arrival shows which point was used. The scene callbacks in the
 * vehicle tests wire each teleport target to a fixed position, so positions after a fade can be
 * compared exactly.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Level travel, the car and the boat.
public class TravelTests : GameTest
{
    static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// A named object at (x, 0, 0); the return-point tests use x as the world's index.
    /// </summary>
    static Transform Point(string name, float x)
    {
        Transform t = Thing(name).transform;
        t.position = new Vector3(x, 0, 0);
        return t;
    }

    static void Hub() => Scene("Hub", () =>
    {
        Core(); Player();
        HubPlayerSpawn spawn = Kitty.AddComponent<HubPlayerSpawn>();
        spawn.level1Return = Point("Return 1", 1); spawn.level2Return = Point("Return 2", 2);
        spawn.level3Return = Point("Return 3", 3); spawn.level4Return = Point("Return 4", 4);
        spawn.level5Return = Point("Return 5", 5);
    });

    static void World(string name)
    {
        Scene(name, () =>
        {
            Core(); Player();
            Wired<LoadLevel>("Hub Door").levelToLoad = "Hub";
        });
        // One frame after building, before the test touches anything.
        Host.Frame();
    }

    [Fact]
    public void LeavingAWorldReturnsThePlayerToItsPointInTheHub()
    {
        // Gives the door's load of Hub a builder, so the Hub scene is set up with its return
        // points.
        Host.RegisterScene("Hub", Hub);
        World("Beach World");
        LoadLevel door = GameObject.Find("Hub Door").GetComponent<LoadLevel>();
        Touch(Kitty, door.gameObject);
        Assert.True(door.LevelImage.GetBool("Show"));
        // Beach World maps to Level3Return, so Kitty should arrive at Return 3, (3, 0, 0).
        Assert.Equal("Level3Return", GM.hubReturnPoint);
        Host.Run(1f);
        Assert.Equal("Hub", ActiveScene);
        Host.Frame();
        Assert.Equal(new Vector3(3, 0, 0), Kitty.transform.position);
        // The return name is cleared once used.
        Assert.Equal("", GM.hubReturnPoint);
    }

    [Fact]
    public void EachWorldHasItsReturnPointAndAnUnknownOneKeepsTheSpawn()
    {
        string[] worlds = { "Forest World", "Snowy Replacement", "Beach World", "Scary World", "Fire World" };
        for (int w = 0; w < 5; w++)
        {
            World(worlds[w]);
            Touch(Kitty, GameObject.Find("Hub Door"));
            // World w + 1 sets Level(w + 1)Return. For example, Snowy Replacement at w = 1 gives
            // Level2Return and an arrival at x = 2.
            Assert.Equal("Level" + (w + 1) + "Return", GM.hubReturnPoint);
            Hub();
            Host.Frame();
            Assert.Equal(w + 1f, Kitty.transform.position.x);
        }
        World("Boss World");
        // Boss World's door leaves a preset name it does not know untouched, and the hub then
        // keeps the player at the origin.
        GM.hubReturnPoint = "Nowhere";
        Touch(Kitty, GameObject.Find("Hub Door"));
        Assert.Equal("Nowhere", GM.hubReturnPoint);
        Hub();
        Host.Frame();
        Assert.Equal(Vector3.zero, Kitty.transform.position);
    }

    [Fact]
    public void IntroCreditsAndTheBossYarn()
    {
        Scene("Intro", () => { IntroPass intro = Make<IntroPass>(); intro.menu = "Menu"; intro.WaitTime = 3; });
        // WaitTime is 3, so the scene is still Intro at 2.9 and Menu by 3.1.
        Host.Run(2.9f);
        Assert.Equal("Intro", ActiveScene);
        Host.Run(0.2f);
        Assert.Equal("Menu", ActiveScene);

        Scene("Credits", () => Make<creditsPass>().menu = "Menu");
        // Credits stay up through 179.9 and switch to Menu by 180.1.
        Host.Run(179.9f, 0.1f);
        Assert.Equal("Credits", ActiveScene);
        Host.Run(0.2f, 0.1f);
        Assert.Equal("Menu", ActiveScene);

        RollCredits bossYarn = null;
        Scene("Boss World", () =>
        {
            Core(); Player(); Label("Yarn Text");
            Make<Animator>("Black Fade", "BlackFade");
            bossYarn = Wired<RollCredits>("Boss Yarn");
            bossYarn.levelToLoad = "Credits";
        });
        Host.Frame();
        // Touching the yarn starts the full fade, sets BYarn to 1, writes "1" to Yarn Text and
        // loads Credits after 1.
        Touch(Kitty, GameObject.Find("Boss Yarn"));
        Assert.True(GameObject.FindGameObjectWithTag("BlackFade").GetComponent<Animator>().GetBool("UIFadeFull"));
        Assert.Equal(1, GM.BYarn);
        Assert.Equal("1", GameObject.Find("Yarn Text").GetComponent<UnityEngine.UI.Text>().text);
        Host.Run(1f);
        Assert.Equal("Credits", ActiveScene);

        // After Boss World reloads with BYarn already 1, the yarn object is inactive and touching
        // it leaves the count at 1.
        SceneManager.LoadScene("Boss World");
        Host.Frame();
        Assert.False(bossYarn.gameObject.activeSelf);
        Touch(Kitty, bossYarn.gameObject);
        Assert.Equal(1, GM.BYarn);
    }

    /// <summary>
    /// A Beach World car with an AudioSource for its engine and its gm field pointed at the Game
    /// Manager object.
    /// </summary>
    static CarController Car()
    {
        CarController car = null;
        Scene("Beach World", () =>
        {
            Core(); Player();
            car = Wired<CarController>("Car");
            car.gameObject.AddComponent<AudioSource>();
            car.gm = GameObject.Find("Game Manager").GetComponent<gamemanager>();
        });
        Host.Frame();
        return car;
    }

    [Fact]
    public void TheCarDrivesOnEitherAxisPairWithItsEngineSound()
    {
        CarController car = Car();
        AudioSource engine = car.GetComponent<AudioSource>();
        // Building the car scene alone sets inCar to 1.
        Assert.Equal(1, GM.inCar);
        Host.SetAxis("VerticalC", 1);
        Host.Run(1f);
        Assert.InRange(car.transform.position.z, 11.5f, 12.5f);
        Assert.True(engine.isPlaying);
        Assert.Same(car.sfx, engine.clip);
        Host.SetAxis("VerticalC", 0);
        Host.SetAxis("Horizontal", 0.9f);
        Host.Run(1f);
        // Steering with Horizontal alone turns the car to about 90 degrees, and the engine is not
        // playing.
        Assert.False(engine.isPlaying);
        Assert.InRange(car.transform.eulerAngles.y, 89f, 91f);
        Host.SetAxis("Horizontal", 0);
        Host.SetAxis("Vertical", -0.5f);
        Host.Run(1f);
        // After the 90-degree turn, Vertical -0.5 moves it about 12 × 0.5 = 6 backwards along x.
        Assert.InRange(car.transform.position.x, -6.5f, -5.5f);
    }

    [Fact]
    public void ACarObstacleStopsTheCarUntilItLeaves()
    {
        CarController car = Car();
        GameObject snail = Thing("Snail", "CarObstacle");
        // While touching a CarObstacle, forward input does not move the car but turning still
        // works; after the exit it moves again.
        Host.CollisionEnter(car.gameObject, snail);
        Host.SetAxis("Vertical", 1);
        Host.SetAxis("Horizontal", 1);
        Host.Run(1f);
        Assert.Equal(0f, car.transform.position.z);
        Assert.NotEqual(0f, car.transform.eulerAngles.y);
        Host.CollisionExit(car.gameObject, snail);
        Host.Run(1f);
        Assert.NotEqual(Vector3.zero, car.transform.position);
        car.speed = 5;
        // Any other collision sets speed from 5 back to 12.
        Host.CollisionEnter(car.gameObject, Thing("Wall"));
        Assert.Equal(12f, car.speed);
    }

    [Fact]
    public void TheCarTipsBackRescuesFromWaterAndTheTentSwapsPlayerAndCar()
    {
        CarTippedOver tipped = null;
        CarinWater water = null;
        EnterTent enter = null;
        LeaveTent leave = null;
        Scene("Beach World", () =>
        {
            Core(); Player();
            Make<Animator>("Black Fade", "BlackFade");
            tipped = Wired<CarTippedOver>("Tipped");
            tipped.teleportTarget.transform.position = new Vector3(7, 0, 0);
            water = Wired<CarinWater>("Water");
            // Water and the tipped check share one car, so the water test moves the car that was
            // just righted.
            water.Car = tipped.Car;
            water.teleportTarget.position = new Vector3(8, 0, 0);
            enter = Wired<EnterTent>("Tent Door");
            enter.teleportTargetinBox.position = new Vector3(0, 0, 20);
            enter.WorldMusic.SetActive(true);
            leave = Wired<LeaveTent>("Tent Exit");
            // The tent exit hides the same car the tent door showed.
            leave.Car = enter.Car;
            leave.teleportTarget.position = new Vector3(0, 0, -20);
        });
        Host.Frame();
        Animator fade = GameObject.Find("Black Fade").GetComponent<Animator>();
        tipped.Car.transform.eulerAngles = new Vector3(0, 0, 90);
        // Kitty's touch does not set the fade; only the CarFloor-tagged object does. One later,
        // the car is at (7, 0, 0) facing y 180, and the fade clears after another 1.
        Touch(Kitty, tipped.gameObject);
        Assert.False(tipped.BlackFade.GetBool("UIFadeFull"));
        Touch(Thing("Floor", "CarFloor"), tipped.gameObject);
        Assert.True(tipped.BlackFade.GetBool("UIFadeFull"));
        Host.Run(1f);
        Assert.Equal(new Vector3(7, 0, 0), tipped.Car.transform.position);
        Assert.InRange(tipped.Car.transform.eulerAngles.y, 179.9f, 180.1f);
        Host.Run(1f);
        Assert.False(tipped.BlackFade.GetBool("UIFadeFull"));

        Touch(Kitty, water.gameObject);
        Assert.True(fade.GetBool("UIFadeFull"));
        Host.Run(2f);
        Assert.Equal(new Vector3(8, 0, 0), water.Car.transform.position);

        Touch(Kitty, enter.gameObject);
        // The tent door uses the partial fade. After 1, Kitty is in the tent at z 20, the car is
        // shown and the world music is off. After 5 more, the tent music is on and the fade has
        // cleared.
        Assert.True(fade.GetBool("UIFadePart"));
        Host.Run(1f);
        Assert.Equal(new Vector3(0, 0, 20), Kitty.transform.position);
        Assert.True(enter.Car.activeSelf && !enter.WorldMusic.activeSelf);
        Host.Run(5f);
        Assert.True(enter.TentMusic.activeSelf);
        Assert.False(fade.GetBool("UIFadePart"));

        Touch(Kitty, leave.gameObject);
        Host.Run(1f);
        Assert.Equal(new Vector3(0, 0, -20), Kitty.transform.position);
        Assert.True(!leave.Car.activeSelf && leave.WorldMusic.activeSelf && leave.cameraOne.activeSelf);
    }

    [Fact]
    public void ThePlayerBoardsTheBoatAndLeavesItAtADockWithT()
    {
        jumpOnBoat board = null;
        BoatIslandCollider dock = null;
        boatWallsWhenOn walls = null;
        boatTippedUp lava = null;
        Scene("Fire World", () =>
        {
            Core(); Player();
            board = Wired<jumpOnBoat>("Jetty");
            board.Player = Kitty;
            board.teleportTargetPlayer.position = new Vector3(0, 1, 50);
            dock = Wired<BoatIslandCollider>("Dock");
            dock.Player = Kitty;
            dock.realBoat = board.realBoat;
            dock.teleportTargetPlayer.transform.position = new Vector3(9, 0, 9);
            walls = Wired<boatWallsWhenOn>("Boat");
            lava = Wired<boatTippedUp>("Boat Hull");
            lava.realBoat = board.realBoat;
        });
        Host.Frame();
        GameObject boat = Thing("Boat Body", "Boat");
        // Before boarding, a Boat touch at the dock shows no prompt.
        Touch(boat, dock.gameObject);
        Assert.False(dock.buttonPrompt.activeSelf);

        Touch(Kitty, board.gameObject);
        Host.Run(1f);
        // Boarding moves Kitty and switches to cameraTwo after 1, but onBoat becomes 1 only after
        // another 1, and the walls need one more frame.
        Assert.Equal(new Vector3(0, 1, 50), Kitty.transform.position);
        Assert.True(board.cameraTwo.activeSelf);
        Assert.Equal(0, GM.onBoat);
        Host.Run(1f);
        Assert.Equal(1, GM.onBoat);
        Host.Frame();
        Assert.True(walls.boatWalls.activeSelf);

        Touch(boat, dock.gameObject);
        Assert.True(dock.buttonPrompt.activeSelf);
        // Pressing T at the dock lands Kitty at (9, 0, 9) after 2.1, clears onBoat and hides the
        // walls. Once the boat has left the dock trigger, JoystickButton4 moves nothing.
        Host.Press(KeyCode.T);
        Host.Run(2.1f);
        Assert.Equal(new Vector3(9, 0, 9), Kitty.transform.position);
        Assert.Equal(0, GM.onBoat);
        Assert.False(walls.boatWalls.activeSelf);
        Host.TriggerExit(boat, dock.gameObject);
        Host.Press(KeyCode.JoystickButton4);
        Kitty.transform.position = Vector3.zero;
        Host.Run(2.1f);
        Assert.Equal(Vector3.zero, Kitty.transform.position);

        // Tilted 45 degrees on z, the boat touches lava, which starts the full fade. After 1, its
        // x rotation reads 270.
        board.realBoat.transform.eulerAngles = new Vector3(0, 0, 45);
        Touch(Thing("Lava", "Lava"), lava.gameObject);
        Assert.True(lava.BlackFade.GetBool("UIFadeFull"));
        Host.Run(1f);
        Assert.InRange(board.realBoat.transform.eulerAngles.x, 269.9f, 270.1f);
    }
}
