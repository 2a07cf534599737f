/*
 * Tests the demo time limit with two seconds allowed. Half a second in, the text shows the time
 * left and the hero is unhurt. Once the time runs out, the hero's health drops to zero, the death
 * screen shows, and the timer disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DemoTests : GameTest
{
    // The demo's limit stays in force: when its time is over the hero is slain.
    [Fact]
    public void DemoTimerCountsDownAndSlaysTheHeroWhenTheTimeIsOver()
    {
        Hero hero = DungeonScene.Build();
        YouHaveDied died = ScoreTests.BuildDeathScreen(hero);
        GameObject demo = new GameObject("DemoManager");
        demo.SetActive(false);
        Text text = demo.AddComponent<Text>();
        DemoManager manager = demo.AddComponent<DemoManager>();
        manager.secondsAllowed = 2f;
        manager.heroObject = hero.gameObject;
        demo.SetActive(true);

        Frames(30);
        // Half a second in, 1.5 s remain, shown as 0:01.
        Assert.Equal("DEMO\n<size=16>0:01</size>", text.text);
        Assert.True(hero.health > 0);

        Frames(95);
        Assert.Equal(0, hero.health);
        Assert.False(hero.isAlive);
        Assert.True(died.gameObject.activeSelf);
        Assert.False(manager.enabled);
    }
}
