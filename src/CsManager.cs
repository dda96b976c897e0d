/*
 * Runs a balloon-and-ball arcade game as a state machine. Each frame, Update switches on the
 * static status and calls the handler for the main menu, the ad-select screen, play or the result
 * wait screen. Each handler raycasts taps against named colliders, then sets status and loads the
 * next scene. Score, high scores, stage, timers and ad flags are static, so they survive scene
 * loads, and Start runs the one-time setup of saved data, sign-in, ads and language only while
 * isDataLoad is false. During play, frame timers spawn bonus balls and balloons, and a tapped
 * balloon adds a share of the current score. The file ends with interface and enum declarations
 * for the Google Play Games stats API and the Google Mobile Ads API.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using GoogleMobileAds.Api;
using GooglePlayGames;

/// <summary>
/// The public GameObject fields are prefabs that must be assigned in the inspector of each scene's
/// instance. All game progress lives in static fields, so a fresh instance after a scene load sees
/// the same state.
/// </summary>
public class CsManager : MonoBehaviour
{
    /// <summary>
    /// state value
    /// </summary>
    public const int STATUS_START = 1;
    /// <summary>
    /// Update and EscapeProcess handle only the values 1 to 4. For any other status, both do
    /// nothing.
    /// </summary>
    public const int STATUS_GAME = 2;
    public const int STATUS_WAIT = 3;
    public const int STATUS_ADSELECT = 4;
    
    /// <summary>
    /// on status value
    /// </summary>
    public static int status = STATUS_START;
    /// <summary>
    /// Start sets this to true at the end of its first run. Because it is static and this class
    /// never clears it, later scene loads skip the setup block.
    /// </summary>
    public static bool isDataLoad = false;

    /// <summary>
    /// score value
    /// </summary>
    public static int score = 0;
    /// <summary>
    /// Holds one entry per stage, indexed by stageNo 0 to 8. DataLoadProcess fills it from the keys
    /// highScore[0] to highScore[8], and ScoreDisplay raises an entry whenever the running score
    /// passes it.
    /// </summary>
    public static int[] highScore = new int[9];
    public static int stageNo;
    /// <summary>
    /// Each stage start resets bonus to 1 and sets bonusMultyply to stageNo + 1, so stage 3 gives
    /// 4.
    /// </summary>
    public static int bonus = 1;
    public static int bonusMultyply = 1;
    /// <summary>
    /// Read from PlayerPrefs at setup and sent to the total-score leaderboard.
    /// </summary>
    public static int totalScore;
    /// <summary>
    /// Written only inside the Authenticate callback, so it stays false until sign-in reports
    /// success.
    /// </summary>
    public static bool isGoogleLogin = false;

    /// <summary>
    /// balloon score value
    /// </summary>
    public static float[] balloonBonusRatio = new float[9];
    public static float waitDelayTime;

    /// <summary>
    /// time multi balloon value
    /// </summary>
    public static DateTime playStartTime;
    /// <summary>
    /// TimeDisplay sets this to now on every game frame. After play it holds the last frame's time,
    /// which the leaderboard play time subtracts playStartTime from.
    /// </summary>
    public static DateTime playEndTime;
    public static bool isBonusTime;
    public static bool isBonusTimeEnd;
    public static float bonusTime;
    /// <summary>
    /// Counts seconds since the last bonus ball spawn. GameProcess resets it to 0 once it passes 20
    /// or 30 seconds.
    /// </summary>
    public static float gameTime;
    /// <summary>
    /// Counts seconds since the last balloon spawn. It is compared with balloonDisplayTime and
    /// reset to 0 at each spawn.
    /// </summary>
    public static float balloonTime;
    /// <summary>
    /// Set at stage start to 5 seconds if a rewarded ad has been finished, otherwise 10.
    /// </summary>
    public static float balloonDisplayTime;
    /// <summary>
    /// BalloonCreate sets this to the index (0 to 8) of the balloon it last spawned, in the same
    /// order as balloonBonusRatio.
    /// </summary>
    public static int balloonNo;
    /// <summary>
    /// The world point of the last tapped balloon. ButtonBalloonDisplay spawns its burst there, so
    /// the point must be set before that call.
    /// </summary>
    public static Vector3 balloonVec3;
    /// <summary>
    /// Saved as 1 or 0 under the key isSound. A missing key loads as on.
    /// </summary>
    public static bool isSound;
    /// <summary>
    /// Shared by TimeDisplay, which shows it as a clock, and GooglePlayLeaderboardScoreWrite, which
    /// recomputes it for the play-time score.
    /// </summary>
    public static TimeSpan timeGap;

    /// <summary>
    /// These are the bonus ball intervals in seconds: 20 once a rewarded ad has been finished, 30
    /// otherwise. GameProcess compares gameTime with &gt; against them, so a spawn happens on the
    /// first frame past the limit.
    /// </summary>
    private const float GAMETIMEMAX_UNITYAD_ON = 20f;
    private const float GAMETIMEMAX_UNITYAD_OFF = 30f;
    /// <summary>
    /// BulletCreate drops bullet from height 10 and BulletBonusCreate drops bulletBonus from height
    /// 9. The Button*Display methods spawn the three button prefabs 30 at a time.
    /// </summary>
    public GameObject bullet;
    public GameObject buttonRed;
    public GameObject buttonBlue;
    public GameObject buttonGreen;
    public GameObject bulletBonus;
    /// <summary>
    /// The nine balloon prefabs are in the same order as balloonBonusRatio. The tap handler matches
    /// a clone to its prefab by name, so a prefab's name plus "(Clone)" must equal the spawned
    /// object's name.
    /// </summary>
    public GameObject balloonWhite;
    public GameObject balloonLemon;
    public GameObject balloonPink;
    public GameObject balloonMint;
    public GameObject balloonCoral;
    public GameObject balloonLime;
    public GameObject balloonYellow;
    public GameObject balloonAzure;
    public GameObject balloonPoppy;

    /// <summary>
    /// ads display
    /// </summary>
    public static int adMobRatio = 90;
    /// <summary>
    /// Created and shown once, in AdMobInit during first-run setup. Being static, it outlives scene
    /// loads.
    /// </summary>
    public static BannerView adMobBanner = null;
    public static InterstitialAd adMobInterstitial = null;
    public static int unityAdsCount = 0;
    /// <summary>
    /// These prefabs make the two ad buttons placed by AdLannenixCreate. WaitProcess and
    /// EscapeProcess find the clones by name and always destroy both together.
    /// </summary>
    public GameObject adLannenix;
    public GameObject adLannenixCancel;

    /// <summary>
    /// txt display object
    /// </summary>
    private const float TXTSCORETIMEMAX = 1f;
    /// <summary>
    /// Reset to 0 at stage start and, for the balloon text, on each balloon tap. GameProcess adds
    /// deltaTime every frame and blanks the matching text once the timer reaches TXTSCORETIMEMAX.
    /// </summary>
    public static float txtBall1Time = 0f;
    public static float txtBall2Time = 0f;
    public static float txtBall3Time = 0f;
    public static float txtBulletTime = 0f;
    public static float txtBalloonTime = 0f;

    /// <summary>
    /// ad Lannenix flag
    /// </summary>
    public static bool isAdLannenix = false;
    /// <summary>
    /// Set by HandleShowResult when a rewarded ad finishes. It shortens the balloon interval to 5
    /// seconds and the bonus ball interval to 20 seconds.
    /// </summary>
    public static bool isUnityAdsFinished = false;

    /// <summary>
    /// multi language
    /// </summary>
    public static int languageCode;

    /// <summary>
    ///Admob
    ///banner
    ///interstitial
    /// </summary>
    private string adMobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string adMobBannerID = "YOUR_ADMOB_BANNER_ID";

    /// <summary>
    /// touch object
    /// </summary>
    private Vector3 mousePos;
    /// <summary>
    /// Shared by every tap handler. Each handler refills mousePos, ray and hit before reading them,
    /// so they carry nothing from one frame to the next.
    /// </summary>
    private RaycastHit hit;
    private Ray ray;

    // Use this for initialization
    void Start()
    {
        /// <summary>
        /// first time start
        /// game initialize
        /// </summary>
        if (!isDataLoad)
        {
            // Init sets the screen size and the balloon ratios before any stage can be played.
            Init();

            DataLoadProcess();
            // This must follow DataLoadProcess, because it draws the isSound value that
            // DataLoadProcess has just read. It also needs a Button_Sound object in the current
            // scene.
            ButtonSoundDisplay();

            // Activate makes Play Games the active Social platform, which
            // Social.localUser.Authenticate inside GooglePlayLogin then uses.
            PlayGamesPlatform.Activate();
            GooglePlayLogin();

            AdMobInit();

            SystemLanguageLoad();
            // Needs languageCode, so it must run after SystemLanguageLoad.
            Button_RubberBalls_ImageSet();

            // Set only after every setup step has been called, so later scene loads skip the whole
            // block.
            isDataLoad = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each handler that changes status also starts a scene load, so the new state's handler
        // runs in the new scene.
        switch (status)
        {
            case STATUS_START: // scene_main
                StartProcess();
                break;
            case STATUS_GAME: //game scene
                GameProcess();
                break;
            case STATUS_WAIT: //result process
                WaitProcess();
                break;
            case STATUS_ADSELECT: // ad select
                AdSelectProcess();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// scene_main process
    /// </summary>
    private void StartProcess()
    {
        // EscapeCheck returns true after EscapeProcess may already have changed status and started
        // a scene load. Returning here skips tap handling for this frame.
        if (EscapeCheck())
        {
            return; //escape key triggle true
        }

        // Menu taps act on release, while taps during play act on press.
        if (Input.GetButtonUp("Fire1"))
        {
            mousePos = Input.mousePosition;
            ray = Camera.main.ScreenPointToRay(mousePos);

            // Uses the 3D physics raycast, so only objects with 3D colliders can be hit.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                //stage button
                if (hit.collider.gameObject.name.Length == 15)
                {
                    stageNo = int.Parse(hit.collider.gameObject.name.Substring(13, 2));

                    // Status is set before LoadScene, so the next scene's Update already sees the
                    // ad-select state.
                    status = STATUS_ADSELECT;
                    SceneManager.LoadScene("Scene_AdSelect");
                }
                //google ranking
                else if (hit.collider.gameObject.name == "Button_Googleplay")
                {
                    // The sign-in completes later, so the scores are reported and the boards
                    // shown only once it has.
                    GooglePlayLogin(() =>
                    {
                        GooglePlayLeaderboardScoreWrite();
                        GooglePlayLeaderboardShow();
                    });
                }

                //sound button
                else if (hit.collider.gameObject.name == "Button_Sound")
                {
                    // Flips the sound setting, then redraws the button and saves the new value.
                    if (isSound)
                    {
                        isSound = false;
                    }
                    else
                    {
                        isSound = true;
                    }

                    ButtonSoundDisplay();
                    SoundStatusSave();
                }

                // lannenix icon
                else if (hit.collider.gameObject.name == "Button_LannenixIcon")
                {
                    Application.OpenURL("https://play.google.com/store/search?q=lannenix&c=apps");
                }
            }
        }
    }

    /// <summary>
    /// scene_ad_select process
    /// </summary>
    private void AdSelectProcess()
    {
        if (EscapeCheck())
        {
            return; //escape key triggle true
        }

        if (Input.GetButtonUp("Fire1"))
        {
            mousePos = Input.mousePosition;
            ray = Camera.main.ScreenPointToRay(mousePos);

            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                //ad unity show
                if (hit.collider.gameObject.name == "Button_AdShow")
                {
                    // Does nothing if the rewarded zone is not ready. A finished view later sets
                    // isUnityAdsFinished through HandleShowResult.
                    ShowUnityRewardedAd();
                }
                //stage start
                else if (hit.collider.gameObject.name == "Button_Start")
                {
                    // The scene path uses the stage number padded to two digits, so stage 3 loads
                    // Scene/Scene_03.
                    string sceneName = string.Format("Scene/Scene_{0:D2}", stageNo);

                    // LoadScene takes effect on a later frame, so the resets below are in place
                    // before the stage's first Update.
                    status = STATUS_GAME;
                    SceneManager.LoadScene(sceneName);

                    //select stage value init
                    bonusMultyply = stageNo + 1;
                    bonus = 1;
                    score = 0;
                    gameTime = 0f;
                    balloonTime = 0f;

                    //balloon create time
                    if (isUnityAdsFinished)
                    {
                        balloonDisplayTime = 5f;
                    }
                    else
                    {
                        balloonDisplayTime = 10f;
                    }

                    // The start stamp for the clock in TimeDisplay and for the play-time
                    // leaderboard score.
                    playStartTime = DateTime.Now;
                    txtBall1Time = 0f;
                    txtBall2Time = 0f;
                    txtBall3Time = 0f;
                    txtBulletTime = 0f;
                    txtBalloonTime = 0f;
                }
            }
        }
    }


    /// <summary>
    /// game process
    /// </summary>
    void GameProcess()
    {
        if (EscapeCheck())
        {
            return; //escape key triggle true
        }

        // Acts on press, so the bar moves as soon as the screen is touched.
        if (Input.GetButtonDown("Fire1"))
        {
            mousePos = Input.mousePosition;
            ray = Camera.main.ScreenPointToRay(mousePos);

            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                //touch balloon
                if (hit.collider.gameObject.tag == "BALLOON")
                {
                    // The balloon bonus is a fraction of the current score, so a balloon tapped at
                    // score 0 adds nothing. With score 1000 and a Pink balloon (ratio 0.2), the
                    // bonus is +200. Casting to int drops any fractional part. The ratio is the
                    // tapped balloon's own, found from the prefab that it is a copy of.
                    int tappedNo = Array.FindIndex(new[] { balloonWhite, balloonLemon, balloonPink, balloonMint,
                        balloonCoral, balloonLime, balloonYellow, balloonAzure, balloonPoppy },
                        balloon => balloon.name + "(Clone)" == hit.collider.gameObject.name);
                    int txtScore = (int) (score * balloonBonusRatio[tappedNo]);
                    score += txtScore;
                    ScoreDisplay();

                    // The text uses thousands separators, so a bonus of 1200 shows as +1,200.
                    string strBalloonScore = string.Format("+{0:#,##0}", txtScore);
                    GameObject.Find("TxtBalloon").GetComponent<Text>().text = strBalloonScore;

                    Vector3 vec3 = Camera.main.ScreenToWorldPoint(mousePos);
                    // The world x and y are scaled, and y shifted by -305, to place the text in
                    // the canvas's local units. For example, world point (1, 2) puts the text at
                    // (60.7, -186, 0).
                    GameObject.Find("TxtBalloon").GetComponent<RectTransform>().localPosition = new Vector3(
                        vec3.x * 60.7f, vec3.y * 59.5f - 305f, 0f);
                    // Stored before ButtonBalloonDisplay runs, because that method spawns its
                    // burst at this field.
                    balloonVec3 = vec3;
                    txtBalloonTime = 0f;

                    //balloon button display
                    ButtonBalloonDisplay();

                    // The balloon is destroyed only after every read of hit is done. Unity removes
                    // it at the end of the frame.
                    Destroy(hit.collider.gameObject);
                }
                else
                {
                    float posX, posY;

                    // Only the sign of the touch's world x matters: a touch at x 0 counts as left.
                    Vector3 touchPos = Camera.main.ScreenToWorldPoint(mousePos);
                    Transform obj = GameObject.Find("Bar").transform;

                    posX = obj.position.x;
                    posY = obj.position.y;

                    // base direction is Right, [-] is left
                    if (touchPos.x > 0)
                    {
                        // Each tap moves the Bar one step of 2 toward the touched side and clamps
                        // it to the range -2 to 2. From 0, a right tap goes to 2 and a second
                        // right tap stays at 2. From 2, a left tap goes to 0.
                        posX += 2f;
                        if (posX > 2f)
                        {
                            posX = 2f;
                        }
                    }
                    else
                    {
                        posX -= 2f;
                        if (posX < -2f)
                        {
                            posX = -2f;
                        }
                    }

                    // Keeps the Bar's y and forces z to 0.
                    obj.position = new Vector3(posX, posY, 0f);
                }
            } //endif 			
        } //endif GetButtonDown End

        // Runs every frame, keeping playEndTime current for the leaderboard play time.
        TimeDisplay();

        /// <summary>
        /// bonus ball display
        /// 20 second (ad watched) / 30 second --> ball display
        /// </summary>
        gameTime += Time.deltaTime;
        // Resetting to 0 instead of subtracting the limit drops the overshoot, so each interval
        // runs slightly past 20 or 30 seconds.
        if (isUnityAdsFinished && gameTime > GAMETIMEMAX_UNITYAD_ON)
        {
            gameTime = 0f;
            BulletBonusCreate();
        }
        else if (!isUnityAdsFinished && gameTime > GAMETIMEMAX_UNITYAD_OFF)
        {
            gameTime = 0f;
            BulletBonusCreate();
        }

        /// <summary>
        /// balloon display
        /// 5 second (ad watched) / 10 second --> balloon display
        /// </summary>
        balloonTime += Time.deltaTime;
        // Uses the interval chosen at stage start, which is 5 or 10 seconds.
        if (balloonTime > balloonDisplayTime)
        {
            balloonTime = 0f;
            BalloonCreate();
        }

        /// <summary>
        /// txt display off time check
        /// </summary>
        txtBall1Time += Time.deltaTime;
        // Once past 1 second, the text is blanked again on every frame until its timer is reset to
        // 0.
        if (txtBall1Time >= TXTSCORETIMEMAX)
        {
            GameObject.Find("TxtBall1").GetComponent<Text>().text = string.Empty;
        }

        txtBall2Time += Time.deltaTime;
        if (txtBall2Time >= TXTSCORETIMEMAX)
        {
            GameObject.Find("TxtBall2").GetComponent<Text>().text = string.Empty;
        }

        txtBall3Time += Time.deltaTime;
        if (txtBall3Time >= TXTSCORETIMEMAX)
        {
            GameObject.Find("TxtBall3").GetComponent<Text>().text = string.Empty;
        }

        txtBulletTime += Time.deltaTime;
        if (txtBulletTime >= TXTSCORETIMEMAX)
        {
            GameObject.Find("TxtBullet").GetComponent<Text>().text = string.Empty;
        }

        txtBalloonTime += Time.deltaTime;
        if (txtBalloonTime >= TXTSCORETIMEMAX)
        {
            GameObject.Find("TxtBalloon").GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    ///result wait process
    /// </summary>
    void WaitProcess()
    {
        if (EscapeCheck())
        {
            return; //escape key triggle true
        }

        waitDelayTime += Time.deltaTime;

        // Only the two ad buttons are special-cased. Any other collider hit goes back to the main
        // scene, and a tap that hits nothing does nothing.
        if (Input.GetButtonUp("Fire1"))
        {
            mousePos = Input.mousePosition;
            ray = Camera.main.ScreenPointToRay(mousePos);

            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                //lannenix ad
                if (hit.collider.gameObject.name == "Button_Ad_Lannenix(Clone)")
                {
                    // Opens an external store page, then removes both ad buttons so a later tap or
                    // Escape returns to the main scene.
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.lannenix.kissballs");

                    Destroy(GameObject.Find("Button_Ad_Lannenix(Clone)"));
                    Destroy(GameObject.Find("Button_Ad_LannenixCancel(Clone)"));
                    isAdLannenix = false;
                }
                else if (hit.collider.gameObject.name == "Button_Ad_LannenixCancel(Clone)")
                {
                    Destroy(GameObject.Find("Button_Ad_Lannenix(Clone)"));
                    Destroy(GameObject.Find("Button_Ad_LannenixCancel(Clone)"));
                    isAdLannenix = false;
                }
                else
                {
                    status = STATUS_START;
                    SceneManager.LoadScene("Scene/Scene_main");
                }
            }
        }
    }

    /// <summary>
    /// rubber ball bonus create
    /// </summary>
    void BulletBonusCreate()
    {
        // The x position is random within -2 to 2, the same range the Bar is clamped to.
        float bulletPos = Random.Range(-2f, 2f);
        Vector3 origin = new Vector3(bulletPos, 9f, 0f);

        Instantiate(bulletBonus, origin, Quaternion.identity);
    } //end BulletBonusCreate

    /// <summary>
    /// balloonCreate
    /// </summary>
    void BalloonCreate()
    {
        float baloonPos = Random.Range(-2f, 2f);
        // Random.Range with int arguments excludes the maximum, so the roll is 0 to 99. The
        // thresholds give White to Poppy chances of 25, 20, 15, 10, 8, 7, 6, 5 and 4 percent, so
        // the rarer balloons carry the higher ratios.
        int ballonNoRandom = Random.Range(0, 100);
        // Balloons spawn at height -1 and z -2, at a random x within -2 to 2.
        Vector3 origin = new Vector3(baloonPos, -1f, -2f);

        if (ballonNoRandom < 25)
        {
            balloonNo = 0;
            Instantiate(balloonWhite, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 45)
        {
            balloonNo = 1;
            Instantiate(balloonLemon, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 60)
        {
            balloonNo = 2;
            Instantiate(balloonPink, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 70)
        {
            balloonNo = 3;
            Instantiate(balloonMint, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 78)
        {
            balloonNo = 4;
            Instantiate(balloonCoral, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 85)
        {
            balloonNo = 5;
            Instantiate(balloonLime, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 91)
        {
            balloonNo = 6;
            Instantiate(balloonYellow, origin, Quaternion.identity);
        }
        else if (ballonNoRandom < 96)
        {
            balloonNo = 7;
            Instantiate(balloonAzure, origin, Quaternion.identity);
        }
        else
        {
            balloonNo = 8;
            Instantiate(balloonPoppy, origin, Quaternion.identity);
        }
    }

    /// <summary>
    /// escape process
    /// </summary>
    /// <returns></returns>
    bool EscapeCheck()
    {
        // On Android the back button is reported as Escape, so this also handles that button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            EscapeProcess();
            return true;
        }

        return false;
    }

    /// <summary>
    /// escape process
    /// </summary>
    void EscapeProcess()
    {
        // Which action Escape takes depends on the current status.
        switch (status)
        {
            case STATUS_START:
                // Escape on the main screen closes the application.
                Application.Quit();
                break;
            
            case STATUS_GAME: // 중간 경과버튼 누를때
                status = STATUS_START;
                SceneManager.LoadScene("Scene/Scene_main");
                break;
            case STATUS_WAIT: // 게임종료 상태에서 누를때

                // In the wait state, the first Escape closes the ad buttons if they are shown, and
                // the next Escape returns to the main scene.
                if (isAdLannenix)
                {
                    Destroy(GameObject.Find("Button_Ad_Lannenix(Clone)"));
                    Destroy(GameObject.Find("Button_Ad_LannenixCancel(Clone)"));
                    isAdLannenix = false;
                }
                else
                {
                    status = STATUS_START;
                    SceneManager.LoadScene("Scene/Scene_main");
                }

                break;
            
            case STATUS_ADSELECT:
                status = STATUS_START;
                SceneManager.LoadScene("Scene/Scene_main");
                break;
            default:
                break;
        }
    }

    void Init()
    {
        //screen setting 9:16
        Screen.SetResolution(Screen.width, Screen.width * 16 / 9, true);

        //googleplay login
        PlayGamesPlatform.Activate();
        GooglePlayLogin();

        //balloon bonus ratio
        balloonBonusRatio[0] = 0.1f; //balloonWhite
        balloonBonusRatio[1] = 0.15f; //balloonLemon
        balloonBonusRatio[2] = 0.2f; //balloonPink
        balloonBonusRatio[3] = 0.25f; //balloonMint
        balloonBonusRatio[4] = 0.30f; //balloonCoral
        balloonBonusRatio[5] = 0.35f; //balloonLime
        balloonBonusRatio[6] = 0.40f; //balloonYellow
        balloonBonusRatio[7] = 0.50f; //balloonAzure
        balloonBonusRatio[8] = 1f; //balloonPoppy
    }

    /// <summary>
    /// 구글 로그인 함수
    /// google playgames sdk implementation 필요
    /// </summary>
    private void GooglePlayLogin(Action onLogin = null)
    {
        // Authenticate completes later, through this callback. Only there is isGoogleLogin set,
        // and onLogin runs only on success.
        Social.localUser.Authenticate((bool success) =>
        {
            // handle success or failure
            if (success)
            {
                isGoogleLogin = true;
                if (onLogin != null)
                {
                    onLogin();
                }
            }
            else
            {
                isGoogleLogin = false;
            }
        });
    }

    /// <summary>
    /// 구글 Logout
    /// </summary>
    private void GooglePlayLogout()
    {
        ((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut();
    }

    /// <summary>
    /// 기록 보기
    /// 1) 전체 랭킹
    /// </summary>
    private void GooglePlayLeaderboardShow()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// 기록 등록
    /// 1) 전체 스테이지 합계
    /// 2) 각 스테이지 최대점수
    /// 3) 각 스테이지 걸린시간
    /// </summary>
    private void GooglePlayLeaderboardScoreWrite()
    {
        // Sends only the current stage's high score, to the board matching stageNo. A stageNo
        // outside 0 to 8 sends no stage score.
        switch (stageNo)
        {
            case 0:
                // The report results are ignored.
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_00", (bool success) =>
                {
                });
                break;
            case 1:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_01", (bool success) =>
                {
                });
                break;
            case 2:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_02", (bool success) =>
                {
                });
                break;
            case 3:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_03", (bool success) =>
                {
                });
                break;
            case 4:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_04", (bool success) =>
                {
                });
                break;
            case 5:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_05", (bool success) =>
                {
                });
                break;
            case 6:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_06", (bool success) =>
                {
                });
                break;
            case 7:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_07", (bool success) =>
                {
                });
                break;
            case 8:
                Social.ReportScore(highScore[stageNo], "LEADERBOARD_ID_STAGE_08", (bool success) =>
                {
                });
                break;
            default:
                break;
        }

        // The total is sent whatever stage is selected.
        Social.ReportScore(totalScore, "LEADERBOARD_ID_TOTAL_SCORE", (bool success) =>
        {
            if (success)
            {
            }
        });

        // Play time is sent in milliseconds, from the stamp set at stage start to the last
        // TimeDisplay stamp. For example, 1 min 30 s is sent as 90000.
        timeGap = playEndTime - playStartTime;
        int playTime = (int) (timeGap.TotalMilliseconds);

        Social.ReportScore(playTime, "LEADERBOARD_ID_PLAY_TIME", (bool success) =>
        {
            if (success)
            {
            }
        });
    }

    public void ButtonRedDisplay()
    {
        // Needs an object named Ball1 in the scene. The 30 copies spawn at its x, at a fixed
        // height of 2.25 and z -5.
        GameObject tmpObj = GameObject.Find("Ball1");
        Vector3 objVec3;

        for (int ii = 0; ii < 30; ii++)
        {
            objVec3 = new Vector3(tmpObj.transform.position.x, 2.25f, -5);
            Instantiate(buttonRed, objVec3, Quaternion.identity);
        }
    }

    public void ButtonBlueDisplay()
    {
        // Same as ButtonRedDisplay, but spawns buttonBlue at Ball2's x.
        GameObject tmpObj = GameObject.Find("Ball2");
        Vector3 objVec3;

        for (int ii = 0; ii < 30; ii++)
        {
            objVec3 = new Vector3(tmpObj.transform.position.x, 2.25f, -5);
            Instantiate(buttonBlue, objVec3, Quaternion.identity);
        }
    }

    public void ButtonGreenDisplay()
    {
        // Same as ButtonRedDisplay, but spawns buttonGreen at Ball3's x.
        GameObject tmpObj = GameObject.Find("Ball3");
        Vector3 objVec3;

        for (int ii = 0; ii < 30; ii++)
        {
            objVec3 = new Vector3(tmpObj.transform.position.x, 2.25f, -5);
            Instantiate(buttonGreen, objVec3, Quaternion.identity);
        }
    }

    public void ButtonBalloonDisplay()
    {
        Vector3 objVec3;

        // Spawns 30 copies at balloonVec3's x and y, at z -5.
        for (int ii = 0; ii < 30; ii++)
        {
            objVec3 = new Vector3(balloonVec3.x, balloonVec3.y, -5);
            Instantiate(buttonGreen, objVec3, Quaternion.identity);
        }
    }

    public void ScoreDisplay()
    {
        // Raises the stage high score in memory as soon as the running score passes it, so both
        // texts show the same value from then on.
        if (highScore[stageNo] < score)
        {
            highScore[stageNo] = score;
        }

        // The format adds thousands separators and shows 0 as 0, so 1234567 shows as 1,234,567.
        string scoreTxt = string.Format("{0:#,##0}", score);
        string scoreHighTxt = string.Format("{0:#,##0}", highScore[stageNo]);

        GameObject.Find("TxtScore").GetComponent<Text>().text = scoreTxt;
        GameObject.Find("TxtHighScore").GetComponent<Text>().text = scoreHighTxt;
    }

    public void TimeDisplay()
    {
        playEndTime = DateTime.Now;
        timeGap = playEndTime - playStartTime;

        // Uses the Hours, Minutes and Seconds components, so 1 h 2 min 3 s shows as 01:02:03, and
        // whole days are not shown.
        int hh = timeGap.Hours;
        int mi = timeGap.Minutes;
        int ss = timeGap.Seconds;
        string txtTime = string.Format("{0:D2}:{1:D2}:{2:D2}", hh, mi, ss);

        GameObject.Find("TxtTime").GetComponent<Text>().text = txtTime;
    }

    private void ButtonSoundDisplay()
    {
        Renderer buttonRenderer = GameObject.Find("Button_Sound").GetComponent<Renderer>();
        if (isSound)
        {
            // The texture is shifted by half its width when sound is on, and left at offset 0 when
            // it is off.
            buttonRenderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
        }
        else
        {
            buttonRenderer.material.mainTextureOffset = new Vector2(0f, 0f);
        }
    }

    private void DataLoadProcess()
    {
        totalScore = PlayerPrefs.GetInt("totalScore", 0);

        for (int ii = 0; ii < 9; ii++)
        {
            // The keys are highScore[0] to highScore[8]. A missing key loads as 0.
            string key = string.Format("highScore[{0:D1}]", ii);
            highScore[ii] = PlayerPrefs.GetInt(key, 0);
        }

        int tmp;

        // A missing key loads as 1, so sound starts on at the first run.
        tmp = PlayerPrefs.GetInt("isSound", 1);
        if (tmp == 1)
        {
            isSound = true;
        }
        else
        {
            isSound = false;
        }
    }

    private void SoundStatusSave()
    {
        if (isSound)
        {
            PlayerPrefs.SetInt("isSound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isSound", 0);
        }

        // Writes to disk at once, so the setting survives even if the app is closed right after
        // the tap.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Admob
    /// banner display
    /// interstitial
    /// </summary>

    public void AdMobInit()
    {
        //interstitial
        adMobInterstitial = new InterstitialAd(adMobInterstitialID);
        // The close handler is attached before the first load, so every closed interstitial
        // triggers a reload for its next Show.
        adMobInterstitial.AdClosed += new EventHandler<EventArgs>(EventAdClose);
        adMobInterstitial.LoadAd(new AdRequest.Builder().Build());

        //banner display
        adMobBanner = new BannerView(adMobBannerID, AdSize.SmartBanner, AdPosition.Bottom);

        // The smart-size banner sits at the bottom of the screen and is shown right after the load
        // request.
        adMobBanner.LoadAd(new AdRequest.Builder().Build());

        adMobBanner.Show();
    }

    public void EventAdClose(object sender, EventArgs args)
    {
        // Requests a new interstitial right after the previous one closes.
        adMobInterstitial.LoadAd(new AdRequest.Builder().Build());
    }

    private void AdMobInterstitialDisplay()
    {
        adMobInterstitial.Show();
    }

    /// <summary>
    /// Unity Ad
    /// zone name : video
    /// zone rewardedVideoZone
    /// </summary>

    public void BulletCreate()
    {
        float bulletPos = Random.Range(-2f, 2f);
        // Drops from height 10 at a random x within -2 to 2.
        Vector3 origin = new Vector3(bulletPos, 10f, 0f);

        Instantiate(bullet, origin, Quaternion.identity);
    } //end BulletCreate

    public void AdLannenixCreate()
    {
        // Places the ad button at (0, 5, -1) and its cancel button at (2.25, 8.25, -1.1).
        Vector3 origin = new Vector3(0f, 5f, -1f);
        Instantiate(adLannenix, origin, Quaternion.identity);

        origin = new Vector3(2.25f, 8.25f, -1.1f);
        Instantiate(adLannenixCancel, origin, Quaternion.identity);
    }

    public void ShowUnityRewardedAd()
    {
        // Without a ready ad, nothing is shown and no callback runs.
        if (Advertisement.IsReady("rewardedVideoZone"))
        {

            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };

            Advertisement.Show("rewardedVideoZone", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a fully watched ad grants the faster spawns. Skipped or failed views change
            // nothing.
            case ShowResult.Finished:
                isUnityAdsFinished = true;
                unityAdsCount = 5;
                // Needs a Button_Start object in the current scene to redraw the start button.
                ButtonStartDisplay();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public void ShowUnityAd()
    {
        // Shows the default placement when it is ready, with no result handling.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ButtonStartDisplay()
    {
        Renderer buttonRenderer = GameObject.Find("Button_Start").GetComponent<Renderer>();

        // The texture is shifted by half its width once a rewarded ad has been finished.
        if (isUnityAdsFinished)
        {
            buttonRenderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
        }
        else
        {
            buttonRenderer.material.mainTextureOffset = new Vector2(0f, 0f);
        }
    }

    /// <summary>
    /// Check selected system language setting
    /// return code
    /// </summary>
    private void SystemLanguageLoad()
    {
        // Maps the device language to a code from 0 to 23.
        switch (Application.systemLanguage)
        {
            // English
            case SystemLanguage.English:
                languageCode = 0;
                break;
            // Korean
            case SystemLanguage.Korean:
                languageCode = 1;
                break;
            // Japanese
            case SystemLanguage.Japanese:
                languageCode = 2;
                break;
            // Indonesian
            case SystemLanguage.Indonesian:
                languageCode = 3;
                break;
            // Thai
            case SystemLanguage.Thai:
                languageCode = 4;
                break;
            // Vietnamese
            case SystemLanguage.Vietnamese:
                languageCode = 5;
                break;
            // Turkish
            case SystemLanguage.Turkish:
                languageCode = 6;
                break;
            // ChineseSimplified
            case SystemLanguage.ChineseSimplified:
                languageCode = 7;
                break;
            // ChineseTraditional
            case SystemLanguage.ChineseTraditional:
                languageCode = 8;
                break;
            // French
            case SystemLanguage.French:
                languageCode = 9;
                break;
            // Spanish
            case SystemLanguage.Spanish:
                languageCode = 10;
                break;
            // German
            case SystemLanguage.German:
                languageCode = 11;
                break;
            // Portuguese
            case SystemLanguage.Portuguese:
                languageCode = 12;
                break;
            // Greek
            case SystemLanguage.Greek:
                languageCode = 13;
                break;
            // Italian
            case SystemLanguage.Italian:
                languageCode = 14;
                break;
            // Danish
            case SystemLanguage.Danish:
                languageCode = 15;
                break;
            // Czech
            case SystemLanguage.Czech:
                languageCode = 16;
                break;
            // Polish
            case SystemLanguage.Polish:
                languageCode = 17;
                break;
            // Swedish
            case SystemLanguage.Swedish:
                languageCode = 18;
                break;
            // Norwegian
            case SystemLanguage.Norwegian:
                languageCode = 19;
                break;
            // Finnish
            case SystemLanguage.Finnish:
                languageCode = 20;
                break;
            // Dutch
            case SystemLanguage.Dutch:
                languageCode = 21;
                break;
            // Russian
            case SystemLanguage.Russian:
                languageCode = 22;
                break;
            // Arabic
            case SystemLanguage.Arabic:
                languageCode = 23;
                break;
            
            default:
                // Any unlisted language gets 0, the same code as English.
                languageCode = 0;
                break;
        }
    }

    /// <summary>
    /// title teature set
    /// language code
    /// </summary>
    private void Button_RubberBalls_ImageSet()
    {
        Renderer buttonRenderer = GameObject.Find("Button_RubberBalls").GetComponent<Renderer>();

        // Each language code moves the title texture down one step of 0.041666, about 1/24 of its
        // height. So code 1 uses -0.041666 and code 23 uses about -0.958, and the 24 codes fill 24
        // steps.
        buttonRenderer.material.mainTextureOffset = new Vector2(0f, languageCode * -0.041666f);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Declares read accessors for one player's statistics: average session length, churn
    /// probability, days since last play, purchase and session counts, and session and spend
    /// percentiles.
    /// </summary>
    public interface PlayerStats
    {
        float getAverageSessionLength();

        float getChurnProbability();

        int getDaysSinceLastPlayed();

        int getNumberOfPurchases();

        int getNumberOfSessions();

        float getSessionPercentile();

        float getSpendPercentile();
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        /// <summary>
        /// Each result type exposes its Status through this method.
        /// </summary>
        Status getStatus();
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// R is constrained to Result, so a callback can only receive result types such as
    /// Stats_LoadPlayerStatsResult.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R result);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Adds the loaded PlayerStats to the Status inherited from Result.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        PlayerStats getPlayerStats();
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {
        /// <summary>
        /// Takes the API client and a forceReload flag, and returns a pending result carrying the
        /// player stats.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResult> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient client, bool forceReload);
    }
}

namespace GoogleMobileAds.Common
{
    interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The banner lifecycle: create with a unit ID, size and position, then load, show or hide,
        /// and finally destroy.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}

namespace GoogleMobileAds.Common
{
    interface IAdListener
    {
        /// <summary>
        /// One method per ad event, from loading or failing to load, through opening and closing,
        /// to leaving the application.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdMobInit places its banner at Bottom.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// The handler is told when a purchase finishes and can check whether a product ID is a
        /// valid purchase.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }
}

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        void FinishPurchase();

        /// <summary>
        /// The result carries the product ID, and FinishPurchase completes it.
        /// </summary>
        string ProductId { get; } //in-app product id
    }
}
