/*
 * Covers switch, fuse and pad puzzles: the four tent switches and their gate, the placebo, push
 * and numbered switches, the three fuse sockets that raise the stairs, the yellow fuse and the
 * fuse blocker, and a teleport pad and enemy switch whose states survive a rebuild through
 * LevelStateManager. Scene builders hand back the components under test; touches come from Kitty
 * or from objects made by Thing, such as crates, fuses and a snail, and Host.Run advances time for
 * cutscene cameras and animations.
 */
using StandIn;
using UnityEngine;
using Xunit;

// Tent switches, fuses, teleport pads and the enemy switch.
public class PuzzleTests : GameTest
{
    /// <summary>
    /// Builds Beach World with the four coloured tent switches and the gate, runs one frame, and
    /// returns the gate so tests can read its flags and animator.
    /// </summary>
    static allSwitchesPressed Tent()
    {
        allSwitchesPressed gate = null;
        Scene("Beach World", () =>
        {
            Core(); Player();
            Wired<pinkSwitch>("Tent Switch Pink Top");
            Wired<greenSwitch>("Tent Switch Green Top");
            Wired<greySwitch>("Tent Switch Grey Top");
            Wired<orangeSwitch>("Tent Switch Orange Top");
            gate = Wired<allSwitchesPressed>("Tent Gate");
        });
        Host.Frame();
        return gate;
    }

    [Fact]
    public void PressingAllFourTentSwitchesOpensTheGate()
    {
        allSwitchesPressed gate = Tent();
        GameObject crate = Thing("Crate", "Crate");
        Touch(crate, GameObject.Find("Tent Switch Pink Top"));
        Touch(crate, GameObject.Find("Tent Switch Green Top"));
        Touch(Kitty, GameObject.Find("Tent Switch Grey Top"));
        // A crate presses pink and green and Kitty presses grey; with three of four down the gate
        // must stay shut.
        Assert.False(gate.Open.GetBool("IsOpen"));
        Touch(Kitty, GameObject.Find("Tent Switch Orange Top"));
        // The fourth switch opens the gate and shows cameraTwo, which must be off again within 4
        // s.
        Assert.True(gate.Open.GetBool("IsOpen") && gate.cameraTwo.activeSelf);
        Host.Run(4f);
        Assert.False(gate.cameraTwo.activeSelf);
    }

    [Fact]
    public void TentSwitchesLatchClickAndTheOthersRecordTheirPress()
    {
        allSwitchesPressed gate = Tent();
        pinkSwitch pink = GameObject.Find("Tent Switch Pink Top").GetComponent<pinkSwitch>();
        GameObject crate = Thing("Crate", "Crate");
        Touch(crate, pink.gameObject);
        Host.TriggerExit(crate, pink.gameObject);
        Touch(Kitty, pink.gameObject);
        Host.TriggerExit(Kitty, pink.gameObject);
        // The pink switch is pressed and released once by the crate and once by Kitty: both
        // pressed flags are false again and four one-shots have played, yet the gate still holds
        // pinkSwitchPressed.
        Assert.False(pink.pressed || pink.pressedplayer);
        Assert.Equal(4, pink.audioSource.playedOneShots.Count);
        Assert.True(gate.pinkSwitchPressed);
        foreach (string top in new[] { "Green", "Grey", "Orange" })
        {
            GameObject sw = GameObject.Find("Tent Switch " + top + " Top");
            Touch(Kitty, sw);
            Host.TriggerExit(Kitty, sw);
        }
        Host.Frame();
        // The other three are also pressed and released before the check, so the gate opens on the
        // flags it recorded, not on switches still held down.
        Assert.True(gate.Open.GetBool("IsOpen"));

        placeboSwitch placebo = Wired<placeboSwitch>("Placebo");
        pushCollide push = Wired<pushCollide>("Push");
        firstSwitch first = Make<firstSwitch>("First");
        secondSwitch second = Make<secondSwitch>("Second");
        thirdSwitch third = Make<thirdSwitch>("Third");
        Touch(crate, placebo.gameObject);
        Touch(Kitty, placebo.gameObject);
        // The placebo switch clicks for both the crate and Kitty.
        Assert.Equal(2, placebo.audioSource.playedOneShots.Count);
        Touch(crate, push.gameObject);
        Assert.True(push.push.GetBool("Pushing"));
        Host.TriggerExit(crate, push.gameObject);
        // The push animation runs only while the crate is inside the trigger.
        Assert.False(push.push.GetBool("Pushing"));
        Touch(crate, first.gameObject);
        // A crate on the first switch leaves firstButton at 0; Kitty's touch sets each of the
        // three to 1.
        Assert.Equal(0, first.firstButton);
        foreach (Component c in new Component[] { first, second, third }) Touch(Kitty, c.gameObject);
        Assert.Equal((1, 1, 1), (first.firstButton, second.secondButton, third.thirdButton));
    }

