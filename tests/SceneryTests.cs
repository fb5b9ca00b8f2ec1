/*
 * Checks the behaviours around the Kitty object in Forest World: camera switch triggers and follow
 * cameras, an enemy that chases in range and dies, shrink, belt, teleport and respawn volumes,
 * sound and music triggers, and moving or culled scenery. Level builds the scene with the core
 * objects and Kitty plus anything its callback adds, then runs one frame; each test keeps what it
 * built in captured locals and drives touches, exits, axes, mouse position and time through Host.
 * Several delays are checked by running time to just before and just after the expected moment.
 */
using StandIn;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

// Cameras, enemies, the rest of player movement, sound and scenery.
public class SceneryTests : GameTest
{
    /// <summary>
    /// build is optional and runs inside the scene callback after Core and Player, so objects it
    /// makes can be wired to Kitty.
    /// </summary>
    static void Level(System.Action build = null)
    {
        Scene("Forest World", () => { Core(); Player(); build?.Invoke(); });
        Host.Frame();
    }

    [Fact]
    public void CameraTriggersSwitchCameras()
    {
        CameraSwitch sw = null; CameraSwitchHouserDestroy house = null; ifCameraSwitch once = null; ifCameraSwitchLast last = null; CameraRotate rotate = null;
        Level(() =>
        {
            sw = Wired<CameraSwitch>("Switch");
            house = Wired<CameraSwitchHouserDestroy>("House");
            once = Wired<ifCameraSwitch>("If");
            last = Wired<ifCameraSwitchLast>("If Last");
            // Each trigger's cameraOne is switched on first so it can be seen turned off; it is
            // read by name through Get so one loop serves four types.
            foreach (MonoBehaviour c in new MonoBehaviour[] { sw, house, once, last }) ((GameObject)Get(c, "cameraOne")).SetActive(true);
            rotate = Make<CameraRotate>("Rotate");
        });
        Touch(Kitty, sw.gameObject);
        // The plain switch swaps cameras on enter and swaps back on exit.
        Assert.True(sw.cameraTwo.activeSelf && !sw.cameraOne.activeSelf);
        Host.TriggerExit(Kitty, sw.gameObject);
        Assert.True(sw.cameraOne.activeSelf && !sw.cameraTwo.activeSelf);

        Touch(Kitty, house.gameObject);
        // The house switch shows cameraTwo, returns to cameraOne within 4 s, and does not show
        // cameraTwo on a second touch.
        Assert.True(house.cameraTwo.activeSelf);
        Host.Run(4f);
        Assert.True(house.cameraOne.activeSelf && !house.cameraTwo.activeSelf);
        Touch(Kitty, house.gameObject);
        Assert.False(house.cameraTwo.activeSelf);

        foreach (var (one, two, trigger) in new[] { (once.cameraOne, once.cameraTwo, once.gameObject), (last.cameraOne, last.cameraTwo, last.gameObject) })
        {
            Touch(Kitty, trigger);
            // For both if-switches the first touch swaps cameras; after cameraTwo is turned off by
            // hand, a second touch must not turn it on again.
            Assert.True(two.activeSelf && !one.activeSelf);
            two.SetActive(false);
            Touch(Kitty, trigger);
            Assert.False(two.activeSelf);
        }

        Touch(Kitty, rotate.gameObject);
        // The rotate trigger's in-range flag follows enter and exit.
        Assert.True(rotate.PlayerInRangeofCameraRotate);
        Host.TriggerExit(Kitty, rotate.gameObject);
        Assert.False(rotate.PlayerInRangeofCameraRotate);
    }

