// What the engine's scene files hold: each scene's objects with their scripts attached, GameManager
// first, and the prefabs that the scripts instantiate. Each Renderer is a blank placeholder.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the prefabs once, then registers one builder per scene name with SceneManager;
/// Program.Start calls Register before LoadScene, and the load runs at the end of the next frame by
/// looking the name up among these builders. Prefabs are made with the prefab flag, so they stay
/// out of SceneManager.objects, survive the objects.Clear of every load, and reach the scripts only
/// through the CsManager fields that GameManager() fills. Every builder makes GameManager first,
/// and Engine.Frame starts scripts in the order their objects were made, so CsManager's Start runs
/// before any other script of the scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index i names balloons[i], and GameManager hands them out in this same order; for example,
    /// index 4 is BalloonCoral, which goes to balloonCoral.
    /// </summary>
    static readonly string[] balloonColours = { "White", "Lemon", "Pink", "Mint", "Coral", "Lime", "Yellow", "Azure", "Poppy" };
    static readonly GameObject[] balloons = new GameObject[9];
    static GameObject bullet;
    static GameObject bulletBonus;
    static GameObject buttonRed;
    static GameObject buttonBlue;
    static GameObject buttonGreen;
    static GameObject adLannenix;
    static GameObject adLannenixCancel;

    /// <summary>Makes the prefabs and registers a builder for each scene that the code loads.</summary>
    public static void Register()
    {
        // This is the prefab Bullet that the scripts copy; BuildGame's Pellet(false) makes a live
        // object with the same name and tag.
        bullet = Pellet(true);
        bulletBonus = Falling(Make("BulletBonus", 0f, 0f, 0f, 0.5f, 0.5f, true, true), "BONUS");
        bulletBonus.AddComponent<CsBulletBonus>();
        for (int i = 0; i < 9; i++)
        {
            balloons[i] = Make("Balloon" + balloonColours[i], 0f, 0f, 0f, 0.8f, 1f, true, true);
            balloons[i].tag = "BALLOON";
            balloons[i].AddComponent<CsBalloon>();
        }
        buttonRed = Make("ButtonRed", 0f, 0f, 0f, 0.1f, 0.1f, false, true);
        buttonRed.AddComponent<CsButtonRed>();
        buttonBlue = Make("ButtonBlue", 0f, 0f, 0f, 0.1f, 0.1f, false, true);
        buttonBlue.AddComponent<CsButtonBlue>();
        buttonGreen = Make("ButtonGreen", 0f, 0f, 0f, 0.1f, 0.1f, false, true);
        buttonGreen.AddComponent<CsButtonGreen>();
        adLannenix = Make("Button_Ad_Lannenix", 0f, 0f, 0f, 5f, 7f, true, true);
        adLannenix.AddComponent<CsButtonAdLannenix>();
        adLannenixCancel = Make("Button_Ad_LannenixCancel", 0f, 0f, 0f, 0.6f, 0.6f, true, true);
        adLannenixCancel.AddComponent<CsButtonAdLannenixCancel>();

        // A name here must match LoadScene's argument exactly, because LoadPending indexes the
        // dictionary directly and an unregistered name throws KeyNotFoundException; registering a
        // name again replaces its builder.
        SceneManager.Register("Scene/Scene_main", BuildMain);
        SceneManager.Register("Scene_AdSelect", BuildAdSelect);
        for (int stage = 0; stage < 9; stage++)
        {
            // D2 pads the stage to two digits, so stage 3 registers Scene/Scene_03, and all nine
            // names share BuildGame.
            SceneManager.Register(string.Format("Scene/Scene_{0:D2}", stage), BuildGame);
        }
    }

    static void BuildMain()
    {
        GameManager();
        Make("Button_Sound", -1.8f, 1.5f, 0f, 1f, 1f, true).AddComponent<CsButtonSound>();
        // This button has no collider, so Physics.Raycast passes it by.
        Make("Button_RubberBalls", 0f, 8.5f, 0f, 5f, 1.5f, false).AddComponent<CsButtonRubberBalls>();
        Make("Button_Googleplay", 0f, 1.5f, 0f, 1f, 1f, true);
        Make("Button_LannenixIcon", 1.8f, 1.5f, 0f, 1f, 1f, true);
        for (int stage = 0; stage < 9; stage++)
        {
            // This lays out a 3 by 3 grid; stage 4 gives x (1 - 1) * 1.8 = 0 and y 6.5 - 1 * 1.6 =
            // 4.9, and stage 8 gives (1.8, 3.3), since stage / 3 is integer division.
            Make(string.Format("Button_Stage_{0:D2}", stage), (stage % 3 - 1) * 1.8f, 6.5f - stage / 3 * 1.6f, 0f, 1.5f, 1.3f, true);
        }
        Audio();
    }

    static void BuildAdSelect()
    {
        GameManager();
        Make("Button_AdShow", 0f, 3.5f, 0f, 3f, 1f, true);
        Make("Button_Start", 0f, 2f, 0f, 3f, 1f, true).AddComponent<CsButtonStart>();
        Make("Button_Stage", 0f, 6.5f, 0f, 4f, 3f, false).AddComponent<CsButtonStage>();
        // This box spans x 1.4 to 2.2 and overlaps Button_AdShow (x -1.5 to 1.5), but it has no
        // collider, so a ray through x 1.4 to 1.5 finds Button_AdShow.
        Make("Button_AdCheck", 1.8f, 3.5f, -0.5f, 0.8f, 0.8f, false).AddComponent<CsButtonAdCheck>();
    }

    static void BuildGame()
    {
        GameManager();
        Make("Bar", 0f, 2f, 0f, 2f, 0.5f, true).AddComponent<CsBar>();
        Ball("Ball1", -2f, 6f);
        Ball("Ball2", 0f, 8f);
        Ball("Ball3", 2f, 10f);
        Pellet(false);
        new GameObject("Canvas").AddComponent<CsCanvasScore>();
        Label("TxtScore", -150f, 580f);
        Label("TxtHighScore", 150f, 580f);
        Label("TxtTime", 0f, 530f);
        Label("TxtBall1", 0f, -160f);
        Label("TxtBall2", 0f, -160f);
        Label("TxtBall3", 0f, -160f);
        Label("TxtBullet", 0f, -160f);
        Label("TxtBalloon", 0f, 0f);
        Audio();
        // Behind everything: takes the taps that miss every other object.
        Make("Background", 0f, 5f, 10f, 6f, 10f, true);
    }

    static void GameManager()
    {
        // Each scene builds a new CsManager, and the same static prefabs are wired into every one.
        CsManager manager = new GameObject("GameManager").AddComponent<CsManager>();
        manager.bullet = bullet;
        manager.buttonRed = buttonRed;
        manager.buttonBlue = buttonBlue;
        manager.buttonGreen = buttonGreen;
        manager.bulletBonus = bulletBonus;
        manager.balloonWhite = balloons[0];
        manager.balloonLemon = balloons[1];
        manager.balloonPink = balloons[2];
        manager.balloonMint = balloons[3];
        manager.balloonCoral = balloons[4];
        manager.balloonLime = balloons[5];
        manager.balloonYellow = balloons[6];
        manager.balloonAzure = balloons[7];
        manager.balloonPoppy = balloons[8];
        manager.adLannenix = adLannenix;
        manager.adLannenixCancel = adLannenixCancel;
    }

    /// <summary>An object with a blank picture at x, y, z; a tappable one gets a collider box.</summary>
    static GameObject Make(string name, float x, float y, float z, float width, float height, bool tappable, bool prefab = false)
    {
        // With prefab set, the object is not added to SceneManager.objects, so only Instantiate
        // puts copies of it into a scene.
        GameObject obj = new GameObject(name, prefab);
        obj.transform.position = new Vector3(x, y, z);
        // The z scale is always 1, so every collider box reaches 0.5 in front of and behind its
        // position, for both Raycast and Overlap.
        obj.transform.localScale = new Vector3(width, height, 1f);
        obj.AddComponent<Renderer>();
        if (tappable)
        {
            obj.AddComponent<Collider>();
        }
        return obj;
    }

    static GameObject Falling(GameObject obj, string tag)
    {
        obj.tag = tag;
        // The Rigidbody makes Physics.Step apply gravity to the object, and it makes the object's
        // pairs eligible for OnCollisionEnter.
        obj.AddComponent<Rigidbody>();
        return obj;
    }

    static void Ball(string name, float x, float y)
    {
        Falling(Make(name, x, y, 0f, 0.6f, 0.6f, true), "BALL").AddComponent<CsBall>();
    }

    static GameObject Pellet(bool prefab)
    {
        GameObject pellet = Falling(Make("Bullet", 0f, 10f, 0f, 0.3f, 0.3f, true, prefab), "BULLET");
        pellet.AddComponent<CsBullet>();
        return pellet;
    }

    static void Label(string name, float x, float y)
    {
        GameObject label = new GameObject(name);
        // Adding a RectTransform removes the plain Transform, so transform returns this one.
        label.AddComponent<RectTransform>().localPosition = new Vector3(x, y, 0f);
        label.AddComponent<Text>();
    }

    static void Audio()
    {
        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<CsAudioManager>();
    }
}
