// The start. It does the engine's part: builds the scenes, runs frames of 1/60 s paced to the wall
// clock, takes typed commands one a line and prints the screen as text after each.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string USAGE = "commands: tap NAME, tap X Y, back, wait S";

    public static float frameLength = 1f / 60f;
    public static bool paced = true;

    static void Main()
    {
        Start();
        Console.Write(Show());
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (FormatException)
            {
                Console.WriteLine(USAGE);
            }
            Console.Write(Show());
        }
    }

    /// <summary>What the engine does when the program starts: reads the saved values back and shows
    /// the main scene.</summary>
    public static void Start()
    {
        PlayerPrefs.Load();
        Scenes.Register();
        SceneManager.LoadScene("Scene/Scene_main");
        Frames(2);
    }

    /// <summary>tap NAME touches the screen over the object; tap X Y touches a screen pixel; back
    /// presses the back key; wait S lets S seconds of play pass.</summary>
    public static void Execute(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "tap")
        {
            GameObject target = GameObject.Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("no object " + words[1]);
                return;
            }
            Input.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
            Frames(4);
        }
        else if (words.Length == 3 && words[0] == "tap")
        {
            Input.Tap(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f));
            Frames(4);
        }
        else if (words.Length == 1 && words[0] == "back")
        {
            Input.PressKey(KeyCode.Escape);
            Frames(3);
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameLength));
        }
        else
        {
            Console.WriteLine(USAGE);
        }
    }

    static void Frames(int count)
    {
        Stopwatch clock = Stopwatch.StartNew();
        for (int i = 1; i <= count && Application.isPlaying; i++)
        {
            Engine.Frame(frameLength);
            if (paced)
            {
                int ahead = (int)(i * frameLength * 1000f - clock.ElapsedMilliseconds);
                if (ahead > 0)
                {
                    Thread.Sleep(ahead);
                }
            }
        }
    }

    /// <summary>The scene's name, then each object with its position and what it shows, objects of
    /// one name on one line with a count.</summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder("[" + SceneManager.activeSceneName + "]\n");
        foreach (IGrouping<string, GameObject> group in SceneManager.objects.GroupBy(o => o.name))
        {
            GameObject obj = group.First();
            Transform transform = obj.transform;
            Renderer renderer = obj.GetComponent<Renderer>();
            Text label = obj.GetComponent<Text>();
            text.Append(obj.name);
            if (group.Count() > 1)
            {
                text.Append(" x" + group.Count());
            }
            text.Append(string.Format(CultureInfo.InvariantCulture, " at ({0:0.00}, {1:0.00})", transform.position.x, transform.position.y));
            if (renderer != null && !renderer.enabled)
            {
                text.Append(" hidden");
            }
            else if (renderer != null)
            {
                text.Append(string.Format(CultureInfo.InvariantCulture, " size {0:0.00}x{1:0.00} offset ({2:0.####}, {3:0.####})",
                    transform.localScale.x, transform.localScale.y, renderer.material.mainTextureOffset.x + 0f, renderer.material.mainTextureOffset.y + 0f));
            }
            if (label != null)
            {
                text.Append(" \"" + label.text + "\"");
            }
            text.Append('\n');
        }
        return text.ToString();
    }
}