    [Fact]
    public void FollowCamerasTrackThePlayer()
    {
        TopDownCamera top = null; ShedFollow shed = null; CameraFollowTest follow = null; CameraMovement orbit = null; Camera cam = null;
        Level(() =>
        {
            top = Make<TopDownCamera>("Top Camera");
            top.smoothFollow = false;
            shed = Make<ShedFollow>("Shed Camera");
            shed.player = Kitty.transform;
            shed.y = 5;
            follow = Make<CameraFollowTest>("Follow Camera");
            follow.target = Kitty.transform;
            follow.offset = new Vector3(0, 2, -6);
            orbit = Make<CameraMovement>("Orbit");
            cam = Make<Camera>("Orbit Camera");
            Set(orbit, "cam", cam);
            Set(orbit, "target", Kitty.transform);
        });
        Kitty.transform.position = new Vector3(3, 0, 4);
        Host.Run(2f);
        // With Kitty at (3,0,4): the top-down camera sits 20 above it looking straight down, the
        // shed camera at its y of 5, the follow camera at Kitty plus the offset (0,2,-6), i.e.
        // (3,2,-2), and the orbit camera 10 units away.
        Assert.Equal(new Vector3(3, 20, 4), top.transform.position);
        Assert.InRange(top.transform.eulerAngles.x, 89.9f, 90.1f);
        Assert.Equal(new Vector3(3, 5, 4), shed.transform.position);
        Assert.True((follow.transform.position - new Vector3(3, 2, -2)).magnitude < 0.01f);
        Assert.InRange((cam.transform.position - Kitty.transform.position).magnitude, 9.99f, 10.01f);
        // Moving the mouse to x 960 must turn the orbit camera to a yaw of 90 while it stays 10
        // units from Kitty.
        Host.SetMousePosition(new Vector3(960, 0, 0));
        Host.Frame();
        Assert.InRange((cam.transform.position - Kitty.transform.position).magnitude, 9.99f, 10.01f);
        Assert.InRange(cam.transform.eulerAngles.y, 89.9f, 90.1f);

        // A brief swing leaves the follow camera at that angle, not orbiting.
        Host.SetAxis("Horizontal", 1);
        Host.Frame();
        Host.SetAxis("Horizontal", 0);
        Host.Run(2f);
        Vector3 swung = follow.transform.position - Kitty.transform.position;
        // One frame of Horizontal input turns the follow offset 5 degrees about y; the camera
        // holds that angle after 2 s and after a further second, neither springing back nor
        // turning on.
        Assert.True((swung - Quaternion.AngleAxis(5, Vector3.up) * follow.offset).magnitude < 0.01f);
        Host.Run(1f);
        Assert.True((follow.transform.position - Kitty.transform.position - swung).magnitude < 0.01f);
    }

    [Fact]
    public void EnemiesChaseInRangeAndDie()
    {
        EnemyChase chase = null; Enemy enemy = null;
        Level(() =>
        {
            enemy = Wired<Enemy>("Snail");
            enemy.gameObj = enemy.gameObject;
            enemy.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
            chase = enemy.gameObject.AddComponent<EnemyChase>();
            enemy.transform.position = new Vector3(0, 0, 3);
        });
        UnityEngine.AI.NavMeshAgent agent = enemy.GetComponent<UnityEngine.AI.NavMeshAgent>();
        Kitty.transform.position = new Vector3(0, 0, 1);
        Host.Frame();
        // The snail at z 3 and Kitty at z 1 are 2 apart; one frame gives the agent a path, and 0.2
        // s moves the snail toward Kitty.
        Assert.True(agent.hasPath);
        Host.Run(0.2f);
        Assert.True(enemy.transform.position.z < 3);
        Kitty.transform.position = new Vector3(0, 0, 50);
        Host.Frame();
        // With Kitty at z 50 the path is cleared and the snail stays where it stopped for a full
        // second.
        Assert.False(agent.hasPath);
        Vector3 stopped = enemy.transform.position;
        Host.Run(1f);
        Assert.Equal(stopped, enemy.transform.position);

        enemy.TakeDamage(1);
        Assert.True(enemy.animator.GetBool("IsDead"));
        // One point of damage kills: IsDead is set and the chase, agent and collider are all
        // disabled.
        Assert.False(chase.enabled || agent.enabled || enemy.GetComponent<Collider>().enabled);
        Host.Run(9.9f);
        // The object stays active at 9.9 s and is deactivated by 10.1 s.
        Assert.True(enemy.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void ShrinkTravellatorTeleportsAndRespawns()
    {
        shrink shrinker = null; travellator belt = null; TeleportObject teleport = null; ObjectRespawn ball = null; ShedTeleport shed = null;
        Level(() =>
        {
            Make<Animator>("Black Fade", "BlackFade");
            shrinker = Make<shrink>("Shrinker");
            shrinker.Kitty = Kitty.GetComponent<Animator>();
            shrinker.shrinkTime = 2;
            belt = Make<travellator>("Belt");
            belt.m_Rigidbody = Kitty.AddComponent<Rigidbody>();
            belt.transform.eulerAngles = new Vector3(0, 90, 0);
            teleport = Wired<TeleportObject>("Teleport");
            teleport.Object = Kitty;
            teleport.teleportTarget.position = new Vector3(0, 10, 0);
            ball = Make<ObjectRespawn>("Ball");
            ball.StartPoint = new Vector3(1, 1, 1);
            shed = Wired<ShedTeleport>("Shed Teleport");
            shed.Wool.SetActive(true);
            shed.TeleportTarget.transform.position = new Vector3(0, 0, 30);
        });
        Animator kitty = Kitty.GetComponent<Animator>();
        Touch(Kitty, shrinker.gameObject);
        Host.TriggerExit(Kitty, shrinker.gameObject);
        Host.Run(1f);
        Touch(Kitty, shrinker.gameObject);
        Host.TriggerExit(Kitty, shrinker.gameObject);
        Host.Run(1.5f);
        // Shrink is still on 2.5 s after the first touch, so the second touch restarts the timing;
        // it is off by 2.1 s after the second touch.
        Assert.True(kitty.GetBool("Shrink"));
        Host.Run(0.6f);
        Assert.False(kitty.GetBool("Shrink"));

        Touch(Kitty, belt.gameObject);
        // The belt is turned 90 degrees about y, so its push comes out along world +x at a
        // velocity of (10,0,0).
        Assert.True((belt.m_Rigidbody.velocity - new Vector3(10, 0, 0)).magnitude < 0.01f);

        Touch(Kitty, teleport.gameObject);
        // The teleport moves its Object to teleportTarget's position.
        Assert.Equal(new Vector3(0, 10, 0), Kitty.transform.position);

        Touch(Kitty, ball.gameObject);
        // The ball ignores Kitty and returns to StartPoint only when touched by the object made as
        // Respawn.
        Assert.Equal(Vector3.zero, ball.transform.position);
        Touch(Thing("Respawn", "ReSBalls"), ball.gameObject);
        Assert.Equal(new Vector3(1, 1, 1), ball.transform.position);

        Host.Run(2f);
        // The shed teleport waits while its Wool exists: after 2 s Kitty is still not at (0,0,30),
        // and once the wool is destroyed Kitty arrives within 1.1 s.
        Assert.NotEqual(new Vector3(0, 0, 30), Kitty.transform.position);
        UnityEngine.Object.Destroy(shed.Wool);
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 0, 30), Kitty.transform.position);
    }

