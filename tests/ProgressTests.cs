using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Job 1: gamemanager, the progress store.
public class ProgressTests : GameTest
{
    [Fact]
    public void CountsAreSavedShownAndReadBackByANewInstance()
    {
        Scene("Forest World", () => { Core(); Label("Fish Text"); Label("Bone Text"); });
        Host.Frame();
        GM.W1AddFish(3);
        GM.AddBone(2);
        Assert.Equal("3", GameObject.Find("Fish Text").GetComponent<Text>().text);
        Assert.Equal("2", GameObject.Find("Bone Text").GetComponent<Text>().text);
        Assert.Equal(3, PlayerPrefs.GetInt("W1Fish"));

        UnityEngine.Object.Destroy(GM.gameObject);
        Scene("Forest World", () => { Core(); Label("Fish Text"); });
        Assert.Equal(3, GM.W1Fish);
        Assert.Equal(2, GM.currentBone);
        Assert.Equal("3", GameObject.Find("Fish Text").GetComponent<Text>().text);
    }
}
