/*
 * Checks the JSON save file that SaveDataWriter writes from a SaveProgress component. Each Scene
 * call resets the engine on the same data path and builds both objects again, so a later call
 * reads the file an earlier call wrote. Loading and saving never lower a stored value, legacy
 * PlayerPrefs keys are merged in, and an unreadable file is logged while the scene's values stay.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

public class SaveProgressTests : GameTest
{
    /// <summary>"Save Progress" and "Save Data Writer" as a scene holds them, woken by the frame step.</summary>
    SaveProgress Scene(int levelUnlock, int companion = 0, int reset = 0)
    {
        SaveProgress progress = null;
        Engine.Reset(dataPath);
        Engine.Build(() =>
        {
            progress = Kit.Obj("Save Progress", null, typeof(SaveProgress)).GetComponent<SaveProgress>();
            progress.levelUnlock = levelUnlock;
            progress.levelUnlockCompanion = companion;
            progress.levelUnlockReset = reset;
            Kit.Obj("Save Data Writer", null, typeof(SaveDataWriter));
        });
        // One frame wakes both components; by its end the file already holds the scene's values.
        Frames(1);
        return progress;
    }

    [Fact]
    public void ProgressIsWrittenLoadedRaisedAndMerged()
    {
        Scene(5, 2);
        Assert.Equal("{\"levelUnlock\":5,\"levelUnlockCompanion\":2,\"levelUnlockReset\":0}", Saved);

        // The scene's 0 does not lower the 5 and 2 read back from the file.
        SaveProgress second = Scene(0);
        Assert.Equal(5, second.levelUnlock);
        Assert.Equal(2, second.levelUnlockCompanion);

        // The legacy keys merge in when they are higher: 12 beats the saved 5, and 3 beats 0.
        PlayerPrefs.SetInt("LevelUnlock", 12);
        PlayerPrefs.SetInt("LevelUnlockReset", 3);
        PlayerPrefs.Save();
        SaveProgress third = Scene(0);
        Assert.Equal(12, third.levelUnlock);
        Assert.Equal(3, third.levelUnlockReset);
        Assert.Contains("\"levelUnlock\":12", Saved);

        // Lowering levelUnlock to 7 leaves the saved 12, while raising the companion value from 2
        // to 9 is written.
        third.levelUnlock = 7;
        third.levelUnlockCompanion = 9;
        SaveDataWriter.SaveProgress();
        Assert.Equal("{\"levelUnlock\":12,\"levelUnlockCompanion\":9,\"levelUnlockReset\":3}", Saved);
        NoErrors();
    }

    [Fact]
    public void UnreadableSaveIsLoggedAndSceneValuesStay()
    {
        File.WriteAllText(SaveFile, "not json");
        SaveProgress progress = Scene(4, 1, 2);
        Assert.Contains("Save data load error", Log);
        Assert.Equal(4, progress.levelUnlock);
        Assert.Equal(1, progress.levelUnlockCompanion);
        Assert.Equal(2, progress.levelUnlockReset);
    }
}
