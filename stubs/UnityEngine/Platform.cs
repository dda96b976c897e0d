// Stand-in for the game engine's device side (UnityEngine): touch and key input, the application,
// saved settings, renderers with no pictures, the music, UI text and the social-platform front.
// Only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static int downFrame = -1;
        static int upFrame = -1;
        static int keyFrame = -1;
        static KeyCode key;

        /// <summary>A touch at a screen point: pressed in the next frame, let go in the one after.</summary>
        public static void Tap(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            downFrame = Time.frameCount + 1;
            upFrame = Time.frameCount + 2;
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode keyCode)
        {
            key = keyCode;
            keyFrame = Time.frameCount + 1;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" && Time.frameCount == downFrame;
        }

        public static bool GetButtonUp(string buttonName)
        {
            return buttonName == "Fire1" && Time.frameCount == upFrame;
        }

        public static bool GetKeyDown(KeyCode keyCode)
        {
            return keyCode == key && Time.frameCount == keyFrame;
        }
    }

    public enum SystemLanguage
    {
        Arabic, ChineseSimplified, ChineseTraditional, Czech, Danish, Dutch, English, Finnish, French,
        German, Greek, Indonesian, Italian, Japanese, Korean, Norwegian, Polish, Portuguese, Russian,
        Spanish, Swedish, Thai, Turkish, Vietnamese, Unknown,
    }

    public static class Application
    {
        /// <summary>Quit clears it, and the host stops.</summary>
        public static bool isPlaying = true;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            isPlaying = false;
        }

        /// <summary>The process's UI language, by its English name.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.IsNeutralCulture && culture.Parent != culture && culture.Parent != CultureInfo.InvariantCulture)
                {
                    culture = culture.Parent;
                }
                SystemLanguage language;
                if (Enum.TryParse(Regex.Replace(culture.EnglishName, "[^A-Za-z]", ""), out language)
                    || Enum.TryParse(culture.EnglishName.Split(' ')[0], out language))
                {
                    return language;
                }
                return SystemLanguage.Unknown;
            }
        }
    }

    /// <summary>Save writes the values to a key=value file in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string FILE = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>Reads the saved values back, as the engine does when the program starts.</summary>
        public static void Load()
        {
            values.Clear();
            if (File.Exists(FILE))
            {
                foreach (string line in File.ReadAllLines(FILE))
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FILE, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
        public Color color = new Color(1f, 1f, 1f, 1f);

        public void SetColor(string name, Color value)
        {
            if (name == "_Color")
            {
                color = value;
            }
        }
    }

    /// <summary>Draws nothing: the art is not here, so each object is a blank placeholder.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Clone()
        {
            Renderer copy = (Renderer)base.Clone();
            copy.material = new Material { mainTextureOffset = material.mainTextureOffset, color = material.color };
            return copy;
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("AudioSource: the music plays");
        }
    }

    /// <summary>Hands each call on to the active platform.</summary>
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
