/*
 * Runs one round of a letter-ball word game. At a fixed interval it clones a template ball at the
 * entrance and labels it from a six-letter queue, and the round ends when 20 spawned balls are in
 * play. Update calls, in order, the on-screen count, goal progress, the slow-motion timer, the
 * swipe detector, spawning, word scoring, the touch drag and list cleanup, so on the lift frame a
 * swipe still sees the held ball before the drag handler releases it. Touched balls are tracked by
 * their "C<n>" names in the static wordList groups; a group whose balls are all pushed left of x =
 * -8.08 is looked up in the dictionary text asset, scored and destroyed. Power-up charges live
 * only in label texts of the form "X<count>", while the goal level, goal progress, continues and
 * best score persist in PlayerPrefs. The public handlers spend those charges, open the hint list
 * of spellable words with time frozen, and show the game-over, score and goal panels.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// RequireComponent makes Unity add a CircleCollider2D to this object when the script is attached.
/// OnMouseDown and OnMouseDrag below only fire for an object that has a collider.
/// </summary>
[RequireComponent(typeof(CircleCollider2D))]
public class CreateCharacters : MonoBehaviour {

    /// <summary>
    /// Ball already in the scene. Start places it at newCharacter[0], and createNewCharacter clones
    /// whatever sits at index 0, so this object is the template for every spawned ball.
    /// </summary>
    public GameObject initialCharacter;
    /// <summary>
    /// Only its position is read, once in Start, to derive the spawn point.
    /// </summary>
    public GameObject startArrow;
    public GameObject characterText;
    public GameObject text;
    /// <summary>
    /// The spawn point is the arrow's position moved left by startCorrectionX and up by
    /// startCorrectionY. For an arrow at (5, 2) with corrections 1 and 0.5, balls appear at (4,
    /// 2.5).
    /// </summary>
    public float startCorrectionX;
    public float startCorrectionY;
    /// <summary>
    /// Seconds of scaled game time between spawns, compared with Time.time minus
    /// currentCharacterTime. Each regular spawn raises Time.timeScale by 0.01, so the same interval
    /// passes faster in real time as the round goes on.
    /// </summary>
    public float timeForNewCharacter;
    /// <summary>
    /// Time.time of the last spawn. It starts at 0, so the first clone appears as soon as Time.time
    /// passes timeForNewCharacter.
    /// </summary>
    private float currentCharacterTime;
    public float randomYOffset;
    public Vector3 startPosition;
    public TextMesh theText;
    /// <summary>
    /// Scratch value for the latest letter drawn by findSixRandomCharacters and createNewCharacter;
    /// only its last value survives between calls.
    /// </summary>
    public char randomCharacter;

    /// <summary>
    /// Balls in creation order, with the clone template at index 0. Destroyed balls become null
    /// entries that removeNullElsFromList strips at the end of each Update; most lookups here go by
    /// name through GameObject.Find rather than through this list.
    /// </summary>
    public List<GameObject> newCharacter = new List<GameObject>();

    private Rigidbody2D rb;
    private Vector3 offset;
    private int toggleMouse;
    /// <summary>
    /// Number n of the held ball "C&lt;n&gt;", or 0 when nothing is held. The drag handlers set it
    /// on the first frame of a press and clear it on release, and the swipe checks act only while
    /// it is above 0.
    /// </summary>
    public int tempClickedCharacter = 0;
    public GameObject word1;
    public GameObject leftWall;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    /// <summary>
    /// Groups of ball names, each inner list being one word under construction. Being static, it
    /// outlives a scene load, which is why the replay, menu and timed reload paths clear it.
    /// CheckAndAddToWordList adds a name only when no group holds it, and every lookup stops at the
    /// first match.
    /// </summary>
    public static List<List<string>> wordList = new List<List<string>>();

    /// <summary>
    /// Index in wordList of the group being dragged, looked up again on each frame of a hold; it
    /// stays -1 until the first lookup succeeds.
    /// </summary>
    private int tempIndex = -1;
    /// <summary>
    /// Offset from the held ball to the pointer in world units. The whole group is shifted by it,
    /// so the held ball lands under the pointer while the others keep their places relative to it.
    /// </summary>
    private Vector2 deltaPos = new Vector2(0, 0);
    private float mouseButtonPressTime;
    private float mouseButtonUpTime;
    /// <summary>
    /// Longest press, in seconds of scaled time, that checkFlickOnObjectTouch and
    /// checkFlickOnObject treat as a flick.
    /// </summary>
    public float flickDelay;
    /// <summary>
    /// Index in wordList of the group a left swipe pushes. It is set when a ball is picked and on
    /// each frame of a hold.
    /// </summary>
    public int tempClickedCharacterIndexX = 0;
    /// <summary>
    /// Highest ball number handed out so far. It starts at 1 for the template and only grows, so
    /// names are never reused, and a loop from 1 to this value visits every name that may still
    /// exist.
    /// </summary>
    public int newCharactersCount;
    public GameObject score;
    /// <summary>
    /// Score of this round. Rejected words subtract points with no floor, so it can go negative.
    /// </summary>
    private int scoreInt = 0;
    public GameObject debugText;
    private Vector3 pos;
    /// <summary>
    /// Frame countdown in checkFlickOnObjectTouch2 that decides when the swipe start point is moved
    /// up to the finger's current position.
    /// </summary>
    private float timeDelayForSecondPress = 5;
    /// <summary>
    /// Finger speed in screen pixels per second from the latest Began, Moved or Stationary frame.
    /// It is not recomputed on the Ended frame, so the release test uses the speed just before the
    /// finger lifted.
    /// </summary>
    float swipeSpeed;
    /// <summary>
    /// Time scale saved when slow motion starts and put back when it ends.
    /// </summary>
    float currentTimeScale = 1.0f;
    float currentTimeScaleHint = 1.0f;
    /// <summary>
    /// Handle of the running hint countdown, kept so hintClick can stop exactly that coroutine when
    /// the hint is closed early.
    /// </summary>
    IEnumerator hintCountDown;
    float currentTimeScaleBackButton = 1.0f;
    /// <summary>
    /// Time scale saved on game over, before the viable-word list stops time, and put back by a
    /// continue.
    /// </summary>
    float currentTimeScaleGameOver = 1.0f;
    /// <summary>
    /// Marker that follows the finger while pressed and is parked at (12, 0, 0) on release.
    /// </summary>
    public GameObject touchPointer;
    public GameObject wordTextDisplay;
    public GameObject scorePopup;
    public GameObject powerUpPopUp;
    public GameObject slowButton;
    /// <summary>
    /// Time.time when slow motion began. Time.time advances at the scaled rate, so the 3-second
    /// limit in removeSlowMotionIfPresent is 3 game seconds, about 15 real seconds at scale 0.2.
    /// </summary>
    public float slowMotionStartTime;
    /// <summary>
    /// Counts spawns; on every fifth one it resets to 0 and that ball gets the double-score tint.
    /// </summary>
    private int doubleLetterCount = 0;
    /// <summary>
    /// Set by StarCharacterClick and cleared by the next spawn, which then shows "?" instead of
    /// taking a letter from the queue.
    /// </summary>
    private bool starCharacter = false;
    private bool hintCanvasActive = false;
    public GameObject hintCanvas;
    public Text hintText;
    /// <summary>
    /// Dictionary lines in file order, scanned by both hint lists; the dictionary field holds the
    /// same lines for direct lookups.
    /// </summary>
    private string[] arrayOfTextFile;
    /// <summary>
    /// 0 until the game-over sequence runs; continueButtonClick sets it back to 0 so a later game
    /// over can run the sequence again.
    /// </summary>
    private int gameOverCount = 0;
    public Text upcomingText;
    /// <summary>
    /// Queue of the next letters shown in upcomingText. Slot 0 goes on the next spawned ball, the
    /// rest shift down one, and a fresh draw fills slot 5.
    /// </summary>
    private char[] sixRandomCharacters = new char[6];
    public Text hintTitleText;
    /// <summary>
    /// PlayerPrefs "Sound" value used as a multiplier on effect volume, so 0 mutes the effects.
    /// Both game-over sounds pass a fixed 1.0 and ignore it.
    /// </summary>
    private int audioOn;
    public GameObject countDownTimer;
    public Text scoreDisplayText;
    public GameObject scoreDisplayCanvas;
    private bool gameOverFlag = false;
    private bool backButtonActive = false;
    public Text scoreDisplayTitle;
    public GameObject continueCount;
    public GameObject continueDisplayCanvas;
    public Text goalsLevelTitle;
    public GameObject goalsCanvas;
    public Text goalsText;
    /// <summary>
    /// Copies read in Start; the goal logic reads and writes the PlayerPrefs keys directly rather
    /// than these fields.
    /// </summary>
    private int goalCount;
    private int goalCurrentLevel;
    private List<string> goalsStrings = new List<string>();
    private List<string> goalsPopupStrings = new List<string>();
    public GameObject goalPopupCanvas;
    public Text goalPopupText;
    /// <summary>
    /// Set true by goalPopupDisplay. Nothing in this class clears it, so at most one goal level can
    /// be completed per instance of this component.
    /// </summary>
    private bool goalAchievedFlag;
    public Text characterCountDownText;
    /// <summary>
    /// Spawned balls still in play: +1 per spawn, minus the word length when a group is scored or
    /// rejected, and -1 per swept ball. The template is never counted. Reaching 20 starts game
    /// over.
    /// </summary>
    private int onScreenPresentCharactersCount = 0;
    public AudioClip characterSelectAudio;
    public AudioClip negativeScoreAudio;
    public AudioClip newEntryAudio;
    public AudioClip positiveScoreAudio;
    public AudioClip swipeAudio;
    public AudioClip powerUpAudio;
    public AudioClip powerClickAudio;
    public AudioClip gameOverAudio;
    private AudioSource audioSource;
    public GameObject slowMotionCount;
    public GameObject removeObjectsCount;
    public GameObject starCharacterCount;
    public GameObject hintCount;
    /// <summary>
    /// Word lookup keyed by each line of the Dictionary text asset. Only ContainsKey is called, so
    /// the values carry no meaning.
    /// </summary>
    public Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
    /// <summary>
    /// Accepted words by length, filled by updateScoreDisplayVariables and shown on the score
    /// panel.
    /// </summary>
    private int twoLetterWords = 0;
    private int threeLetterWords = 0;
    private int fourLetterWords = 0;
    private int fiveLetterWords = 0;
    private int sixLetterWords = 0;
    /// <summary>
    /// Next score at which the star, slow-motion and sweep charges each go up by one. It steps by
    /// 300: 300, 600, 900 and so on.
    /// </summary>
    private int powerIncreaseAtScore = 300;
    /// <summary>
    /// Leaderboard id passed to Social.ReportScore.
    /// </summary>
    public string leaderboard = "LEADERBOARD_ID";
    void Start()
    {
        // Overlays start hidden. loadGoalCountTarget rewrites GoalCountTarget for the stored
        // level, so the stored target always matches this code's table when checkIfGoalIsAchieved
        // first compares against it.
        countDownTimer.SetActive(false);
        continueCount.SetActive(false);
        loadGoalCountTarget();
        continueDisplayCanvas.GetComponent<Canvas>().enabled = false;
        goalsCanvas.GetComponent<Canvas>().enabled = false;
        goalCount = PlayerPrefs.GetInt("GoalCount");
        goalCurrentLevel = PlayerPrefs.GetInt("GoalCurrentLevel");
        goalPopupCanvas.GetComponent<Canvas>().enabled = false;
        loadGoals();

        audioSource = GetComponent<AudioSource>();
        // A Music setting of 0 stops whatever this AudioSource is playing at start. Effects go
        // through PlayOneShot on the same source and are controlled by audioOn instead.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
        }

        audioOn = PlayerPrefs.GetInt("Sound");
        hintCanvas.GetComponent<Canvas>().enabled = false;
        scoreDisplayCanvas.GetComponent<Canvas>().enabled = false;
        scorePopup.SetActive(false);
        powerUpPopUp.SetActive(false);
        // The template enters the list at index 0, counts as ball 1 and is held still.
        newCharacter.Add(initialCharacter);
        newCharactersCount = 1;
        initialCharacter.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        startPosition = new Vector3(startArrow.transform.position.x - startCorrectionX, startArrow.transform.position.y + startCorrectionY, startArrow.transform.position.z);
        // Lines are split only on CRLF, so a file saved with bare LF line ends would become a
        // single key. ToDictionary throws on a repeated key, so every line of the asset must be
        // unique. Lookups use lower-case words, so only lower-case entries can match.
        TextAsset textAsset = Resources.Load("Dictionary", typeof(TextAsset)) as TextAsset;
        dictionary = textAsset.text.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToDictionary(v => v, v => true);

        arrayOfTextFile = textAsset.text.Split(new string[] { "\r\n" }, StringSplitOptions.None);

        Debug.Log("Word is Present" + dictionary.ContainsKey("lavish"));
        // Fills the upcoming queue so the first spawn has a letter to take.
        findSixRandomCharacters();
    }

    // Update is called once per frame
    void Update()
    {
        // The order matters: checkFlickOnObjectTouch2 must run before checkMouseClickTouch,
        // because on the lift frame the touch handler sets tempClickedCharacter to 0 and the swipe
        // would no longer see a held ball. Null entries from balls destroyed this frame are
        // removed last.
        checkOnScreenCharacterCount();
        checkIfGoalIsAchieved();
        removeSlowMotionIfPresent();
        checkFlickOnObjectTouch2();
        createNewCharacter();
        checkIfWordIsGoal();
        checkMouseClickTouch();
        removeNullElsFromList(newCharacter);
    }

    /// <summary>
    /// Ends slow motion once 3 scaled seconds have passed since it began. A time scale of exactly 0
    /// is the hint or game-over pause and is left alone. At 1 or above the pitch is forced back to
    /// 1 on every frame.
    /// </summary>
    void removeSlowMotionIfPresent()
    {
        if (Time.timeScale < 1 && (Time.time - slowMotionStartTime) > 3 && Time.timeScale != 0)
        {
            // The scale saved at the start comes back, so any 0.01 steps added by spawns during
            // slow motion are replaced.
            Time.timeScale = currentTimeScale;
            audioSource.pitch = 1f;
        }
        else if (Time.timeScale >= 1)
        {
            audioSource.pitch = 1f;
        }
    }

    /// <summary>
    /// Each draw is a vowel 30% of the time and otherwise any of the 26 letters, so a vowel comes
    /// up with probability 0.3 + 0.7 × 5/26, about 0.43. 65 is the code of 'A', and the offsets 0,
    /// 4, 8, 14 and 20 give A, E, I, O and U.
    /// </summary>
    void findSixRandomCharacters()
    {
        float randomLetterOccurence = UnityEngine.Random.value;

        int[] vowelIndex = new int[5] { 0, 4, 8, 14, 20 };
        bool letterAccepted = false;

        if (randomLetterOccurence < 0.3f)
        {
            randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
        }
        else
        {
            randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
        }


        sixRandomCharacters[0] = randomCharacter;
        // Each later slot redraws until its letter differs from every slot filled so far, so the
        // six queued letters are always distinct.
        letterAccepted = false;
        while (!letterAccepted)
        {
            randomLetterOccurence = UnityEngine.Random.value;
            if (randomLetterOccurence < 0.3f)
            {
                randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
            }
            else
            {
                randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
            }
            if (sixRandomCharacters[0] != randomCharacter)
            {
                sixRandomCharacters[1] = randomCharacter;
                letterAccepted = true;
            }
        }
        letterAccepted = false;
        while (!letterAccepted)
        {
            randomLetterOccurence = UnityEngine.Random.value;
            if (randomLetterOccurence < 0.3f)
            {
                randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
            }
            else
            {
                randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
            }
            if (sixRandomCharacters[0] != randomCharacter && sixRandomCharacters[1] != randomCharacter)
            {
                sixRandomCharacters[2] = randomCharacter;
                letterAccepted = true;
            }
        }
        letterAccepted = false;
        while (!letterAccepted)
        {
            randomLetterOccurence = UnityEngine.Random.value;
            if (randomLetterOccurence < 0.3f)
            {
                randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
            }
            else
            {
                randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
            }
            if (sixRandomCharacters[0] != randomCharacter && sixRandomCharacters[1] != randomCharacter && sixRandomCharacters[2] != randomCharacter)
            {
                sixRandomCharacters[3] = randomCharacter;
                letterAccepted = true;
            }
        }
        letterAccepted = false;
        while (!letterAccepted)
        {
            randomLetterOccurence = UnityEngine.Random.value;
            if (randomLetterOccurence < 0.3f)
            {
                randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
            }
            else
            {
                randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
            }
            if (sixRandomCharacters[0] != randomCharacter && sixRandomCharacters[1] != randomCharacter && sixRandomCharacters[2] != randomCharacter && sixRandomCharacters[3] != randomCharacter)
            {
                sixRandomCharacters[4] = randomCharacter;
                letterAccepted = true;
            }
        }
        letterAccepted = false;
        while (!letterAccepted)
        {
            randomLetterOccurence = UnityEngine.Random.value;
            if (randomLetterOccurence < 0.3f)
            {
                randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
            }
            else
            {
                randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
            }
            if (sixRandomCharacters[0] != randomCharacter && sixRandomCharacters[1] != randomCharacter && sixRandomCharacters[2] != randomCharacter && sixRandomCharacters[3] != randomCharacter && sixRandomCharacters[4] != randomCharacter)
            {
                sixRandomCharacters[5] = randomCharacter;
                letterAccepted = true;
            }
        }
        // The queue is shown top to bottom from slot 5 down to slot 0, so the next letter sits
        // last and is coloured red through rich text.
        upcomingText.text = sixRandomCharacters[5].ToString() + "\n" + sixRandomCharacters[4] + "\n" + sixRandomCharacters[3]
         + "\n" + sixRandomCharacters[2] + "\n" + sixRandomCharacters[1] + "\n<color=#DF013A>"
         + sixRandomCharacters[0] + "</color>";
    }

    /// <summary>
    /// Runs every frame. Once the spawn interval has passed it clones the template at
    /// startPosition, names it, gives it a letter and colour, and switches off its collisions with
    /// the borders and the other balls.
    /// </summary>
    void createNewCharacter()
    {

        // In the last 0.3 scaled seconds before a spawn, the entrance arrow's reverse trigger is
        // set again on every frame of that window.
        if ((Time.time - currentCharacterTime) > (timeForNewCharacter - 0.3f))
        {
            GameObject.Find("Entrance Arrow").GetComponent<Animator>().SetTrigger("StartArrowReverseTrigger");
        }
        if ((Time.time - currentCharacterTime) > timeForNewCharacter)
        {
            currentCharacterTime = Time.time;
            // Instantiate copies newCharacter[0] with its current text, so the letter is
            // overwritten below. The clone's name "C<n>" is how every other method finds it.
            newCharacter.Add(Instantiate(newCharacter[0], startPosition, Quaternion.identity) as GameObject);
            newCharactersCount++;
            onScreenPresentCharactersCount++;
            newCharacter[newCharacter.Count - 1].name = "C" + newCharactersCount;
            audioSource.PlayOneShot(newEntryAudio, (1.0f) * audioOn);

            newCharacter[newCharacter.Count - 1].AddComponent<AudioSource>();


            // Letters of every live ball found by name, including the new clone, which still
            // carries the template's text at this point.
            char[] presentCharacters = new char[200];
            int i = 0;
            for (int j = 1; j <= newCharactersCount; j++)
            {
                if (GameObject.Find("C" + j) != null)
                {
                    presentCharacters[i] = GameObject.Find("C" + j).GetComponentInChildren<TextMesh>().text[0];
                    i = i + 1;

                }
            }
            // Unless a "?" ball is due, the clone takes queue slot 0 and a fresh letter is drawn
            // for slot 5. A candidate is accepted only when it matches at most one letter among
            // the live balls and the six queued letters. With E on one ball, a drawn E passes;
            // with E on a ball and also in the queue, it is drawn again.
            if (!starCharacter)
            {
                bool letterAccepted = false;
                while (!letterAccepted)
                {
                    float randomLetterOccurence = UnityEngine.Random.value;
                    int matchCount = 0;
                    int[] vowelIndex = new int[5] { 0, 4, 8, 14, 20 };
                    if (randomLetterOccurence < 0.3f)
                    {
                        randomCharacter = (char)(65 + vowelIndex[UnityEngine.Random.Range(0, 5)]);
                    }
                    else
                    {
                        randomCharacter = (char)(65 + UnityEngine.Random.Range(0, 26));
                    }

                    for (int j = 0; j < i; j++)
                    {
                        if (randomCharacter == presentCharacters[j])
                        {
                            matchCount = matchCount + 1;
                        }
                    }
                    for (int ind = 0; ind < 6; ind++)
                    {
                        if (randomCharacter == sixRandomCharacters[ind])
                        {
                            matchCount = matchCount + 1;
                        }
                    }
                    if (matchCount < 2)
                    {
                        letterAccepted = true;
                        break;
                    }
                }
                // Each regular spawn raises the global time scale by 0.01, so after 50 regular
                // spawns from 1.0 the game runs at 1.5. Spawns of a "?" ball skip this.
                Time.timeScale = Time.timeScale + 0.01f;
                newCharacter[newCharacter.Count - 1].GetComponentInChildren<TextMesh>().text = sixRandomCharacters[0] + "";
                for (int ind = 0; ind < 5; ind++)
                {
                    sixRandomCharacters[ind] = sixRandomCharacters[ind + 1];
                }
                sixRandomCharacters[5] = randomCharacter;
                upcomingText.text = sixRandomCharacters[5].ToString() + "\n" + sixRandomCharacters[4] + "\n" + sixRandomCharacters[3]
                    + "\n" + sixRandomCharacters[2] + "\n" + sixRandomCharacters[1] + "\n<color=#DF013A>"
                    + sixRandomCharacters[0] + "</color>";
            }


            // Every fifth spawn, "?" spawns included, is tinted with a red channel of 0.45. The
            // pick handlers test for that exact red to give the ball the selected double colour,
            // and scoring tests that colour's red of 0.04 to double the word, so both values have
            // to stay in step.
            doubleLetterCount++;
            if (doubleLetterCount > 4)
            {
                doubleLetterCount = 0;
                newCharacter[newCharacter.Count - 1].GetComponentInChildren<SpriteRenderer>().color = new Color(0.45f, 0.47f, 0.07f, 1.0f);
            }
            // A pending "?" ball overrides both letter and colour, including the double tint when
            // both fall on the same spawn; its red of 0.063 matches neither marker.
            if (starCharacter)
            {
                starCharacter = false;
                newCharacter[newCharacter.Count - 1].GetComponentInChildren<TextMesh>().text = "?";
                newCharacter[newCharacter.Count - 1].GetComponentInChildren<SpriteRenderer>().color = new Color(0.063f, 0.475f, 0.067f, 1.0f);
            }
            // New balls pass through the four borders and through every other ball for
            // box-against-box and box-against-circle pairs in both directions;
            // circle-against-circle pairs between balls are not ignored here.
            Physics2D.IgnoreCollision(leftWall.GetComponent<BoxCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<BoxCollider2D>());
            Physics2D.IgnoreCollision(GameObject.Find("Upper Border").GetComponent<BoxCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<BoxCollider2D>());
            Physics2D.IgnoreCollision(GameObject.Find("Right Border").GetComponent<BoxCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<BoxCollider2D>());
            Physics2D.IgnoreCollision(GameObject.Find("Down Border").GetComponent<BoxCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<BoxCollider2D>());
            for (int j = 1; j <= newCharactersCount; j++)
            {
                if (GameObject.Find("C" + j) != null)
                {
                    Physics2D.IgnoreCollision(GameObject.Find("C" + j).GetComponent<BoxCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<BoxCollider2D>());
                    Physics2D.IgnoreCollision(GameObject.Find("C" + j).GetComponent<CircleCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<BoxCollider2D>());
                    Physics2D.IgnoreCollision(GameObject.Find("C" + j).GetComponent<BoxCollider2D>(), newCharacter[newCharacter.Count - 1].GetComponent<CircleCollider2D>());
                }
            }

        }
    }

    /// <summary>
    /// Mouse form of the drag in checkMouseClickTouch. While time runs, the press frame picks the
    /// ball under the pointer and every held frame shifts that ball's whole group under the
    /// pointer; release drops it.
    /// </summary>
    void checkMouseClick()
    {
        if (Input.GetMouseButton(0) && Time.timeScale != 0)
        {
            pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            touchPointer.transform.position = new Vector3(pos.x, pos.y, 0);
            bool wordWontFitFlag = false;
            if (tempClickedCharacter == 0)
            {
                // A raycast with a zero direction acts as a point test and returns the collider
                // under the pointer, if any.
                RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
                if (hit.collider != null)
                {
                    for (int j = 1; j <= newCharactersCount; j++)
                    {
                        if (hit.collider.name == ("C" + j) && GameObject.Find("C" + j) != null)
                        {
                            tempClickedCharacter = j;

                            audioSource.PlayOneShot(characterSelectAudio, (0.5f) * audioOn);
                            Debug.Log(GameObject.Find("C" + j).GetComponentInChildren<TextMesh>().text + "is clicked by mouse");


                            Color oldColor = GameObject.Find("C" + j).GetComponentInChildren<SpriteRenderer>().color;
                            // A double ball (red 0.45) or one already in the selected double
                            // colour (red 0.04) becomes the red-0.04 colour that scoring reads as
                            // double; any other ball gets the plain selected colour.
                            if (oldColor.r == 0.45f || oldColor.r == 0.04f)
                            {
                                GameObject.Find("C" + j).GetComponent<SpriteRenderer>().color = new Color(0.04f, 0.45f, 0.95f, 1.0f);
                            }
                            else
                            {
                                GameObject.Find("C" + j).GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.35f, 0.54f, 1.0f);
                            }
                            rb = GameObject.Find("C" + j).GetComponent<Rigidbody2D>();
                            rb.velocity = new Vector2(0, 0);
                            deltaPos = new Vector2(pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);

                            //add character to wordlist
                            CheckAndAddToWordList(j);

                            bool findFlag = false;
                            for (int i = 0; i < wordList.Count; i++)
                            {
                                for (int k = 0; k < wordList[i].Count; k++)
                                {
                                    if (wordList[i][k] == "C" + j)
                                    {
                                        findFlag = true;
                                        tempIndex = i;
                                        break;
                                    }
                                }
                                if (findFlag) { break; }
                            }


                            if (findFlag)
                            {
                                for (int i = 0; i < wordList[tempIndex].Count; i++)
                                {
                                    rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                                    rb.transform.position = new Vector2(rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
                                    // If any ball of the group ends above y 4.12 or below y -3.9,
                                    // the vertical part of the move is undone for the whole group
                                    // and only the horizontal part stays.
                                    if (rb.transform.position.y > 4.12f || rb.transform.position.y < -3.9f)
                                    {
                                        wordWontFitFlag = true;
                                    }

                                }
                                if (wordWontFitFlag)
                                {
                                    for (int i = 0; i < wordList[tempIndex].Count; i++)
                                    {
                                        rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                                        rb.transform.position = new Vector2(rb.transform.position.x, rb.transform.position.y - deltaPos.y);
                                    }

                                }

                            }

                        }
                    }
                }
            }
            else if (tempClickedCharacter > 0)
            {
                bool findFlag = false;
                for (int i = 0; i < wordList.Count; i++)
                {
                    for (int j = 0; j < wordList[i].Count; j++)
                    {
                        if (wordList[i][j] == "C" + tempClickedCharacter)
                        {
                            findFlag = true;
                            tempIndex = i;
                            tempClickedCharacterIndexX = i;
                            break;
                        }
                    }
                    if (findFlag) { break; }
                }
                rb = GameObject.Find("C" + tempClickedCharacter).GetComponent<Rigidbody2D>();
                deltaPos = new Vector2(pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);
                for (int i = 0; i < wordList[tempIndex].Count; i++)
                {
                    rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                    rb.velocity = new Vector2(0, 0);
                    rb.transform.position = new Vector2(rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
                    if (rb.transform.position.y > 4.12f || rb.transform.position.y < -3.9f)
                    {
                        wordWontFitFlag = true;
                    }
                }
                if (wordWontFitFlag)
                {
                    for (int i = 0; i < wordList[tempIndex].Count; i++)
                    {
                        rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                        rb.transform.position = new Vector2(rb.transform.position.x, rb.transform.position.y - deltaPos.y);
                    }

                }



            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Release drops the ball, parks the pointer marker and plays a quieter click.
            tempClickedCharacter = 0;
            touchPointer.transform.position = new Vector3(12, 0, 0);


            audioSource.PlayOneShot(characterSelectAudio, (0.2f) * audioOn);
        }


    }

    /// <summary>
    /// Touch drag called from Update. Only the first touch is read, and nothing is picked or moved
    /// while the time scale is 0. The first frame of a press picks a ball and makes sure it is in a
    /// group; later frames drag that whole group.
    /// </summary>
    void checkMouseClickTouch()
    {
        if (Input.touchCount > 0 && Time.timeScale != 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                touchPointer.transform.position = new Vector3(pos.x, pos.y, 0);
                bool wordWontFitFlag = false;
                if (tempClickedCharacter == 0)
                {
                    RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
                    if (hit.collider != null)
                    {
                        // The hit collider is matched to a live ball by name; the loop keeps
                        // running after a match, which is harmless because names are unique.
                        for (int j = 1; j <= newCharactersCount; j++)
                        {
                            if (hit.collider.name == ("C" + j) && GameObject.Find("C" + j) != null)
                            {
                                tempClickedCharacter = j;

                                audioSource.PlayOneShot(characterSelectAudio, (0.5f) * audioOn);
                                Debug.Log(GameObject.Find("C" + j).GetComponentInChildren<TextMesh>().text + "is clicked by mouse");


                                Color oldColor = GameObject.Find("C" + j).GetComponentInChildren<SpriteRenderer>().color;
                                if (oldColor.r == 0.45f || oldColor.r == 0.04f)
                                {
                                    GameObject.Find("C" + j).GetComponent<SpriteRenderer>().color = new Color(0.04f, 0.45f, 0.95f, 1.0f);
                                }
                                else
                                {
                                    GameObject.Find("C" + j).GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.35f, 0.54f, 1.0f);
                                }
                                // Picking stops the ball and records the finger offset before
                                // CheckAndAddToWordList runs, so the offset is measured from where
                                // the ball was when touched.
                                rb = GameObject.Find("C" + j).GetComponent<Rigidbody2D>();
                                rb.velocity = new Vector2(0, 0);
                                deltaPos = new Vector2(pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);

                                //add character to wordlist
                                CheckAndAddToWordList(j);

                                // Finds the group that now holds the ball and shifts it at once by
                                // the offset, so the picked ball jumps under the finger on the
                                // same frame.
                                bool findFlag = false;
                                for (int i = 0; i < wordList.Count; i++)
                                {
                                    for (int k = 0; k < wordList[i].Count; k++)
                                    {
                                        if (wordList[i][k] == "C" + j)
                                        {
                                            findFlag = true;
                                            tempIndex = i;
                                            break;
                                        }
                                    }
                                    if (findFlag) { break; }
                                }


                                if (findFlag)
                                {
                                    for (int i = 0; i < wordList[tempIndex].Count; i++)
                                    {
                                        rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                                        rb.transform.position = new Vector2(rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
                                        // Keeps the group between y -3.9 and 4.12. For a ball at y
                                        // 4.0 with the finger at 4.3, the move would take it to
                                        // 4.3, above 4.12, so every member is moved back down by
                                        // 0.3 and only the sideways shift remains.
                                        if (rb.transform.position.y > 4.12f || rb.transform.position.y < -3.9f)
                                        {
                                            wordWontFitFlag = true;
                                        }

                                    }
                                    if (wordWontFitFlag)
                                    {
                                        for (int i = 0; i < wordList[tempIndex].Count; i++)
                                        {
                                            rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                                            rb.transform.position = new Vector2(rb.transform.position.x, rb.transform.position.y - deltaPos.y);
                                        }

                                    }

                                }

                            }
                        }
                    }
                }
                else if (tempClickedCharacter > 0)
                {
                    // The group is looked up again on every held frame because scoring can remove
                    // groups and shift their indexes between frames; tempClickedCharacterIndexX
                    // follows it for the swipe code.
                    bool findFlag = false;
                    for (int i = 0; i < wordList.Count; i++)
                    {
                        for (int j = 0; j < wordList[i].Count; j++)
                        {
                            if (wordList[i][j] == "C" + tempClickedCharacter)
                            {
                                findFlag = true;
                                tempIndex = i;
                                tempClickedCharacterIndexX = i;
                                break;
                            }
                        }
                        if (findFlag) { break; }
                    }
                    // A held ball whose word has scored is in no group, and nothing follows the finger.
                    if (!findFlag) { return; }
                    // The group follows the held ball rigidly: every member gets the same shift
                    // and a zero velocity on each frame, so physics cannot drift it away while it
                    // is held.
                    rb = GameObject.Find("C" + tempClickedCharacter).GetComponent<Rigidbody2D>();
                    deltaPos = new Vector2(pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);
                    for (int i = 0; i < wordList[tempIndex].Count; i++)
                    {
                        rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                        rb.velocity = new Vector2(0, 0);
                        rb.transform.position = new Vector2(rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
                        if (rb.transform.position.y > 4.12f || rb.transform.position.y < -3.9f)
                        {
                            wordWontFitFlag = true;
                        }
                    }
                    if (wordWontFitFlag)
                    {
                        for (int i = 0; i < wordList[tempIndex].Count; i++)
                        {
                            rb = GameObject.Find(wordList[tempIndex][i]).GetComponent<Rigidbody2D>();
                            rb.transform.position = new Vector2(rb.transform.position.x, rb.transform.position.y - deltaPos.y);
                        }

                    }



                }


            }
        }

        // Ended or Canceled drops the ball and parks the pointer marker. This runs even while the
        // time scale is 0, so lifting the finger during the hint pause still releases the ball.
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled))
        {
            tempClickedCharacter = 0;
            touchPointer.transform.position = new Vector3(12, 0, 0);


            audioSource.PlayOneShot(characterSelectAudio, (0.2f) * audioOn);
        }

    }

    /// <summary>
    /// Duration-based touch swipe: a touch lasting less than flickDelay scaled seconds, with a ball
    /// held, counts as a flick, and a leftward one sends the held group left at 5 units per second.
    /// </summary>
    void checkFlickOnObjectTouch()
    {

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                mouseButtonPressTime = Time.time;
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                mouseButtonUpTime = Time.time;


                if ((mouseButtonUpTime - mouseButtonPressTime) < flickDelay && tempClickedCharacter > 0)
                {

                    secondPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                    //create vector from the two points
                    currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                    //normalize the 2d vector
                    currentSwipe.Normalize();


                    //swipe upwards
                    if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                    {
                        Debug.Log("up swipe");
                    }
                    //swipe down
                    if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                    {
                        Debug.Log("down swipe");
                    }
                    //swipe left
                    if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                    {
                        Debug.Log("left swipe");
                        for (int i = 0; i < wordList[tempClickedCharacterIndexX].Count; i++)
                        {
                            rb = GameObject.Find(wordList[tempClickedCharacterIndexX][i]).GetComponent<Rigidbody2D>();
                            rb.velocity = new Vector2(-5, 0);
                        }
                    }
                    //swipe right
                    if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                    {
                        Debug.Log("right swipe");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Speed-based touch swipe. While the finger is down it records speed and a start point; on
    /// lift, a speed above 1200 pixels per second with a ball held sends that ball's group left.
    /// </summary>
    void checkFlickOnObjectTouch2()
    {
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                // deltaPosition over deltaTime gives pixels per second. A deltaTime of 0 gives
                // infinity or NaN in float division rather than an exception, and NaN fails the
                // 1200 test.
                swipeSpeed = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    firstPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                    timeDelayForSecondPress = 10;
                }
                else
                {
                    // The start point is moved to the current finger position on the frame after
                    // the counter falls below 0, which is about every 11 frames of a long press.
                    // The direction therefore reflects recent motion rather than where the touch
                    // began: a slow drag to the right ending in a quick flick to the left reads as
                    // a left swipe.
                    if (timeDelayForSecondPress < 0)
                    {
                        firstPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                        timeDelayForSecondPress = 10;
                    }

                    timeDelayForSecondPress = timeDelayForSecondPress - 1;
                }


                mouseButtonPressTime = Time.time;
            }

        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                mouseButtonUpTime = Time.time;

                secondPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                debugText.GetComponent<TextMesh>().text = " ";
                // A left swipe gives every ball in group tempClickedCharacterIndexX a velocity of
                // (-5, 0) and plays the swipe sound once per ball.
                if (swipeSpeed > 1200 && tempClickedCharacter > 0)
                {
                    //create vector from the two points
                    currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                    //normalize the 2d vector
                    currentSwipe.Normalize();


                    //swipe upwards
                    if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                    {
                        Debug.Log("up swipe");
                    }
                    //swipe down
                    if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                    {
                        Debug.Log("down swipe");
                    }
                    //swipe left
                    if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                    {
                        Debug.Log("left swipe");
                        for (int i = 0; i < wordList[tempClickedCharacterIndexX].Count; i++)
                        {
                            rb = GameObject.Find(wordList[tempClickedCharacterIndexX][i]).GetComponent<Rigidbody2D>();
                            rb.velocity = new Vector2(-5, 0);
                            audioSource.PlayOneShot(swipeAudio, 1.0f * audioOn);
                        }
                    }
                    //swipe right
                    if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                    {
                        Debug.Log("right swipe");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity's overloaded == makes destroyed objects compare equal to null, so this also drops
    /// balls that were destroyed while references to them remained.
    /// </summary>
    void removeNullElsFromList(List<GameObject> list)
    {
        list.RemoveAll(item => item == null);
    }

    /// <summary>
    /// Makes ball i a member of some group. If a group already names it, that group's index goes
    /// into tempClickedCharacterIndexX; otherwise a new one-name group is appended and every
    /// grouped ball is set to pass through the left wall.
    /// </summary>
    void CheckAndAddToWordList(int i)
    {
        bool checkFlag = false;
        if (wordList.Count != 0)
        {
            for (int x = 0; x < wordList.Count; x++)
            {
                for (int y = 0; y < wordList[x].Count; y++)
                {
                    if (wordList[x][y] == "C" + i)
                    {

                        checkFlag = true;
                        tempClickedCharacterIndexX = x;
                        break;

                    }
                }
                if (checkFlag) { break; }

            }
            if (!checkFlag)
            {
                wordList.Add(new List<string>());
                wordList[wordList.Count - 1].Add("C" + i);
                IgnoreLeftCollisionWithWord();
                tempClickedCharacterIndexX = wordList.Count - 1;
            }
        }
        else
        {
            wordList.Add(new List<string>());
            wordList[wordList.Count - 1].Add("C" + i);
            IgnoreLeftCollisionWithWord();
        }
    }

    /// <summary>
    /// Reapplies the left-wall ignore to the circle collider of every grouped ball, not only the
    /// newest one.
    /// </summary>
    void IgnoreLeftCollisionWithWord()
    {
        for (int i = 0; i < wordList.Count; i++)
        {
            for (int j = 0; j < wordList[i].Count; j++)
            {
                Physics2D.IgnoreCollision(leftWall.GetComponent<BoxCollider2D>(), GameObject.Find(wordList[i][j]).GetComponent<CircleCollider2D>());
            }
        }
    }

    /// <summary>
    /// Scores each group whose balls are all at x -8.08 or further left. checkifWordisPresent
    /// removes the group, so the next group shifts into index i and is skipped until the following
    /// frame.
    /// </summary>
    void checkIfWordIsGoal()
    {
        bool flag = true;
        int goalWordListIndex = -1;

        if (wordList.Count > 0)
        {
            for (int i = 0; i < wordList.Count; i++)
            {

                flag = true;
                goalWordListIndex = i;
                for (int j = 0; j < wordList[i].Count; j++)
                {
                    if (GameObject.Find(wordList[i][j]).GetComponent<Transform>().position.x > -8.08f)
                    {

                        flag = false;
                        goalWordListIndex = -1;
                    }
                }
                if (flag)
                {
                    Debug.Log("Goal");
                    checkifWordisPresent(goalWordListIndex);



                }
            }
        }
    }

    /// <summary>
    /// Mouse form of the duration flick: a press shorter than flickDelay with a ball held counts,
    /// and a leftward one pushes the group left at 5 units per second with a swipe sound per ball.
    /// </summary>
    void checkFlickOnObject()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            mouseButtonPressTime = Time.time;
        }
        if (Input.GetMouseButtonUp(0))
        {
            mouseButtonUpTime = Time.time;


            if ((mouseButtonUpTime - mouseButtonPressTime) < flickDelay && tempClickedCharacter > 0)
            {

                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                //create vector from the two points
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                //normalize the 2d vector
                currentSwipe.Normalize();

                //swipe upwards
                if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("up swipe");
                }
                //swipe down
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("down swipe");
                }
                //swipe left
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("left swipe");
                    for (int i = 0; i < wordList[tempClickedCharacterIndexX].Count; i++)
                    {
                        rb = GameObject.Find(wordList[tempClickedCharacterIndexX][i]).GetComponent<Rigidbody2D>();
                        rb.velocity = new Vector2(-5, 0);
                        audioSource.PlayOneShot(swipeAudio, 1.0f * audioOn);

                    }
                }
                //swipe right
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("right swipe");
                }
            }
        }
    }

    /// <summary>
    /// Mouse swipe that refreshes firstPressPos on every held frame, so the vector covers only the
    /// movement since the last held frame. It passes the gate when that horizontal movement is
    /// greater than -0.2 pixels and a ball is held.
    /// </summary>
    void checkFlickOnObject2()
    {
        if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0))
        {

            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            mouseButtonPressTime = Time.time;


        }
        if (Input.GetMouseButtonUp(0))
        {
            mouseButtonUpTime = Time.time;

            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            if (((secondPressPos.x - firstPressPos.x) > -0.2f) && tempClickedCharacter > 0)
            {

                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                currentSwipe.Normalize();

                //swipe upwards
                if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("up swipe");
                }
                //swipe down
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("down swipe");
                }
                //swipe left
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("left swipe");
                    for (int i = 0; i < wordList[tempClickedCharacterIndexX].Count; i++)
                    {
                        rb = GameObject.Find(wordList[tempClickedCharacterIndexX][i]).GetComponent<Rigidbody2D>();
                        rb.velocity = new Vector2(-5, 0);
                        audioSource.PlayOneShot(swipeAudio, 1.0f * audioOn);

                    }
                }
                //swipe right
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("right swipe");
                }
            }
        }
    }


    /// <summary>
    /// Scores group wordIndexX. It reads each ball's first letter, destroys the balls and removes
    /// the group, then looks the letters up forwards and, failing that, backwards, trying all 26
    /// letters in place of a "?" ball. An accepted word of n letters adds n × (n − 1) × 5 points,
    /// doubled if any ball carries the selected double colour; a rejected one subtracts 5n. Either
    /// way the balls leave play.
    /// </summary>
    void checkifWordisPresent(int wordIndexX)
    {
        char[] presentCharacters = new char[wordList[wordIndexX].Count];
        int scoreMultiplier = 1;
        int wildCardIndex = -1;
        Color color = new Color(0, 0, 0, 0);
        for (int i = 0; i < wordList[wordIndexX].Count; i++)
        {
            // A red channel of exactly 0.04 marks a selected double ball. One such ball doubles
            // the whole word, and each one counts toward the double-ball goals of levels 6 and 18
            // whether or not the word is accepted.
            color = GameObject.Find(wordList[wordIndexX][i]).GetComponentInChildren<SpriteRenderer>().color;
            if (color.r == 0.04f)
            {
                scoreMultiplier = 2;
                if (PlayerPrefs.GetInt("GoalCurrentLevel") == 6)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (PlayerPrefs.GetInt("GoalCurrentLevel") == 18)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
            }
            presentCharacters[i] = GameObject.Find(wordList[wordIndexX][i]).GetComponentInChildren<TextMesh>().text[0];
            if (presentCharacters[i] == '?')
            {
                wildCardIndex = i;
            }
            // Destroy takes effect at the end of the frame, so these objects can still be found by
            // name for the rest of this frame.
            Destroy(GameObject.Find(wordList[wordIndexX][i]));
        }
        wordList.RemoveAt(wordIndexX);
        // With several "?" balls, wildCardIndex holds the last one; the earlier ones stay a
        // literal "?" in the lookup.
        if (wildCardIndex >= 0)
        {
            bool charFoundFlag = false;
            // The word is split around the wildcard so that each of 26 letters can be tried in its
            // place. For "c?t", beforeWildcard is "c" and afterWildcard is "t", and "cat"
            // matches on the letter a.
            string beforeWildcard = new string(presentCharacters, 0, wildCardIndex).ToLower();
            string afterWildcard = new string(presentCharacters, wildCardIndex + 1, presentCharacters.Length - (wildCardIndex + 1)).ToLower();
            String alphabets = "abcdefghijklmnopqrstuvwxyz";
            // The first letter in a-to-z order that forms a dictionary word wins, and the
            // displayed word is that filled-in form. For "ta?" the forward pass tries "taa"
            // through "taz".
            foreach (char alphabet in alphabets)
            {
                if (dictionary.ContainsKey(beforeWildcard + alphabet + afterWildcard))
                {

                    Debug.Log(beforeWildcard + alphabet + afterWildcard + " is Present");
                    updateScoreDisplayVariables(presentCharacters.Length);
                    // Three letters give 3 × 2 × 5 = 30 points, five give 100, and a doubled
                    // four-letter word gives 4 × 3 × 5 × 2 = 120. A one-letter group would score 0
                    // even when found.
                    scoreInt = scoreInt + (presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier);
                    score.GetComponent<TextMesh>().text = "Score: " + scoreInt;
                    audioSource.PlayOneShot(positiveScoreAudio, (1.0f) * audioOn);
                    wordTextDisplay.GetComponent<TextMesh>().text = "Word: " + (beforeWildcard + alphabet + afterWildcard).ToUpper();
                    StartCoroutine(scorePopupDisplay(presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier));

                    charFoundFlag = true;
                    onScreenPresentCharactersCount = onScreenPresentCharactersCount - presentCharacters.Length;
                    // Per-word goal counters for the current level: level 13 counts every accepted
                    // word, 7 two-letter words, 8 three-letter, 9 and 16 four-letter, 10 and 17
                    // five-letter, and 11 words longer than five. The same block follows each
                    // accepted branch below.
                    if (PlayerPrefs.GetInt("GoalCurrentLevel") == 13)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length == 2 && PlayerPrefs.GetInt("GoalCurrentLevel") == 7)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length == 3 && PlayerPrefs.GetInt("GoalCurrentLevel") == 8)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 9)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 10)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length > 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 11)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 16)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 17)
                    {
                        PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                    }
                    break;
                }
            }
            if (!charFoundFlag)
            {
                // Nothing matched forwards, so the letters are read right to left and the wildcard
                // index is mirrored as length − 1 − index. For "ta?", index 2 of 3 becomes 0,
                // giving "?at", which tries "aat" through "zat".
                Array.Reverse(presentCharacters);
                wildCardIndex = presentCharacters.Length - wildCardIndex - 1;
                beforeWildcard = new string(presentCharacters, 0, wildCardIndex).ToLower();
                afterWildcard = new string(presentCharacters, wildCardIndex + 1, presentCharacters.Length - (wildCardIndex + 1)).ToLower();
                foreach (char alphabet in alphabets)
                {
                    if (dictionary.ContainsKey(beforeWildcard + alphabet + afterWildcard))
                    {


                        Debug.Log(beforeWildcard + alphabet + afterWildcard + " is Present");
                        updateScoreDisplayVariables(presentCharacters.Length);
                        scoreInt = scoreInt + (presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier);
                        score.GetComponent<TextMesh>().text = "Score: " + scoreInt;
                        audioSource.PlayOneShot(positiveScoreAudio, (1.0f) * audioOn);
                        wordTextDisplay.GetComponent<TextMesh>().text = "Word: " + (beforeWildcard + alphabet + afterWildcard).ToUpper();
                        StartCoroutine(scorePopupDisplay(presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier));
                        charFoundFlag = true;
                        onScreenPresentCharactersCount = onScreenPresentCharactersCount - presentCharacters.Length;
                        if (PlayerPrefs.GetInt("GoalCurrentLevel") == 13)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length == 2 && PlayerPrefs.GetInt("GoalCurrentLevel") == 7)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length == 3 && PlayerPrefs.GetInt("GoalCurrentLevel") == 8)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 9)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 10)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length > 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 11)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 16)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 17)
                        {
                            PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                        }
                        break;
                    }
                }
            }
            if (!charFoundFlag)
            {
                // A miss costs 5 points per letter: a rejected three-letter group takes off 15,
                // and the popup shows -15.
                scoreInt = scoreInt - (presentCharacters.Length * 5);
                score.GetComponent<TextMesh>().text = "Score: " + scoreInt;
                Debug.Log("wordwithwildcardnot is not Present");
                audioSource.PlayOneShot(negativeScoreAudio, (1.0f) * audioOn);
                StartCoroutine(scorePopupDisplay(-1 * (presentCharacters.Length * 5)));
                onScreenPresentCharactersCount = onScreenPresentCharactersCount - presentCharacters.Length;
            }

        }
        else
        {
            // Without a wildcard the letters, in the group's list order, are tried as read and
            // then reversed, so balls listed as T, A, C also count for "cat". Array.Reverse works
            // in place, but the forward word is already built.
            string word = new string(presentCharacters).ToLower();
            Array.Reverse(presentCharacters);
            string reverseWord = new string(presentCharacters).ToLower();
            if (dictionary.ContainsKey(word))
            {
                Debug.Log(word + " is Present");
                updateScoreDisplayVariables(presentCharacters.Length);
                scoreInt = scoreInt + (presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier);
                score.GetComponent<TextMesh>().text = "Score: " + scoreInt;
                audioSource.PlayOneShot(positiveScoreAudio, (1.0f) * audioOn);
                wordTextDisplay.GetComponent<TextMesh>().text = "Word: " + word.ToUpper();
                StartCoroutine(scorePopupDisplay(presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier));
                onScreenPresentCharactersCount = onScreenPresentCharactersCount - presentCharacters.Length;

                if (PlayerPrefs.GetInt("GoalCurrentLevel") == 13)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 2 && PlayerPrefs.GetInt("GoalCurrentLevel") == 7)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 3 && PlayerPrefs.GetInt("GoalCurrentLevel") == 8)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 9)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 10)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length > 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 11)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 16)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 17)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
            }
            else if (dictionary.ContainsKey(reverseWord))
            {
                updateScoreDisplayVariables(presentCharacters.Length);
                scoreInt = scoreInt + (presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier);
                score.GetComponent<TextMesh>().text = "Score: " + scoreInt;
                Debug.Log(reverseWord + " is Present");
                audioSource.PlayOneShot(positiveScoreAudio, (1.0f) * audioOn);
                wordTextDisplay.GetComponent<TextMesh>().text = "Word: " + reverseWord.ToUpper();
                StartCoroutine(scorePopupDisplay(presentCharacters.Length * (presentCharacters.Length - 1) * 5 * scoreMultiplier));
                onScreenPresentCharactersCount = onScreenPresentCharactersCount - presentCharacters.Length;
                if (PlayerPrefs.GetInt("GoalCurrentLevel") == 13)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 2 && PlayerPrefs.GetInt("GoalCurrentLevel") == 7)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 3 && PlayerPrefs.GetInt("GoalCurrentLevel") == 8)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 9)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 10)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length > 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 11)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 4 && PlayerPrefs.GetInt("GoalCurrentLevel") == 16)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
                if (presentCharacters.Length == 5 && PlayerPrefs.GetInt("GoalCurrentLevel") == 17)
                {
                    PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
                }
            }
            else
            {
                scoreInt = scoreInt - (presentCharacters.Length * 5);
                score.GetComponent<TextMesh>().text = "Score: " + scoreInt;
                Debug.Log(word + " is not Present");
                audioSource.PlayOneShot(negativeScoreAudio, (1.0f) * audioOn);
                StartCoroutine(scorePopupDisplay(-1 * (presentCharacters.Length * 5)));
                onScreenPresentCharactersCount = onScreenPresentCharactersCount - presentCharacters.Length;
            }
        }
        // At most one grant per scored group. If a word lifts the score from 290 to 910, the
        // charges rise once and the threshold becomes 600, and the next scored group grants again
        // because 910 is still at or above it. A rejected word can also grant while the score
        // stays at or above the threshold. Hint charges are not raised here.
        if (scoreInt >= powerIncreaseAtScore)
        {

            powerIncreaseAtScore = powerIncreaseAtScore + 300;
            audioSource.PlayOneShot(powerUpAudio, (1.0f) * audioOn);
            StartCoroutine(powerUpPopUpDisplay());

            // The charge count is kept only in the label text "X<count>", and is read back from the
            // characters after the X.
            int chargeCount = int.Parse(starCharacterCount.GetComponent<TextMesh>().text.Substring(1));
            starCharacterCount.GetComponent<TextMesh>().text = "X" + (chargeCount + 1);
            // Each label must read "X" followed by an integer; int.Parse throws FormatException
            // otherwise, which would stop this grant partway through.
            chargeCount = int.Parse(slowMotionCount.GetComponent<TextMesh>().text.Substring(1));
            slowMotionCount.GetComponent<TextMesh>().text = "X" + (chargeCount + 1);
            chargeCount = int.Parse(removeObjectsCount.GetComponent<TextMesh>().text.Substring(1));
            removeObjectsCount.GetComponent<TextMesh>().text = "X" + (chargeCount + 1);
        }
    }


    /// <summary>
    /// Shows a signed result for 3 scaled seconds: green "+n" when positive, red otherwise, so a
    /// 0-point result appears as a red "0". Each call hides the popup when its own wait ends, so an
    /// earlier call can hide a newer value early, and the wait stands still while the time scale is
    /// 0.
    /// </summary>
    IEnumerator scorePopupDisplay(int score)
    {
        if (score > 0)
        {
            scorePopup.GetComponent<TextMesh>().text = "+" + score;
            scorePopup.GetComponent<TextMesh>().color = new Color(0.10f, 0.67f, 0.22f, 1.0f);
        }
        else
        {
            scorePopup.GetComponent<TextMesh>().text = score + "";
            scorePopup.GetComponent<TextMesh>().color = new Color(0.9f, 0.05f, 0.05f, 1.0f);
        }
        scorePopup.SetActive(true);
        yield return new WaitForSeconds(3f);
        scorePopup.SetActive(false);
    }
    /// <summary>
    /// Shows the power-up banner for 2 scaled seconds.
    /// </summary>
    IEnumerator powerUpPopUpDisplay()
    {
        powerUpPopUp.SetActive(true);
        yield return new WaitForSeconds(2f);
        powerUpPopUp.SetActive(false);
    }

    /// <summary>
    /// Unity sends OnMouseDown to this object when the pointer presses over its collider; this
    /// handler only logs.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("Mouse Down"); //Message in the Debug Console
    }

    /// <summary>
    /// Counts down in real time because the hint sets timeScale to 0, which would stall
    /// WaitForSeconds. When the count ends, it calls hintClick to close the hint if it is still
    /// open. A hint closed before that stops the count.
    /// </summary>
    IEnumerator countDownTimerDisplay(int timerValue)
    {
        if (timerValue > 0)
        {
            countDownTimer.GetComponent<TextMesh>().text = timerValue + "";
        }

        countDownTimer.SetActive(true);
        float pauseEndTime = Time.realtimeSinceStartup + timerValue;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            // The (int) cast truncates toward zero, so a 9-second count shows "9" from the first
            // assignment and then 8 down to 0. Each yield waits one frame, and frames keep coming
            // while the time scale is 0.
            timerValue = (int)(pauseEndTime - Time.realtimeSinceStartup);
            countDownTimer.GetComponent<TextMesh>().text = timerValue + "";
            yield return 0;
        }
        countDownTimer.SetActive(false);
        if (hintCanvasActive)
        {
            hintClick();
        }
    }

    private void OnMouseDrag()
    {
        Debug.Log("Mouse Drag"); //Message in the Debug Console
        // Moves the object carrying this script to the pointer's world position plus offset; with
        // offset at its default of zero, the object sits right under the pointer.
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);

        Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos) + offset;
        transform.position = objPos;
    }

    /// <summary>
    /// Spends a slow-motion charge only while time runs at 1 or faster, so it cannot stack on an
    /// active slow motion or act during a pause. It saves the current scale for the restore in
    /// removeSlowMotionIfPresent, drops the pitch to 0.8 and counts toward goal level 1.
    /// </summary>
    public void SlowMotionClick()
    {

        // Reads the charge count from the label.
        int chargeCount = int.Parse(slowMotionCount.GetComponent<TextMesh>().text.Substring(1));
        if (chargeCount > 0 && Time.timeScale >= 1.0f)
        {
            audioSource.PlayOneShot(powerClickAudio, (1.0f) * audioOn);
            audioSource.pitch = 0.8f;
            slowMotionStartTime = Time.time;
            currentTimeScale = Time.timeScale;
            Time.timeScale = 0.2f;
            slowMotionCount.GetComponent<TextMesh>().text = "X" + (chargeCount - 1);
            if (PlayerPrefs.GetInt("GoalCurrentLevel") == 1)
            {
                PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
            }
        }
    }

    /// <summary>
    /// Sweep power-up: destroys up to five "Character"-tagged balls that are in no group, skipping
    /// the one named C1, and counts toward goal level 2. The charge is spent even when nothing is
    /// removed, and which five go depends on the order FindGameObjectsWithTag returns.
    /// </summary>
    public void DestroyGameObjects()
    {

        int chargeCount = int.Parse(removeObjectsCount.GetComponent<TextMesh>().text.Substring(1));
        if (chargeCount > 0)
        {
            audioSource.PlayOneShot(powerClickAudio, (1.0f) * audioOn);

            removeObjectsCount.GetComponent<TextMesh>().text = "X" + (chargeCount - 1);
            if (PlayerPrefs.GetInt("GoalCurrentLevel") == 2)
            {
                PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
            }
            GameObject[] removeObjects = GameObject.FindGameObjectsWithTag("Character");
            bool checkInWordlist = false;
            int i = 0;
            foreach (GameObject removeObject in removeObjects)
            {
                checkInWordlist = false;
                for (int j = 0; j < wordList.Count; j++)
                {
                    for (int k = 0; k < wordList[j].Count; k++)
                    {
                        if (wordList[j][k] == removeObject.name)
                        {
                            checkInWordlist = true;
                            break;
                        }
                    }
                    if (checkInWordlist) { break; }
                }
                if (!checkInWordlist && removeObject.name != "C1")
                {
                    Destroy(removeObject);
                    i = i + 1;
                    onScreenPresentCharactersCount = onScreenPresentCharactersCount - 1;
                }
                // The cap is checked after every object, so the loop stops right after the fifth
                // removal.
                if (i == 5)
                {
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Arms a "?" ball for the next spawn. A second press before that spawn does nothing, so
    /// charges cannot be stacked. Counts toward goal level 4.
    /// </summary>
    public void StarCharacterClick()
    {
        int chargeCount = int.Parse(starCharacterCount.GetComponent<TextMesh>().text.Substring(1));
        if (chargeCount > 0 && !starCharacter)
        {
            if (PlayerPrefs.GetInt("GoalCurrentLevel") == 4)
            {
                PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
            }
            audioSource.PlayOneShot(powerClickAudio, (1.0f) * audioOn);
            starCharacter = true;
            starCharacterCount.GetComponent<TextMesh>().text = "X" + (chargeCount - 1);
        }
    }

    /// <summary>
    /// Reloads scene 1; the statements after the call still run. wordList is static and
    /// Time.timeScale is global, so both are reset, or the next round would start with stale groups
    /// and the last speed or pause.
    /// </summary>
    public void ReplayButtonClick()
    {
        Application.LoadLevel(1);
        wordList.Clear();
        Time.timeScale = 1;
    }
    /// <summary>
    /// Same reset as ReplayButtonClick, but loading scene 0.
    /// </summary>
    public void MenuButtonClick()
    {
        Application.LoadLevel(0);
        wordList.Clear();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Opens or closes the hint overlay. Opening costs one hint and freezes time. It then lists up
    /// to about 100 dictionary words that can be spelled from the balls on screen, using each
    /// letter no more often than it appears. A press while the hint is open closes it. While the
    /// game is over, nothing happens here.
    /// </summary>
    public void hintClick()
    {
        int chargeCount = int.Parse(hintCount.GetComponent<TextMesh>().text.Substring(1));
        if (!hintCanvasActive && chargeCount > 0 && !gameOverFlag)
        {
            int count = 0;
            hintTitleText.text = "Hint";
            audioSource.PlayOneShot(powerClickAudio, (1.0f) * audioOn);
            if (PlayerPrefs.GetInt("GoalCurrentLevel") == 3)
            {
                PlayerPrefs.SetInt("GoalCount", PlayerPrefs.GetInt("GoalCount") + 1);
            }
            // The scale in effect before the pause is saved so that closing the hint resumes the
            // round at the same speed.
            currentTimeScaleHint = Time.timeScale;
            hintCount.GetComponent<TextMesh>().text = "X" + (chargeCount - 1);
            Time.timeScale = 0;
            hintText.text = "\n";
            // Gathers letters from balls C2 upward, so the C1 template is left out, and a "?" ball
            // adds a character that no word letter can use.
            char[] presentCharacters = new char[200];
            int i = 0;
            for (int j = 2; j <= newCharactersCount; j++)
            {
                if (GameObject.Find("C" + j) != null)
                {
                    presentCharacters[i] = GameObject.Find("C" + j).GetComponentInChildren<TextMesh>().text[0];
                    i = i + 1;

                }
            }



            // Counts per capital letter, indexed by character code: slot 65 holds the number of A
            // balls and slot 90 the number of Z balls.
            int[] presentCharCount = new int[100];
            for (int l = 0x41; l <= 0x5a; l++)
            {
                int counter = 0;
                for (int k = 0; k < i; k++)
                {
                    if (l == presentCharacters[k])
                    {
                        counter++;
                    }
                }
                presentCharCount[l] = counter;
            }

            bool flag = true;

            // A line is listed when each of its lower-case letters occurs no more often than balls
            // bearing that capital. 97 to 122 are "a" to "z", and subtracting 32 gives the
            // matching capital's slot. With balls A, T and T, "tat" passes while "tact" fails for
            // lack of a C; characters outside a-z are not checked.
            foreach (string s in arrayOfTextFile)
            {
                flag = true;
                foreach (char c1 in s)
                {
                    int counter = 0;
                    foreach (char c2 in s)
                    {
                        if (c1 == c2)
                        {
                            counter++;
                        }
                    }
                    if (c1 >= 97 && c1 <= 122)
                    {
                        if (counter > presentCharCount[c1 - 32])
                        {
                            flag = false;
                            break;
                        }
                    }


                }
                if (flag)
                {
                    // Listed words get a capital first letter for display only.
                    hintText.text = hintText.text + "\n" + (Char.ToUpper(s[0]) + s.Substring(1));
                    count = count + 1;
                }
                // The test runs after each line, so the list stops at 101 words.
                if (count > 100)
                {
                    break;
                }
            }
            // Nothing was appended, so the text is still the single newline it started with.
            if (hintText.text == "\n")
            {
                hintText.text = "ZERO WORDS";
            }
            hintCanvasActive = true;
            hintCanvas.GetComponent<Canvas>().enabled = true;
            // A 9-second real-time countdown runs alongside the list.
            hintCountDown = countDownTimerDisplay(9);
            StartCoroutine(hintCountDown);

        }
        else if (hintCanvasActive && !gameOverFlag)
        {
            // Closing restores the pre-hint time scale, hides the timer and stops the countdown so
            // it cannot later close a hint opened afterwards.
            hintCanvasActive = false;
            hintCanvas.GetComponent<Canvas>().enabled = false;
            Time.timeScale = currentTimeScaleHint;
            countDownTimer.SetActive(false);
            StopCoroutine(hintCountDown);
        }



    }

    /// <summary>
    /// Same as hintClick, but used from game over. It shows no countdown and does not check
    /// gameOverFlag to open, so it can still open and close the overlay after the game has ended.
    /// Closing it then leaves time stopped.
    /// </summary>
    public void hintClickGameOver()
    {
        int chargeCount = int.Parse(hintCount.GetComponent<TextMesh>().text.Substring(1));
        // Uses the same letter counting and word listing as hintClick.
        if (!hintCanvasActive && chargeCount > 0)
        {
            int count = 0;
            audioSource.PlayOneShot(powerClickAudio, (1.0f) * audioOn);
            currentTimeScaleHint = Time.timeScale;
            hintCount.GetComponent<TextMesh>().text = "X" + (chargeCount - 1);
            Time.timeScale = 0;
            hintText.text = "\n";
            char[] presentCharacters = new char[200];
            int i = 0;
            for (int j = 2; j <= newCharactersCount; j++)
            {
                if (GameObject.Find("C" + j) != null)
                {
                    presentCharacters[i] = GameObject.Find("C" + j).GetComponentInChildren<TextMesh>().text[0];
                    i = i + 1;

                }
            }



            int[] presentCharCount = new int[100];
            for (int l = 0x41; l <= 0x5a; l++)
            {
                int counter = 0;
                for (int k = 0; k < i; k++)
                {
                    if (l == presentCharacters[k])
                    {
                        counter++;
                    }
                }
                presentCharCount[l] = counter;
            }

            bool flag = true;


            foreach (string s in arrayOfTextFile)
            {
                flag = true;
                foreach (char c1 in s)
                {
                    int counter = 0;
                    foreach (char c2 in s)
                    {
                        if (c1 == c2)
                        {
                            counter++;
                        }
                    }
                    if (c1 >= 97 && c1 <= 122)
                    {
                        if (counter > presentCharCount[c1 - 32])
                        {
                            flag = false;
                            break;
                        }
                    }

                }
                if (flag)
                {
                    hintText.text = hintText.text + "\n" + (Char.ToUpper(s[0]) + s.Substring(1));
                    count = count + 1;
                }
                if (count > 100)
                {
                    break;
                }
            }
            if (hintText.text == "\n")
            {
                hintText.text = "ZERO WORDS";
            }
            hintCanvasActive = true;
            hintCanvas.GetComponent<Canvas>().enabled = true;

        }
        else
        {
            // This branch also runs when no charge is left and nothing is open; it then only hides
            // the overlay and sets the time scale.
            hintCanvasActive = false;
            hintCanvas.GetComponent<Canvas>().enabled = false;
            Time.timeScale = gameOverFlag ? 0 : currentTimeScaleHint;
            countDownTimer.SetActive(false);
        }



    }

    /// <summary>
    /// Lazily yields orderings of word by inserting its first character at every position of each
    /// ordering of the rest: "ab" yields "ab" and "ba".
    /// </summary>
    public static IEnumerable<string> permute(string word)
    {

        if (word.Length > 1)
        {
            char charAtIndex = word[0];
            foreach (string subPermutation in permute(word.Substring(1)))
            {
                for (int index = 0; index <= subPermutation.Length; index++)
                {
                    string pre = subPermutation.Substring(0, index);
                    string post = subPermutation.Substring(index);

                    // Skipping an insert directly in front of an equal character keeps "aa" from
                    // being produced twice.
                    if (post.Length > 0 && charAtIndex == post[0])
                        continue;

                    yield return pre + charAtIndex + post;
                }
            }
        }
        else
        {
            yield return word;
        }
    }

    /// <summary>
    /// Runs the game-over sequence once, using gameOverCount as a latch.
    /// checkOnScreenCharacterCount calls it every frame while the screen is full.
    /// </summary>
    public void GameOverPossibleWords(bool gameOver)
    {
        if (gameOverCount == 0)
        {
            gameOverCount++;

            // Saved before hintClickGameOver sets the scale to 0, so a continue can resume at the
            // pre-game-over speed.
            currentTimeScaleGameOver = Time.timeScale;
            scoreDisplayTitle.text = "Game Over";
            hintTitleText.text = "Viable Words";

            // One hint charge is added and then spent by hintClickGameOver, so the viable-word
            // list appears even with none left: X0 becomes X1 and then X0 again. If a hint is
            // already open at this moment, that call closes it instead and the added charge stays.
            int chargeCount = int.Parse(hintCount.GetComponent<TextMesh>().text.Substring(1));
            hintCount.GetComponent<TextMesh>().text = "X" + (chargeCount + 1);

            // Setting the flag before hintClickGameOver also blocks hintClick and
            // checkBackButtonPressAndroid from opening anything while the panels are shown.
            gameOverFlag = true;


            hintClickGameOver();
            if (PlayerPrefs.GetInt("HighestScore") < scoreInt)
            {
                PlayerPrefs.SetInt("HighestScore", scoreInt);
            }
            // After the stored best is raised, this test holds whenever this round tied or beat
            // the previous best. The score is then reported twice, once inside OnShowLeaderBoard
            // and once on the next line.
            if (PlayerPrefs.GetInt("HighestScore") <= scoreInt)
            {
                OnShowLeaderBoard();
            }
            OnAddScoreToLeaderBorad();

            scoreDisplayText.text = "  2 Letter Words: " + twoLetterWords + "\n  3 Letter Words: " + threeLetterWords
                + "\n  4 Letter Words: " + fourLetterWords + "\n  5 Letter Words: " + fiveLetterWords
                + "\n>5 Letter Words: " + sixLetterWords + "\n\n<color=cyan>Total Score: </color>" + scoreInt
                + "\n<color=cyan>Highest Score: </color>" + PlayerPrefs.GetInt("HighestScore");

            scoreDisplayCanvas.GetComponent<Canvas>().enabled = true;
            // The game-over sound plays at full volume regardless of audioOn.
            audioSource.PlayOneShot(gameOverAudio, 1.0f);

            // Continue is only offered while the board is under the limit. A continue leaves the
            // balls in place, so at 20 checkOnScreenCharacterCount would end the game again
            // straight away.
            if (onScreenPresentCharactersCount < 20)
            {
                continueCount.SetActive(true);

                continueCount.GetComponent<TextMesh>().text = "x" + PlayerPrefs.GetInt("ContinueCount");

                continueDisplayCanvas.GetComponent<Canvas>().enabled = true;
            }
            goalsCanvas.GetComponent<Canvas>().enabled = true;
            goalsLevelTitle.text = "Level " + PlayerPrefs.GetInt("GoalCurrentLevel");
            // GoalCurrentLevel indexes goalsStrings: levels 0 to 19, and 20 once all are completed.
            goalsText.text = goalsStrings[PlayerPrefs.GetInt("GoalCurrentLevel")];
            // Levels judged by score have a target of 0, so no progress line is shown for them.
            if (PlayerPrefs.GetInt("GoalCountTarget") > 0)
            {
                goalsText.text = goalsText.text + "\n\nCompleted: "
                    + PlayerPrefs.GetInt("GoalCount") + "/" + PlayerPrefs.GetInt("GoalCountTarget");
            }

        }
    }
    /// <summary>
    /// Spends one stored continue and undoes the game-over state: the latch and flag are cleared,
    /// the time scale saved at game over comes back, and the panels close. The balls stay where
    /// they were.
    /// </summary>
    public void continueButtonClick()
    {
        if (PlayerPrefs.GetInt("ContinueCount") > 0)
        {
            PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") - 1);
            audioSource.PlayOneShot(powerClickAudio, (1.0f) * audioOn);
            gameOverFlag = false;
            gameOverCount = 0;
            Time.timeScale = currentTimeScaleGameOver;
            scoreDisplayCanvas.GetComponent<Canvas>().enabled = false;
            hintCanvas.GetComponent<Canvas>().enabled = false;
            hintCanvasActive = false;
            continueDisplayCanvas.GetComponent<Canvas>().enabled = false;
            continueCount.SetActive(false);
            goalsCanvas.GetComponent<Canvas>().enabled = false;
        }
    }
    /// <summary>
    /// Waits 10 real seconds, which still pass while the time scale is 0, then reloads scene 1 and
    /// resets the static word groups and the time scale.
    /// </summary>
    IEnumerator GameOverWaitOver()
    {
        float pauseEndTime = Time.realtimeSinceStartup + 10;
        audioSource.PlayOneShot(gameOverAudio, 1.0f);
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        Application.LoadLevel(1);
        wordList.Clear();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Tallies accepted words by length for the score panel. Lengths 6 to 12 share the "&gt;5"
    /// count, and lengths outside 2 to 12 are not counted.
    /// </summary>
    private void updateScoreDisplayVariables(int length)
    {
        switch (length)
        {
            case 2:
                twoLetterWords = twoLetterWords + 1;
                break;
            case 3:
                threeLetterWords = threeLetterWords + 1;
                break;
            case 4:
                fourLetterWords = fourLetterWords + 1;
                break;
            case 5:
                fiveLetterWords = fiveLetterWords + 1;
                break;
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
                sixLetterWords = sixLetterWords + 1;
                break;
        }
    }

    /// <summary>
    /// Escape toggles the score and goal panels: the first press saves a new best score and shows
    /// them, the next hides them. Time keeps running while they are shown.
    /// </summary>
    private void checkBackButtonPress()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !backButtonActive)
        {
            if (PlayerPrefs.GetInt("HighestScore") < scoreInt)
            {
                PlayerPrefs.SetInt("HighestScore", scoreInt);
            }
            backButtonActive = true;
            scoreDisplayText.text = "  2 Letter Words: " + twoLetterWords + "\n  3 Letter Words: " + threeLetterWords
                + "\n  4 Letter Words: " + fourLetterWords + "\n  5 Letter Words: " + fiveLetterWords
                + "\n>5 Letter Words: " + sixLetterWords + "\n\n<color=cyan>Total Score: </color>" + scoreInt
                + "\n<color=cyan>Highest Score: </color>" + PlayerPrefs.GetInt("HighestScore");

            continueDisplayCanvas.GetComponent<Canvas>().enabled = false;
            continueCount.SetActive(false);
            scoreDisplayCanvas.GetComponent<Canvas>().enabled = true;
            goalsCanvas.GetComponent<Canvas>().enabled = true;
            goalsLevelTitle.text = "Level " + PlayerPrefs.GetInt("GoalCurrentLevel");
            goalsText.text = goalsStrings[PlayerPrefs.GetInt("GoalCurrentLevel")];
            if (PlayerPrefs.GetInt("GoalCountTarget") > 0)
            {
                goalsText.text = goalsText.text + "\n\nCompleted: "
                    + PlayerPrefs.GetInt("GoalCount") + "/" + PlayerPrefs.GetInt("GoalCountTarget");
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && backButtonActive)
        {

            backButtonActive = false;
            scoreDisplayCanvas.GetComponent<Canvas>().enabled = false;
            goalsCanvas.GetComponent<Canvas>().enabled = false;
        }
    }

    /// <summary>
    /// Button form of the toggle that also sets the panel title to "Score". It opens nothing during
    /// game over, and a later call closes whatever an earlier call opened.
    /// </summary>
    public void checkBackButtonPressAndroid()
    {
        if (!backButtonActive && !gameOverFlag)
        {
            scoreDisplayTitle.text = "Score";
            if (PlayerPrefs.GetInt("HighestScore") < scoreInt)
            {
                PlayerPrefs.SetInt("HighestScore", scoreInt);
            }
            backButtonActive = true;
            scoreDisplayText.text = "  2 Letter Words: " + twoLetterWords + "\n  3 Letter Words: " + threeLetterWords
                + "\n  4 Letter Words: " + fourLetterWords + "\n  5 Letter Words: " + fiveLetterWords
                + "\n>5 Letter Words: " + sixLetterWords + "\n\n<color=cyan>Total Score: </color>" + scoreInt
                + "\n<color=cyan>Highest Score: </color>" + PlayerPrefs.GetInt("HighestScore");
            scoreDisplayCanvas.GetComponent<Canvas>().enabled = true;
            continueCount.SetActive(false);
            continueDisplayCanvas.GetComponent<Canvas>().enabled = false;
            goalsCanvas.GetComponent<Canvas>().enabled = true;
            goalsLevelTitle.text = "Level " + PlayerPrefs.GetInt("GoalCurrentLevel");
            goalsText.text = goalsStrings[PlayerPrefs.GetInt("GoalCurrentLevel")];
            if (PlayerPrefs.GetInt("GoalCountTarget") > 0)
            {
                goalsText.text = goalsText.text + "\n\nCompleted: "
                    + PlayerPrefs.GetInt("GoalCount") + "/" + PlayerPrefs.GetInt("GoalCountTarget");
            }
        }
        else if (backButtonActive)
        {
            backButtonActive = false;
            scoreDisplayCanvas.GetComponent<Canvas>().enabled = false;
            goalsCanvas.GetComponent<Canvas>().enabled = false;
        }
    }

    /// <summary>
    /// Goal text and popup lists are indexed by GoalCurrentLevel 0 to 19. Their order has to match
    /// the cases in checkIfGoalIsAchieved and loadGoalCountTarget. The goal text has one more
    /// entry, for level 20, which completing level 19 reaches.
    /// </summary>
    private void loadGoals()
    {
        goalsStrings.Add("Score 50 points in One Game\n\nReward: 1 Continue");
        goalsStrings.Add("Use Slow Motion 5 times\n\nReward: 1 Continue");
        goalsStrings.Add("Use Sweep 5 times\n\nReward: 1 Continue");
        goalsStrings.Add("Use Hint 5 times\n\nReward: 1 Continue");
        goalsStrings.Add("Use ? Character 5 times\n\nReward: 1 Continue");


        goalsStrings.Add("Score 600 points in One Game\n\nReward: 2 Continues");
        goalsStrings.Add("Create 20 words using Double word Characters(Green Balls)\n\nReward: 3 Continues");
        goalsStrings.Add("Create Twenty 2 letter Words\n\nReward: 1 Continue");
        goalsStrings.Add("Create Twenty 3 letter Words\n\nReward: 2 Continues");
        goalsStrings.Add("Create Twenty 4 letter Words\n\nReward: 3 Continues");

        goalsStrings.Add("Create Five 5 letter Words\n\nReward: 2 Continues");
        goalsStrings.Add("Create Five more than 5 letter Words\n\nReward: 3 Continues");
        goalsStrings.Add("Score 2000 points in One Game\n\nReward: 3 Continues");
        goalsStrings.Add("Create 200 words\n\nReward: 5 Continues");
        goalsStrings.Add("Score 3000 points in One Game\n\nReward: 5 Continues");

        goalsStrings.Add("Score 5000 points in One Game\n\nReward: 10 Continues");
        goalsStrings.Add("Create Fifty 4 letter words\n\nReward: 5 Continues");
        goalsStrings.Add("Create Fifty 5 letter words\n\nReward: 10 Continues");
        goalsStrings.Add("Create 50 words using Double Word Characters(Green Balls)\n\nReward: 5 Continues");
        goalsStrings.Add("Score 10000 points in One Game\n\nReward: 20 Continues");
        goalsStrings.Add("All Goals Completed");


        //popup


        goalsPopupStrings.Add("Score 50 points Completed");
        // goalsPopupStrings has 20 entries, one per level 0 to 19; goalPopupDisplay reads it
        // before raising the level, so level 20 never indexes it.
        goalsPopupStrings.Add("Use 5 Slow Motions Completed");
        goalsPopupStrings.Add("Use 5 Sweeps Completed");
        goalsPopupStrings.Add("Use 5 Hints Completed");
        goalsPopupStrings.Add("Use 5 ? Characters Completed");


        goalsPopupStrings.Add("Score 600 points Completed");
        goalsPopupStrings.Add("Create 20 Double words Completed");
        goalsPopupStrings.Add("Create 2 letter Words Completed");
        goalsPopupStrings.Add("Create 3 letter Words Completed");
        goalsPopupStrings.Add("Create 4 letter Words Completed");

        goalsPopupStrings.Add("Create 5 letter Words Completed");
        goalsPopupStrings.Add("Create >5 letter Words Completed");
        goalsPopupStrings.Add("Score 2000 points Completed");
        goalsPopupStrings.Add("Create 20 words Completed");
        goalsPopupStrings.Add("Score 3000 points Completed");

        goalsPopupStrings.Add("Score 5000 points Completed");
        goalsPopupStrings.Add("Create 4 letter words Completed");
        goalsPopupStrings.Add("Create 5 letter words Completed");
        goalsPopupStrings.Add("Create 50 Double Words Completed");
        goalsPopupStrings.Add("Score 10000 points Completed");
    }

    /// <summary>
    /// Until a goal is met, tests the stored level's goal on every frame. Levels 0, 5, 12, 14, 15
    /// and 19 compare this round's score with a fixed bar; the rest compare the persistent
    /// GoalCount with GoalCountTarget. GoalCurrentLevel 20, reached after the last goal, matches no
    /// case.
    /// </summary>
    private void checkIfGoalIsAchieved()
    {
        if (!goalAchievedFlag)
        {
            switch (PlayerPrefs.GetInt("GoalCurrentLevel"))
            {
                case 0:
                    if (scoreInt >= 50)
                    {
                        // StartCoroutine runs goalPopupDisplay up to its first yield at once, so
                        // goalAchievedFlag is already set and the level already raised when the
                        // reward line runs; the reward still follows the case that matched, here
                        // one continue.
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 1);
                    }
                    break;
                case 1:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 1);
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 1);
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 1);
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 1);
                    }
                    break;
                case 5:
                    if (scoreInt >= 600)
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 2);
                    }
                    break;
                case 6:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 3);
                    }
                    break;
                case 7:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 1);
                    }
                    break;
                case 8:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 2);
                    }
                    break;
                case 9:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 3);
                    }
                    break;
                case 10:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 2);
                    }
                    break;
                case 11:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 3);
                    }
                    break;
                case 12:
                    if (scoreInt >= 2000)
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 3);
                    }
                    break;
                case 13:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 5);
                    }
                    break;
                case 14:
                    if (scoreInt >= 3000)
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 5);
                    }
                    break;
                case 15:
                    if (scoreInt >= 5000)
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 10);
                    }
                    break;
                case 16:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 5);
                    }
                    break;
                case 17:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 10);
                    }
                    break;
                case 18:
                    if (PlayerPrefs.GetInt("GoalCount") >= PlayerPrefs.GetInt("GoalCountTarget"))
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 5);
                    }
                    break;
                case 19:
                    if (scoreInt >= 10000)
                    {
                        StartCoroutine(goalPopupDisplay());
                        PlayerPrefs.SetInt("ContinueCount", PlayerPrefs.GetInt("ContinueCount") + 20);
                    }
                    break;

            }

        }
    }
    /// <summary>
    /// Shows the completed goal's text for 8 scaled seconds. It reads the text before raising the
    /// level, then resets GoalCount and loads the next target; the flag guard keeps a second run
    /// from raising the level again.
    /// </summary>
    IEnumerator goalPopupDisplay()
    {
        goalPopupText.text = goalsPopupStrings[PlayerPrefs.GetInt("GoalCurrentLevel")];
        goalPopupCanvas.GetComponent<Canvas>().enabled = true;

        if (!goalAchievedFlag)
        {
            PlayerPrefs.SetInt("GoalCurrentLevel", PlayerPrefs.GetInt("GoalCurrentLevel") + 1);
            PlayerPrefs.SetInt("GoalCount", 0);
            loadGoalCountTarget();
        }


        goalAchievedFlag = true;

        yield return new WaitForSeconds(8f);
        goalPopupCanvas.GetComponent<Canvas>().enabled = false;
    }


    /// <summary>
    /// Stores the count target for the current level. A target of 0 marks levels judged by score;
    /// level 20 has no case, so the 0 left from level 19 stays.
    /// </summary>
    void loadGoalCountTarget()
    {
        switch (PlayerPrefs.GetInt("GoalCurrentLevel"))
        {
            case 0:
                PlayerPrefs.SetInt("GoalCountTarget", 0);
                break;
            case 1:
                PlayerPrefs.SetInt("GoalCountTarget", 5);
                break;
            case 2:
                PlayerPrefs.SetInt("GoalCountTarget", 5);
                break;
            case 3:
                PlayerPrefs.SetInt("GoalCountTarget", 5);
                break;
            case 4:
                PlayerPrefs.SetInt("GoalCountTarget", 5);
                break;
            case 5:
                PlayerPrefs.SetInt("GoalCountTarget", 0);
                break;
            case 6:
                PlayerPrefs.SetInt("GoalCountTarget", 20);
                break;
            case 7:
                PlayerPrefs.SetInt("GoalCountTarget", 20);
                break;
            case 8:
                PlayerPrefs.SetInt("GoalCountTarget", 20);
                break;
            case 9:
                PlayerPrefs.SetInt("GoalCountTarget", 20);
                break;
            case 10:
                PlayerPrefs.SetInt("GoalCountTarget", 5);
                break;
            case 11:
                PlayerPrefs.SetInt("GoalCountTarget", 5);
                break;
            case 12:
                PlayerPrefs.SetInt("GoalCountTarget", 0);
                break;
            case 13:
                PlayerPrefs.SetInt("GoalCountTarget", 200);
                break;
            case 14:
                PlayerPrefs.SetInt("GoalCountTarget", 0);
                break;
            case 15:
                PlayerPrefs.SetInt("GoalCountTarget", 0);
                break;
            case 16:
                PlayerPrefs.SetInt("GoalCountTarget", 50);
                break;
            case 17:
                PlayerPrefs.SetInt("GoalCountTarget", 50);
                break;
            case 18:
                PlayerPrefs.SetInt("GoalCountTarget", 50);
                break;
            case 19:
                PlayerPrefs.SetInt("GoalCountTarget", 0);
                break;

        }
    }

    /// <summary>
    /// Shows how many more balls can arrive before the limit of 20: with 16 in play it shows a red
    /// 4. From 20 on, the game-over sequence is requested on every frame.
    /// </summary>
    void checkOnScreenCharacterCount()
    {
        characterCountDownText.text = "" + (20 - onScreenPresentCharactersCount);
        if (onScreenPresentCharactersCount > 15)
        {
            characterCountDownText.text = "<color=#DF013A>" + characterCountDownText.text + "</color>";
        }
        if (onScreenPresentCharactersCount >= 20)
        {
            GameOverPossibleWords(true);
        }
    }


    /// <summary>
    /// Reports the best score, then opens the platform leaderboard UI.
    /// </summary>
    public void OnShowLeaderBoard()
    {

        OnAddScoreToLeaderBorad();
        Social.ShowLeaderboardUI();
    }
    /// <summary>
    /// Reports the stored best score rather than this round's, and only for an authenticated local
    /// user; the callback only logs whether the report succeeded.
    /// </summary>
    public void OnAddScoreToLeaderBorad()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(PlayerPrefs.GetInt("HighestScore"), leaderboard, success =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }

}
