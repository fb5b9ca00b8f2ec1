/*
 * Drives NPC conversations with simulated key presses and trigger enter and exit events. It then
 * checks which dialog boxes are active, which clips were played as one-shots, and which flags,
 * PlayerPrefs keys or animator bools were set. Npc builds a scene holding the core objects, the
 * player and one wired NPC. Boxes finds that NPC's numbered dialog boxes by reflection. Say,
 * Presses, Talk and Gated build scripted exchanges from these. Talk and Gated call Host.Reset
 * before each NPC, while SqueaksUnlockRunningAndTheBellyFlopAndTheCamelGives builds three NPCs one
 * after another without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

// Conversations, and conversations that give or unlock.
public class TalkTests : GameTest
{
    /// <summary>
    /// Builds the named scene with the core objects, the player and a T on an object named NPC. It
    /// gives the NPC a new AudioSource so one-shot plays can be counted and applies the optional
    /// wire setup. It then runs one frame before returning the NPC.
    /// </summary>
    static T Npc<T>(string scene = "Hub", Action<T> wire = null) where T : MonoBehaviour
    {
        // Assigned inside the scene callback, so it holds the NPC only once Scene has run that
        // callback.
        T npc = null;
        Scene(scene, () =>
        {
            Core(); Player();
            npc = Wired<T>("NPC");
            // Some look their AudioSource up on their own object each frame.
            Set(npc, "audioSource", npc.gameObject.AddComponent<AudioSource>());
            wire?.Invoke(npc);
        });
        Host.Frame();
        return npc;
    }

    /// <summary>
    /// Matches public GameObject fields that start with dialogBox and end in a digit, sorted by the
    /// number made of all their digits rather than by name. dialogBox12 therefore sorts after
    /// dialogBox3, since 12 &gt; 3. Names such as dialogBoxDone1 also pass this test.
    /// </summary>
    static List<GameObject> Boxes(object npc) => npc.GetType().GetFields()
        .Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith("dialogBox") && char.IsDigit(f.Name[^1]))
        .OrderBy(f => int.Parse(new string(f.Name.Where(char.IsDigit).ToArray())))
        .Select(f => (GameObject)f.GetValue(npc)).ToList();

    /// <summary>
    /// One press, one frame, then wait of run time. The default of 1.1 lets the next press count,
    /// whereas the penguin test shows a press 0.5 into a step being ignored.
    /// </summary>
    static void Say(KeyCode key, float wait = 1.1f)
    {
        Host.Press(key);
        Host.Frame();
        Host.Run(wait);
    }

    // In range, each press shows the next box with its clip; leaving hides the boxes and keeps
    // the step; the prompt shows in range before the talk and hides on leaving.
    static void Talk<T>(KeyCode key = KeyCode.Y, float wait = 1.1f) where T : MonoBehaviour
    {
        // Reset first, since EveryConversationShowsItsBoxesInTurn calls Talk many times within one
        // test.
        Host.Reset();
        T npc = Npc<T>();
        string name = typeof(T).Name;
        List<GameObject> boxes = Boxes(npc);
        AudioSource audio = npc.GetComponent<AudioSource>();
        // Read by name through Get, because T is only known to be a MonoBehaviour.
        GameObject prompt = (GameObject)Get(npc, "buttonPrompt");
        // A press made before entering range must leave the first box closed.
        Say(key);
        Assert.False(boxes[0].activeSelf, name);
        Host.TriggerEnter(Kitty, npc.gameObject);
        Host.Frame();
        Assert.True(prompt.activeSelf, name);
        for (int step = 0; step < boxes.Count; step++)
        {
            // Clip count taken before the press, so each step must add exactly one one-shot.
            int clips = audio.playedOneShots.Count;
            Say(key, wait);
            Assert.True(boxes[step].activeSelf, name + " box " + (step + 1));
            Assert.True(boxes.Where((b, i) => i != step).All(b => !b.activeSelf), name + " box " + (step + 1));
            Assert.Equal(clips + 1, audio.playedOneShots.Count);
            // After box 1 only: leaving range hides both the prompt and the box, a press made out
            // of range opens nothing, and re-entering lets the loop go on at step 1, so the step
            // survives leaving. With a single box, 1 % 1 = 0, so the out-of-range check looks at
            // box 0.
            if (step == 0)
            {
                Host.TriggerExit(Kitty, npc.gameObject);
                Host.Frame();
                Assert.False(prompt.activeSelf || boxes[0].activeSelf, name);
                Say(key);
                Assert.False(boxes[1 % boxes.Count].activeSelf, name);
                Host.TriggerEnter(Kitty, npc.gameObject);
            }
        }
        // One press past the last box closes every box.
        Say(key, wait);
        Assert.True(boxes.All(b => !b.activeSelf), name + " closes");
    }

    [Fact]
    public void APenguinTalksOneStepAPressAndIgnoresPressesDuringAStep()
    {
        // The first press shows box 1 and plays leilaTalk1 in the same frame. A KeypadEnter press
        // 0.5 into that step changes nothing. A press after the last box plays no third clip, so
        // the talk does not start over.
        penguin npc = Npc<penguin>();
        Host.TriggerEnter(Kitty, npc.gameObject);
        Host.Press(KeyCode.Y);
        Host.Frame();
        Assert.True(npc.dialogBox1.activeSelf && npc.buttonPrompt.activeSelf);
        Assert.Equal(new[] { npc.leilaTalk1 }, npc.audioSource.playedOneShots);
        Host.Run(0.5f);
        Say(KeyCode.KeypadEnter, 0.6f);
        Assert.True(npc.dialogBox1.activeSelf && !npc.dialogBox2.activeSelf);
        Say(KeyCode.Y);
        Assert.True(npc.dialogBox2.activeSelf && !npc.dialogBox1.activeSelf);
        Assert.Equal(new[] { npc.leilaTalk1, npc.NPCTalk1 }, npc.audioSource.playedOneShots);
        Say(KeyCode.Y);
        Assert.False(npc.dialogBox2.activeSelf || npc.buttonPrompt.activeSelf);
        Say(KeyCode.Y);
        Assert.Equal(2, npc.audioSource.playedOneShots.Count);
    }

    [Fact]
    public void APressDuringASeagullStepIsIgnoredAndTheLlamaSaysEachLine()
    {
        // Of the four presses, the second lands 0.5 into step 1 and is ignored. Three count,
        // leaving box 3 open with three clips played.
        Seagull gull = Npc<Seagull>();
        Host.TriggerEnter(Kitty, gull.gameObject);
        Say(KeyCode.Y, 0.5f);
        Say(KeyCode.Y, 0.6f);
        Say(KeyCode.Y);
        Say(KeyCode.Y);
        Assert.True(gull.dialogBox3.activeSelf && !gull.dialogBox4.activeSelf);
        Assert.Equal(new[] { gull.leilaTalk1, gull.seagullTalk1, gull.leilaTalk2 }, gull.audioSource.playedOneShots);

        Host.Reset();
        llama llama = Npc<llama>();
        Host.TriggerEnter(Kitty, llama.gameObject);
        // Presses waits 3.1 after each press, so all three count.
        Presses(3);
        Assert.Equal(new[] { llama.leilaTalk1, llama.NPCTalk1, llama.leilaTalk2 }, llama.audioSource.playedOneShots);
    }

    [Fact]
    public void EveryConversationShowsItsBoxesInTurn()
    {
        Talk<penguin>(); Talk<Penguin>(); Talk<PenguinSmall>(); Talk<blobMan>(); Talk<beardedVulture>();
        Talk<clive>(); Talk<Clive>(); Talk<camel>(); Talk<llama>(); Talk<seagull>(); Talk<Seagull>();
        Talk<seal>(); Talk<Seal>(); Talk<treeShrew>(); Talk<Tortoise>(); Talk<Goose>(); Talk<Caterpillar>();
        // Squeaks is the only NPC here driven with KeypadEnter; the others use the default Y.
        Talk<eskimo>(); Talk<EskimoGuy>(); Talk<Squeaks>(KeyCode.KeypadEnter); Talk<SqueaksForest>();
        Talk<squeaksAnnabelle>(); Talk<squeaksFreezyWhiskersPeak>(); Talk<squeaksKittyboroughVillage>();
        Talk<squeaksScaryWorld>();
    }

    static void Presses(int count, KeyCode key = KeyCode.Y)
    {
        // 3.1 of run time after each press, long enough for the timed steps these tests reach.
        for (int n = 0; n < count; n++) Say(key, 3.1f);
    }

    [Fact]
    public void SqueaksUnlockRunningAndTheBellyFlopAndTheCamelGives()
    {
        SqueaksBeach beach = Npc<SqueaksBeach>("Beach World");
        Host.TriggerEnter(Kitty, beach.gameObject);
        // Running unlocks on the third press and the belly flop on the fourth; each is checked in
        // GM and in PlayerPrefs.
        Presses(2);
        Assert.Equal(0, GM.AbletoRun);
        Presses(1);
        Assert.Equal((1, 1), (GM.AbletoRun, PlayerPrefs.GetInt("AbletoRun")));

        SqueaksIWP iwp = Npc<SqueaksIWP>();
        Host.TriggerEnter(Kitty, iwp.gameObject);
        Presses(3);
        Assert.Equal(0, GM.AbletoBellyFlop);
        Presses(1);
        Assert.Equal((1, 1), (GM.AbletoBellyFlop, PlayerPrefs.GetInt("AbletoBellyFlop")));
        Presses(2);
        Assert.True(iwp.dialogBox6.activeSelf);
        // A short 0.5 wait lets CameraTwo and box 7 be seen before CameraOne returns after 3.
        Say(KeyCode.Y, 0.5f);
        Assert.True(iwp.CameraTwo.activeSelf && iwp.dialogBox7.activeSelf);
        Host.Run(3f);
        Assert.True(iwp.CameraOne.activeSelf && !iwp.CameraTwo.activeSelf);
        Presses(1);
        Assert.False(iwp.dialogBox7.activeSelf);

        tentCamel camel = Npc<tentCamel>("Beach World");
        Host.TriggerEnter(Kitty, camel.gameObject);
        Presses(3);
        // The camel's give bool stays off for three presses and is set on the fourth, with box 4
        // showing.
        Assert.False(camel.SparklyUIAnimation.GetBool("CamelGive"));
        Presses(1);
        Assert.True(camel.SparklyUIAnimation.GetBool("CamelGive") && camel.dialogBox4.activeSelf);
    }

    // The first talk runs out, the second waits for the count, then gives.
    [Fact]
    public void SecondTalksOpenOnlyAtTheirCount()
    {
        // In each case the first addition is too few and one more opens the done box: Ginger with
        // 2 then 3 cats, Octopus with 4 then 5 cream, Flamingo with 5 then 6 algae, EskimoGirl
        // with 3 then 4 coins, TreeShrew with 6 then 7 chilli.
        Ginger ginger = Gated<Ginger>(8, g => g.dialogBoxDone1, () => GM.AddCat(2), () => GM.AddCat(1));
        Presses(1);
        Assert.True(ginger.GingerGive.GetBool("GingerGive"));

        Octopus octopus = Gated<Octopus>(8, o => o.dialogBoxDone1, () => GM.AddCream(4), () => GM.AddCream(1));
        Presses(2);
        Assert.True(octopus.dialogBoxDone3.activeSelf);

        Flamingo flamingo = Gated<Flamingo>(8, f => f.dialogBoxDone1, () => GM.AddAlgae(5), () => GM.AddAlgae(1));
        Presses(1);
        Assert.True(flamingo.FlamingoGive.GetBool("FlamingoGive") && flamingo.dialogBoxDone2.activeSelf);
        // Leaving range hides the done box as well.
        Host.TriggerExit(Kitty, flamingo.gameObject);
        Host.Frame();
        Assert.False(flamingo.dialogBoxDone2.activeSelf);

        EskimoGirl girl = Gated<EskimoGirl>(7, e => e.dialogBoxDone1, () => GM.AddCoin(3), () => GM.AddCoin(1), KeyCode.JoystickButton0);
        // The cabinet is shown so that its hiding, and the Shatter clip as the last one-shot, can
        // be seen after two more presses.
        girl.GlassCabinet.SetActive(true);
        Presses(2);
        Assert.False(girl.GlassCabinet.activeSelf);
        Assert.Equal(girl.Shatter, girl.audioSource.playedOneShots[^1]);
        Presses(2);
        Assert.False(girl.dialogBoxDoneCollected1.activeSelf);
        // Until the wool object is destroyed, presses keep the collected box hidden; the next
        // press after destroying it shows the box.
        UnityEngine.Object.Destroy(girl.WooltoCollect);
        Presses(1);
        Assert.True(girl.dialogBoxDoneCollected1.activeSelf);

        TreeShrew shrew = Gated<TreeShrew>(9, t => t.dialogBoxDone1, () => GM.AddChilli(6), () => GM.AddChilli(1), KeyCode.KeypadEnter);
        // One Enter after the done box leaves currentKey at 0; two quick presses raise it to 1.
        // The check that follows accepts either the key fade or box 3. Six more presses still
        // leave the key at 1 and set the give bool.
        Presses(1, KeyCode.KeypadEnter);
        Assert.Equal(0, GM.currentKey);
        Say(KeyCode.KeypadEnter, 0.5f);
        Say(KeyCode.KeypadEnter, 0.5f);
        Assert.Equal(1, GM.currentKey);
        Assert.True(shrew.KeyUIAnimation.GetBool("FadeIn") || shrew.dialogBoxDone3.activeSelf);
        Presses(6, KeyCode.KeypadEnter);
        Assert.Equal(1, GM.currentKey);
        Assert.True(shrew.TreeShrewGive.GetBool("TreeShrewGive"));
    }

    /// <summary>
    /// Builds T in Fire World and puts Kitty in range. tooFew sets a count that is too low, then
    /// firstTalk presses must leave doneBox hidden. enough raises the count, and one more press
    /// must show doneBox. The NPC is returned still in range.
    /// </summary>
    static T Gated<T>(int firstTalk, Func<T, GameObject> doneBox, Action tooFew, Action enough, KeyCode key = KeyCode.Y) where T : MonoBehaviour
    {
        Host.Reset();
        T npc = Npc<T>("Fire World");
        Host.TriggerEnter(Kitty, npc.gameObject);
        tooFew();
        Presses(firstTalk, key);
        Assert.False(doneBox(npc).activeSelf, typeof(T).Name);
        enough();
        Presses(1, key);
        Assert.True(doneBox(npc).activeSelf, typeof(T).Name);
        return npc;
    }
}
