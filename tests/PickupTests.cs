/*
 * Checks that each collectible pickup raises its count once, saves a PlayerPrefs flag, sets its UI
 * animator's FadeIn and clears it after a set time, and is hidden or disabled when its scene is
 * built again. Pickup<T> builds a scene holding Kitty, two text labels and one wired pickup, then
 * runs a frame. Check<T> runs one touch-twice-then-reload pattern for any pickup type, reading its
 * fields by name, and calls Host.Reset before each type.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Collectible pickups.
public class PickupTests : GameTest
{
    /// <summary>
    /// Builds the named scene with Kitty, the Bone and Sparkly labels and one pickup of type T,
    /// runs one frame, and returns the pickup's GameObject, which the build callback stores in a
    /// captured local.
    /// </summary>
    static GameObject Pickup<T>(string scene) where T : MonoBehaviour
    {
        GameObject pickup = null;
        Scene(scene, () =>
        {
            Core(); Player(); Label("Bone Text"); Label("Sparkly Text");
            T p = Wired<T>("Pickup");
            // GetField returns null for a type with no public field named value, so the
            // null-conditional turns the assignment into a no-op rather than a
            // NullReferenceException.
            p.GetType().GetField("value")?.SetValue(p, 1);
            pickup = p.gameObject;
        });
        Host.Frame();
        return pickup;
    }

    [Fact]
    public void ABoneCountsOnceFadesItsUIPlaysItsSoundAndIsGoneNextLoad()
    {
        bonepickup bone = Pickup<bonepickup>("Scary World").GetComponent<bonepickup>();
        // The second touch is there to prove a pickup counts only once: the count must still be 1
        // afterwards.
        Touch(Kitty, bone.gameObject);
        Touch(Kitty, bone.gameObject);
        Assert.Equal(1, GM.currentBone);
        Assert.Equal("1", GameObject.Find("Bone Text").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("W4_Bone_Pickup"));
        Assert.False(bone.rend.enabled);
        Assert.True(bone.boneUI.GetBool("FadeIn"));
        Assert.Same(bone.sfx, SoundHandler.clip);
        Assert.True(SoundHandler.isPlaying);
        // Five seconds on, FadeIn must be cleared again.
        Host.Run(5f);
        Assert.False(bone.boneUI.GetBool("FadeIn"));

        // With W4_Bone_Pickup saved as 1, a freshly built bone must start inactive.
        GameObject again = Pickup<bonepickup>("Scary World");
        Assert.False(again.activeSelf);
    }

    [Fact]
    public void EveryOtherPickupCountsOnceSavesFadesAndStartsHiddenNextLoad()
    {
        // Arguments are the PlayerPrefs key prefix, the GM field to read, the name of T's field
        // holding the fade animator, and the seconds until FadeIn clears; for secret1pickup FadeIn
        // must still be set at 5.9 s and cleared by 6.1 s.
        Check<chillipickup>("W5_Chilli_", "currentChilli", "chilliUI", 5);
        Check<algaepickup>("W5_Algae_", "currentAlgae", "algaeUI", 5);
        Check<keypickup>("W5_Key_", "currentKey", "keyUI", 5);
        Check<sparklypickupW1>("W1_Sparkly_", "W1Sparkly", "sparklyUI", 5);
        Check<Hsparklypickup>("H_Sparkly_", "HSparkly", "sparklyUI", 5);
        Check<secret1pickup>("W1_Secret1_", "currentSecret1", "UIAnim", 6);
        Check<secret2pickup>("W2_Secret2_", "currentSecret2", "UIAnim", 5);
        Check<laserpickup>("W4_Secret4_", "currentSecret4", "UIAnim", 5);
        Check<catnippickup>("W5_Secret5_", "currentSecret5", "UIAnim", 6);
        Check<hubsecret2pickup>("H_Secret2_", "hubs2pickedup", "UIAnim", 10);
        Check<hubsecret3pickup>("H_Secret3_", "hubs3pickedup", "UIAnim", 10);
        Check<hubsecret4pickup>("H_Secret4_", "hubs4pickedup", "UIAnim", 10);
        Check<hubsecret5pickup>("H_Secret5_", "hubs5pickedup", "UIAnim", 10);
        Check<hubsecret6pickup>("H_Secret6_", "hubs6pickedup", "UIAnim", 10);
    }

    static void Check<T>(string key, string count, string ui, float fade) where T : MonoBehaviour
    {
        Host.Reset();
        GameObject pickup = Pickup<T>("Hub");
        Animator fadeUI = (Animator)Get(pickup.GetComponent<T>(), ui);
        Touch(Kitty, pickup);
        Touch(Kitty, pickup);
        Assert.Equal(1, (int)Get(GM, count));
        Assert.Equal(1, PlayerPrefs.GetInt(key + "Pickup"));
        Assert.True(fadeUI.GetBool("FadeIn"), typeof(T).Name);
        Assert.Same(Get(pickup.GetComponent<T>(), "sfx"), SoundHandler.clip);
        // Running fade minus 0.1 s and then 0.2 s more brackets the fade time by 0.1 s on each
        // side: FadeIn must hold just before and be cleared just after.
        Host.Run(fade - 0.1f);
        Assert.True(fadeUI.GetBool("FadeIn"), typeof(T).Name);
        Host.Run(0.2f);
        Assert.False(fadeUI.GetBool("FadeIn"), typeof(T).Name);

        GameObject again = Pickup<T>("Hub");
        // A reloaded pickup passes if its object is inactive or its BoxCollider is disabled;
        // short-circuiting means the collider is looked up only on an active object, and the touch
        // that follows must still leave the count at 1.
        Assert.True(!again.activeSelf || !again.GetComponent<BoxCollider>().enabled, typeof(T).Name);
        Touch(Kitty, again);
        Assert.Equal(1, (int)Get(GM, count));
    }

    [Fact]
    public void SecretOneRemovesMainBallAndTheHubSparklyOpensItsFenceAndShowsAtOnce()
    {
        secret1pickup secret = Pickup<secret1pickup>("Forest World").GetComponent<secret1pickup>();
        // MainBall is switched on first, so the next check shows that the pickup itself removes
        // it.
        secret.MainBall.SetActive(true);
        Touch(Kitty, secret.gameObject);
        // Assert.False on a UnityEngine.Object uses its bool conversion, which is false once the
        // object is destroyed, so MainBall must be destroyed, not just hidden.
        Assert.False(secret.MainBall);

        Hsparklypickup sparkly = Pickup<Hsparklypickup>("Hub").GetComponent<Hsparklypickup>();
        // Two sparklies added beforehand plus this pickup make the label read 3.
        GM.HAddSparkly(2);
        Touch(Kitty, sparkly.gameObject);
        Assert.Equal("3", GameObject.Find("Sparkly Text").GetComponent<Text>().text);
        Assert.True(sparkly.fence.GetBool("IsOpen"));
        // A freshly built hub sparkly must find its fence already open.
        sparkly = Pickup<Hsparklypickup>("Hub").GetComponent<Hsparklypickup>();
        Assert.True(sparkly.fence.GetBool("IsOpen"));
    }
}