    [Fact]
    public void SoundsAndMusicFollowThePlayer()
    {
        AudioMixer mixer = new AudioMixer();
        PlayerPrefs.SetFloat("MusicVol", -12f);
        Sound sound = null; SoundStop stop = null; SoundinCollider inside = null; SoundOnCollideOnce onceSound = null;
        SoundOnCollisionStopWhenExit seaside = null; soundOnCollision boing = null; Parasol parasol = null;
        LighthouseMusicChange lighthouse = null; obstacleCourseMusic course = null;
        Level(() =>
        {
            Make<AudioManager>("Audio Manager").theMixer = mixer;
            sound = Wired<Sound>("Sound");
            stop = Make<SoundStop>("Sound Stop");
            inside = Wired<SoundinCollider>("Inside");
            onceSound = Wired<SoundOnCollideOnce>("Once");
            seaside = Wired<SoundOnCollisionStopWhenExit>("Seaside");
            boing = Wired<soundOnCollision>("Boing");
            parasol = Wired<Parasol>("Parasol");
            lighthouse = Wired<LighthouseMusicChange>("Lighthouse");
            course = Wired<obstacleCourseMusic>("Course");
        });
        // MusicVol is saved as -12 before the scene is built; the mixer must hold -12 once the
        // scene is up, and no MasterVol value must have been set.
        Assert.True(mixer.GetFloat("MusicVol", out float music) && music == -12f);
        Assert.False(mixer.GetFloat("MasterVol", out _));

        Touch(Kitty, sound.gameObject);
        Assert.True(SoundHandler.isPlaying);
        Assert.Same(sound.sfx, SoundHandler.clip);
        Host.TriggerExit(Kitty, sound.gameObject);
        // The Sound trigger plays sfx on enter and stops it on exit, and a second enter does not
        // start it again.
        Assert.False(SoundHandler.isPlaying);
        Touch(Kitty, sound.gameObject);
        Assert.False(SoundHandler.isPlaying);
        SoundHandler.Play();
        Host.CollisionEnter(stop.gameObject, Thing());
        // A collision on the SoundStop object stops a clip started by hand.
        Assert.False(SoundHandler.isPlaying);

        foreach (var (enter, shown) in new[] { (inside.gameObject, inside.Sound), (seaside.gameObject, seaside.SeasideSoundCollider), (onceSound.gameObject, onceSound.SoundObject) })
        {
            Touch(Kitty, enter);
            Assert.True(shown.activeSelf);
            Host.TriggerExit(Kitty, enter);
        }
        // Each of the three objects shows on enter; after the exits the inside and seaside sounds
        // are hidden while the once-only one stays shown.
        Assert.False(inside.Sound.activeSelf || seaside.SeasideSoundCollider.activeSelf);
        Assert.True(onceSound.SoundObject.activeSelf);

        Touch(Kitty, boing.gameObject);
        Touch(Kitty, boing.gameObject);
        Touch(Kitty, parasol.gameObject);
        // soundOnCollision plays its Sound on each touch, twice here; the parasol plays Boing for
        // its single touch.
        Assert.Equal(new[] { boing.Sound, boing.Sound }, boing.audioSource.playedOneShots);
        Assert.Equal(new[] { parasol.Boing }, parasol.audioSource.playedOneShots);

        lighthouse.AudioMP3.SetActive(true);
        course.AudioFire.SetActive(true);
        Touch(Kitty, lighthouse.gameObject);
        Touch(Kitty, course.gameObject);
        // The lighthouse and course triggers switch from the starting track to their own on enter
        // and back again on exit.
        Assert.True(lighthouse.AudioMidi.activeSelf && !lighthouse.AudioMP3.activeSelf);
        Assert.True(course.AudioObstacleCourse.activeSelf && !course.AudioFire.activeSelf);
        Host.TriggerExit(Kitty, lighthouse.gameObject);
        Host.TriggerExit(Kitty, course.gameObject);
        Assert.True(lighthouse.AudioMP3.activeSelf && !lighthouse.AudioMidi.activeSelf);
        Assert.True(course.AudioFire.activeSelf && !course.AudioObstacleCourse.activeSelf);
    }

