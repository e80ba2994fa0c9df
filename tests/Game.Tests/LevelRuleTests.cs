/*
 * Checks the level rules through the booted game. A win's crowns follow the total line length
 * compared against the level's crown table. Passing a level records the best crowns, the star
 * total, the highest level and unlocks in PlayerPrefs, and it logs first-pass events once. The
 * crown string parses into that table, and the free first hint is spent per level and kept over a
 * restart.
 */
using System.Linq;
using LocalModels.Bean;
using UnityEngine;
using Xunit;

public class LevelRuleTests : GameTest
{
    /// <summary>
    /// Level 1 crowns "1,80;2,40;3,25": a total line shorter than 25 earns 3 (the win test), shorter than 40 earns 2,
    /// anything else 1; a line exactly at a threshold does not earn it.
    /// </summary>
    [Theory]
    [InlineData(3.5f, false, 2)]
    [InlineData(3.5f, true, 1)]
    public void CrownsOfAWinComeFromTheTotalLineLength(float strokeLength, bool lengthAtTwoCrownThreshold, int crowns)
    {
        PlayFirstLevel();
        // A vertical stroke from (-2.5, 3) down by strokeLength world units; both cases draw the
        // same 3.5, so only the edited threshold tells them apart.
        Draw(-2.5f, 3f, -2.5f, 3f - strokeLength);
        float length = DrawLineManager.Instance.GetAllLineLength();
        LevelDataItem level = GameControl.Instance.curMap.LevelData;
        // A total of at least 25 rules out 3 crowns; in the 2-crown case, the ceiling of 40 makes
        // the length alone earn exactly 2.
        Assert.InRange(length, 25f, crowns == 2 ? 40f : 80f);
        if (lengthAtTwoCrownThreshold)
        {
            // Moves the 2-crown threshold onto the measured length itself; the win needs a
            // strictly shorter line, so a test such as 30 < 30 fails and the same stroke drops to
            // 1 crown.
            level.dicCrown[2] = length;
        }

        // Runs fixed frames, up to 600 of them (ten seconds at 1/60 s each), until the score
        // screen opens.
        for (int i = 0; i < 600 && !IsOpen<ScoreView>(); i++)
        {
            Engine.Step();
        }
        Run("wait 1");
        // Counts crown images but not their backgrounds; without the includeInactive flag, hidden
        // crowns are left out.
        Assert.Equal(crowns, View<ScoreView>().GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("picCrown") && !t.name.StartsWith("picCrownBg")));
        Assert.Equal(crowns, PlayerPrefs.GetInt("LevelCrownCount_1_", 0));
    }

    [Fact]
    public void PassingALevelKeepsTheBestCrownsUnlocksTheNextAndRaisesTheHighestLevel()
    {
        Boot();
        Levels.OnLevelPassed(1, 2);
        Assert.Equal(2, Levels.GetDataByID(1).CrownCount);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCrownCount_1_", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevelStarNum", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("MaxUnLockLevel_", 0));
        Assert.True(Levels.GetDataByID(2).IsUnLock);
        Assert.False(Levels.GetDataByID(3).IsUnLock);
        Assert.Single(Engine.Log, l => l.Contains("LogByFlurry Level_SucceedNum"));
        Assert.Single(Engine.Log, l => l.Contains("LogByFlurry Level_1_SucceedNum"));

        // A worse result keeps the best crowns and the star total; the first-pass events stay
        // single, while Level_SucceedCount is logged again on each pass.
        Levels.OnLevelPassed(1, 1);
        Assert.Equal(2, Levels.GetDataByID(1).CrownCount);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevelStarNum", 0));
        Assert.Single(Engine.Log, l => l.Contains("LogByFlurry Level_SucceedNum"));
        Assert.Single(Engine.Log, l => l.Contains("LogByFlurry Level_1_SucceedNum"));
        Assert.Equal(2, Engine.Log.Count(l => l.Contains("LogByFlurry Level_SucceedCount")));

        Levels.OnLevelPassed(1, 3);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelCrownCount_1_", 0));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevelStarNum", 0));

        // Passing level 3 before level 2 still raises the highest level to 3 and unlocks level 4;
        // the star total grows to 3 + 1 + 2 = 6.
        Levels.OnLevelPassed(3, 1);
        Levels.OnLevelPassed(2, 2);
        Assert.Equal(3, PlayerPrefs.GetInt("MaxUnLockLevel_", 0));
        Assert.True(Levels.GetDataByID(3).IsUnLock);
        Assert.True(Levels.GetDataByID(4).IsUnLock);
        Assert.Equal(6, PlayerPrefs.GetInt("UnlockLevelStarNum", 0));
        Levels.OnLevelPassed(4, 3);
        Assert.Equal(4, PlayerPrefs.GetInt("MaxUnLockLevel_", 0));
    }

    [Fact]
    public void CrownTableParsesIdValuePairsSkippingEmptySegmentsAndKeepingTheLastRepeat()
    {
        // The empty pieces from ';;' and the trailing ';' are skipped, and id 2 appears twice, so
        // its later 45 replaces 40, leaving 3 entries.
        LevelDataItem item = new LevelDataItem(new Level_Item { ID = 9, Level = 9, Crown = "1,80.5;;2,40;3,25;2,45;" });
        Assert.Equal(3, item.dicCrown.Count);
        Assert.Equal(80.5f, item.dicCrown[1]);
        Assert.Equal(45f, item.dicCrown[2]);
        Assert.Equal(25f, item.dicCrown[3]);
    }

    [Fact]
    public void FirstHintIsFreeOncePerLevelAndStaysUsedAfterRestart()
    {
        Boot();
        Assert.True(Levels.GetDataByID(1).IsPromptFirst());
        Levels.GetDataByID(1).PromptLvl();
        Assert.False(Levels.GetDataByID(1).IsPromptFirst());
        Assert.True(Levels.GetDataByID(2).IsPromptFirst());

        // Quit keeps PlayerPrefs, so the used hint survives the reboot.
        Quit();
        Boot();
        Assert.False(Levels.GetDataByID(1).IsPromptFirst());
        Assert.True(Levels.GetDataByID(2).IsPromptFirst());
    }
}
