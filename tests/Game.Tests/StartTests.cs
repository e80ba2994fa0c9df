/*
 * Checks a boot from saved gold: loading reaches 100%, the main object and start screen appear
 * with the saved balance, background music loops, the flower tweens rest at their targets and
 * restart from their start scale when the object is reactivated, the start events are logged and
 * the level point thresholds are 5, 10 and 20.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartLoadsMainAndOpensStartViewWithSavedGold()
    {
        // The gold is saved before Boot so the start screen must read it from storage.
        PlayerPrefs.SetInt("Player_Gold_", 345);
        Boot();
        Run("wait 2");

        Assert.Equal("100%", Engine.SceneRoots().SelectMany(r => r.GetComponentsInChildren<UnityEngine.UI.Text>(true)).First(t => t.name == "lblProcess").text);
        Assert.NotNull(GameObject.Find("Main(Clone)"));
        Assert.True(IsOpen<StartView>());
        Assert.Equal("345", TextOf(View<StartView>(), "lblGoldValue"));
        AudioSource music = PlaySoundManager.Instance.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop && music.clip.name == "BGM");
        Assert.NotEmpty(GameControl.Instance.mainCoffeeAni.GetComponentsInChildren<FlowObject>());
        Transform flower = GameControl.Instance.mainCoffeeAni.transform.Find("flower");
        foreach (TweenScale tween in flower.GetComponentsInChildren<TweenScale>())
        {
            Assert.Equal(tween.to, tween.transform.localScale);
        }
        // Turning the object off and on resets every flower tween to its from scale.
        GameControl.Instance.mainCoffeeAni.gameObject.SetActive(false);
        GameControl.Instance.mainCoffeeAni.gameObject.SetActive(true);
        Assert.All(flower.GetComponentsInChildren<TweenScale>(), t => Assert.Equal(t.from, t.transform.localScale));
        Assert.Contains(Engine.Log, l => l.Contains("Game_Start"));
        Assert.Contains(Engine.Log, l => l.Contains("ObdetecSDK.LogMainPageShow"));
        Assert.Contains(Engine.Log, l => l.Contains("Gamestart"));
        Assert.Equal(new[] { 5, 10, 20 }, GameConfigSelf.GameLevelPoints);
    }
}
