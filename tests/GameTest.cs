using System.Linq;
using Scripts.strikerConfig;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state and PlayerPrefs, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh program would: no stored settings, time running, and levels built by
/// the start's own code.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        strikerLR.searchC = false;
        HandAnimate.l_shot = HandAnimate.r_shot = false;
        Engine.LevelBuilder = Levels.Build;
    }

    /// <summary>Builds the level and runs its first frame.</summary>
    protected static void Load(int level)
    {
        Engine.LoadLevel(level);
        Host.Do("wait 0.02");
    }

    protected static GameObject Obj(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeSelf;
    }

    protected static string TextOf(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", was " + actual);
    }
}