    [Fact]
    public void SceneryMovesSpinsScrollsAndCullsRooms()
    {
        SpinZ spin = null; moveTexture texture = null; ObjectMoveAway away = null; WoolMoveRainbow wool = null; ChildCulling culling = null;
        Level(() =>
        {
            spin = Make<SpinZ>("Spinner");
            spin.rotationVector = new Vector3(0, 0, 1);
            spin.spinSpeed = 45;
            texture = Make<moveTexture>("Water");
            texture.gameObject.AddComponent<MeshRenderer>();
            texture.scrollSpeedx = 0.5f;
            away = Make<ObjectMoveAway>("Cloud");
            wool = Wired<WoolMoveRainbow>("Wool");
            culling = Wired<ChildCulling>("Room Trigger");
        });
        Host.Run(2f);
        float t = Time.time;
        // Checked against Time.time t after 2 s: the spinner's z angle is 45 times t, e.g. 90 at t
        // of 2, and the water texture offset x is 0.5 times t.
        Assert.InRange(spin.transform.eulerAngles.z, 45 * t - 0.01f, 45 * t + 0.01f);
        Assert.Equal(t * 0.5f, texture.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(100f, away.transform.position.y);
        // The cloud sits at y 100 with x equal to t, and the wool's animator has played
        // RainbowRoomWoolMove.
        Assert.Equal(t, away.transform.position.x, 3);
        Assert.Equal("RainbowRoomWoolMove", ((Animator)Get(wool, "YarnBallStart")).playedState);

        // The last enter or exit decides, a second after it.
        Touch(Kitty, culling.gameObject);
        Host.TriggerExit(Kitty, culling.gameObject);
        Host.Run(1f);
        // Enter then exit: the room is hidden a second after the exit.
        Assert.False(culling.Room.activeSelf);
        Touch(Kitty, culling.gameObject);
        Host.Run(1f);
        Assert.True(culling.Room.activeSelf);
        Host.TriggerExit(Kitty, culling.gameObject);
        // Exit and enter with no time between leave the room shown, because the later enter wins.
        Touch(Kitty, culling.gameObject);
        Host.Run(1f);
        Assert.True(culling.Room.activeSelf);
        Host.TriggerExit(Kitty, culling.gameObject);
        Host.Run(1f);
        // A final exit hides the room again a second later.
        Assert.False(culling.Room.activeSelf);
    }
}
