using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// CsManager's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, as the host does, with no saved values, and drives
/// frames of 0.02 s with the host's own commands.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        File.Delete("PlayerPrefs.txt");
        Program.paced = false;
        Program.frameLength = 0.02f;
        Restart();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Ends the program and starts it again.</summary>
    protected void Restart()
    {
        CsManager.isDataLoad = false;
        CsManager.status = CsManager.STATUS_START;
        CsManager.stageNo = 0;
        CsManager.isUnityAdsFinished = false;
        CsManager.unityAdsCount = 0;
        CsManager.isAdLannenix = false;
        CsManager.adMobRatio = 90;
        Application.isPlaying = true;
        Program.Start();
    }

    protected static void Run(string command)
    {
        Program.Execute(command);
    }

    /// <summary>Runs frames until the condition holds and returns the seconds that took.</summary>
    protected static float WaitFor(Func<bool> condition, float seconds = 5f)
    {
        float elapsed = 0f;
        while (!condition())
        {
            Assert.True(elapsed < seconds, "the condition did not come true in " + seconds + " s");
            Run("wait 0.02");
            elapsed += 0.02f;
        }
        return elapsed;
    }

    protected static void StartStage(int stage)
    {
        Run(string.Format("tap Button_Stage_{0:D2}", stage));
        Run("tap Button_Start");
    }

    /// <summary>Takes the balls and the pellet that are not named out of the game.</summary>
    protected static void Keep(params string[] names)
    {
        foreach (string name in new[] { "Ball1", "Ball2", "Ball3", "Bullet" }.Except(names))
        {
            UnityEngine.Object.Destroy(GameObject.Find(name));
        }
        Run("wait 0.02");
    }

    protected static void Place(string name, float x, float y)
    {
        GameObject obj = GameObject.Find(name);
        obj.transform.position = new Vector3(x, y, 0f);
        obj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
    }

    protected static Vector2 Offset(string name)
    {
        return GameObject.Find(name).GetComponent<Renderer>().material.mainTextureOffset;
    }

    protected static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static int Count(string name)
    {
        return SceneManager.objects.Count(o => o.name == name);
    }

    protected static GameObject Balloon()
    {
        return SceneManager.objects.Find(o => o.tag == "BALLOON");
    }

    protected static void Save(string prefs)
    {
        File.WriteAllText("PlayerPrefs.txt", prefs);
    }
}
