/*
 * Checks the forest mode's mission briefing, which TaskIn fills from the saved level, and the +1
 * button handler's rules for show, hide and refresh.
 */
using UnityEngine;
using Xunit;

public class ForestTests : GameTest
{
    [Theory]
    [InlineData(1, 60, 1, 1, 0, "0/1")]
    [InlineData(2, 60, 2, 2, 0, "0/1")]
    [InlineData(3, 65, 3, 3, 0, "0/1")]
    [InlineData(4, 70, 6, 4, 0, "2/2")]
    [InlineData(5, 60, 6, 5, 0, "2/2")]
    [InlineData(6, 240, 5, 1, 5, "0/5")]
    [InlineData(7, 240, 10, 2, 5, "0/5")]
    [InlineData(8, 240, 12, 3, 5, "0/5")]
    [InlineData(9, 300, 14, 4, 5, "0/5")]
    [InlineData(10, 330, 17, 5, 5, "0/5")]
    public void MissionBriefingShowsTheSavedForestLevelsTargets(int level, int time, int targetCount, int panels, int firstIcon, string firstCounter)
    {
        ForestTaskScript forest = ForestTaskScript.myScript;
        TextForTargets targets = TextForTargets.myScript;
        // Font size is scaled from the screen width: 1280 / 75 gives 17 in integer division.
        Assert.Equal(1280 / 75, forest.Text_Cow.fontSize);

        PlayerPrefs.SetInt(MyGameprefs.Current2Level, level);
        // Levels 4 to 10 get a stag count of 2, but only levels 4 and 5 show it, as 2/2 on the
        // first counter.
        DinoCollider_F.myScript.Count_Stag = level > 3 ? 2 : 0;
        forest.TaskIn();

        Assert.Equal(level, forest.CurrentLevel);
        Assert.Equal(time, GameTimerHandler.myScript.mf_LevelCompleteTimer);
        Assert.Equal(targetCount, forest.TargetCount);
        Assert.Equal(firstCounter, targets.Target_Texts[0].text);
        for (int i = 0; i < 5; i++)
        {
            // Panels beyond the level's count are hidden, and panel i shows icon firstIcon + i.
            // For level 7, panels 0 and 1 show icons 5 and 6, each counter at its panel's x.
            Assert.Equal(i < panels, targets.Tex_Panels[i].gameObject.activeSelf);
            Assert.Equal(i < panels, targets.Target_Texts[i].gameObject.activeSelf);
            if (i < panels)
            {
                Assert.Same(targets.Icons[firstIcon + i], targets.Tex_Panels[i].texture);
                Assert.Equal(targets.Tex_Panels[i].transform.position.x, targets.Target_Texts[i].transform.position.x);
            }
        }
        Assert.True(forest.PanelTask.gameObject.activeSelf);
    }

    [Fact]
    public void TaskOutHidesTheBriefing()
    {
        ForestTaskScript forest = ForestTaskScript.myScript;
        PlayerPrefs.SetInt(MyGameprefs.Current2Level, 10);
        forest.TaskIn();
        // Level 10's cow target is 5, matching the 0/5 counter in the table.
        Assert.Equal("Kill\n5 X Cow", forest.Text_Cow.text);
        Assert.Equal(0.5f, forest.Tex_Cow.color.a);

        forest.TaskOut();
        Assert.Equal(0f, forest.Tex_Cow.color.a);
        Assert.Equal(1.5f, forest.Text_Cow.transform.position.x);
        Assert.False(forest.Ttl_missions.gameObject.activeSelf);
        Assert.False(forest.PanelTask.gameObject.activeSelf);
        Assert.Equal(0f, forest.BlackPng.color.a);
    }

    [Fact]
    public void PlusButtonIsCreatedOnceAndHiddenOnEveryLoad()
    {
        // The first Show creates the button and the later one only shows it. A resume refreshes it
        // once while it is shown and never while it is hidden.
        Send("GPlusButtonHandler Show", "GPlusButtonHandler Hide", "GPlusButtonHandler OnApplicationPause false", "GPlusButtonHandler Show");
        Send("GPlusButtonHandler OnApplicationPause false", "GPlusButtonHandler OnApplicationPause true");
        Assert.Equal(1, Count("+1 button created and shown for https://market.android.com/details?id=com.example.game ("));
        Assert.Equal(1, Count("+1 button shown"));
        Assert.Equal(1, Count("+1 button refreshed"));

        Send("GPlusButtonHandler OnLevelWasLoaded 2", "GPlusButtonHandler OnApplicationPause false");
        Send("GPlusButtonHandler Show", "GPlusButtonHandler unityhideGplus hide", "GPlusButtonHandler OnApplicationPause false");
        // The button is hidden by Hide, by the level load and by unityhideGplus, and resumes after
        // those add no refresh.
        Assert.Equal(3, Count("+1 button hidden"));
        Assert.Equal(1, Count("+1 button refreshed"));
    }
}