    [Fact]
    public void TheStairsRiseOnlyOnceAllThreeFusesHold()
    {
        FuseAll stairs = null;
        Scene("Scary World", () =>
        {
            Core(); Player();
            stairs = Wired<FuseAll>("Stairs");
            stairs.redF = Wired<FuseRed>("Red Socket");
            stairs.greenF = Wired<FuseGreen>("Green Socket");
            stairs.blueF = Wired<FuseBlue>("Blue Socket");
        });
        Host.Frame();
        Touch(Thing("Fuse", "FuseBlue"), stairs.redF.gameObject);
        Touch(Kitty, stairs.greenF.gameObject);
        Touch(Thing("Fuse", "FuseRed"), stairs.greenF.gameObject);
        Host.Run(2f);
        // A fuse made as FuseBlue in the red socket and one made as FuseRed in the green socket
        // still set RedFuse and GreenFuse to 1, and Kitty's own touch adds nothing; with BlueFuse
        // still 0 the stairs stay down and cameraTwo stays off.
        Assert.Equal((1, 1, 0), (stairs.redF.RedFuse, stairs.greenF.GreenFuse, stairs.blueF.BlueFuse));
        Assert.False(stairs.Stairs.GetBool("Move") || stairs.cameraTwo.activeSelf);
        // The green socket's spark is the last clip played.
        Assert.Same(stairs.greenF.spark, SoundHandler.clip);

        Touch(Thing("Fuse", "FuseGreen"), stairs.blueF.gameObject);
        // The third fuse completes the set and cameraTwo comes on at once.
        Assert.True(stairs.cameraTwo.activeSelf);
        Host.Run(1f);
        // Within 1 s the stairs move and Rumble plays; cameraTwo is off 4 s later and is still off
        // a second after that.
        Assert.True(stairs.Stairs.GetBool("Move"));
        Assert.Same(stairs.Rumble, SoundHandler.clip);
        Host.Run(4f);
        Assert.False(stairs.cameraTwo.activeSelf);
        Host.Run(1f);
        Assert.False(stairs.cameraTwo.activeSelf);
    }

    [Fact]
    public void TheYellowFuseAndTheFuseBlocker()
    {
        FuseYellow yellow = null;
        moveFuseBlocker blocker = null;
        Scene("Scary World", () => { Core(); Player(); yellow = Wired<FuseYellow>("Yellow"); blocker = Wired<moveFuseBlocker>("Blocker"); });
        Host.Frame();
        Touch(Kitty, yellow.gameObject);
        // Kitty's touch starts nothing; only a fuse does.
        Assert.False(yellow.cameraTwo.activeSelf);
        Touch(Thing("Fuse", "Fuse"), yellow.gameObject);
        Assert.True(yellow.cameraTwo.activeSelf);
        Host.Run(2f);
        Assert.True(yellow.Stairs.GetBool("Move"));
        // Spark and then Rumble, in that order, are the only one-shots.
        Assert.Equal(new[] { yellow.Spark, yellow.Rumble }, yellow.audioSource.playedOneShots);
        Host.Run(4f);
        Assert.False(yellow.cameraTwo.activeSelf);

        Touch(Kitty, blocker.gameObject);
        // The blocker moves and plays Rumble only while Kitty is inside; the exit stops both, and
        // one one-shot has played in all.
        Assert.True(blocker.Blockage.GetBool("Moving") && SoundHandler.isPlaying);
        Assert.Same(blocker.Rumble, SoundHandler.clip);
        Host.TriggerExit(Kitty, blocker.gameObject);
        Assert.False(blocker.Blockage.GetBool("Moving") || SoundHandler.isPlaying);
        Assert.Single(blocker.audioSource.playedOneShots);
    }

    [Fact]
    public void TeleportPadsAndTheEnemySwitchActivateAndStaySaved()
    {
        LevelStateManager.LevelState padState = LevelStateManager.LevelState.W5_TeleportFlamingo;
        LevelStateManager.LevelState doorState = LevelStateManager.LevelState.Hub_IceDoorCrab;
        teleportPadActivate pad = null;
        EnemySwitch ice = null;
        // A local function, so the same scene can be built twice; pad and ice are reassigned on
        // each build, and MeshRenderers are added so the pad materials can be compared.
        void Build() => Scene("Fire World", () =>
        {
            Core(); Player();
            pad = Wired<teleportPadActivate>("Pad");
            pad.CurrentPad.AddComponent<MeshRenderer>();
            pad.OtherPad.AddComponent<MeshRenderer>();
            pad.state = padState;
            ice = Wired<EnemySwitch>("Ice Switch");
            ice.state = doorState;
        });
        Build();
        Host.Frame();
        Touch(Kitty, pad.gameObject);
        // Both pads take the Activated material at the touch, before any time passes.
        Assert.Same(pad.Activated, pad.OtherPad.GetComponent<MeshRenderer>().material);
        Assert.Same(pad.Activated, pad.CurrentPad.GetComponent<MeshRenderer>().material);
        Host.Run(0.5f);
        // cameraTwo shows by 0.5 s, and 2 s later the pad is active and its state saved as 1.
        Assert.True(pad.cameraTwo.activeSelf);
        Host.Run(2f);
        Assert.Equal(1, pad.teleportPadActive);
        Assert.Equal(1, LSM.GetState(padState));
        Touch(Kitty, pad.gameObject);
        // A second touch of an active pad plays nothing new: one one-shot in all.
        Assert.Single(pad.audioSource.playedOneShots);

        Touch(Kitty, ice.gameObject);
        // Kitty does not trip the enemy switch; the snail object does, opening the ice door,
        // showing cameraTwo and saving the door state.
        Assert.False(ice.IceDoor.GetBool("Open"));
        GameObject snail = Thing("Snail", "Enemy");
        Touch(snail, ice.gameObject);
        Assert.True(ice.IceDoor.GetBool("Open") && ice.cameraTwo.activeSelf);
        Assert.Equal(1, LSM.GetState(doorState));
        Host.Run(5f);
        Assert.False(ice.cameraTwo.activeSelf);

        Build();
        // Asserted straight after the rebuild with no Host.Frame in between, so the saved states
        // must already show: pad material, teleportPadActive and the open door.
        Assert.Same(pad.Activated, pad.OtherPad.GetComponent<MeshRenderer>().material);
        Assert.Equal(1, pad.teleportPadActive);
        Assert.True(ice.IceDoor.GetBool("Open"));
    }
}
