/*
 * Runs the guided tutorial of a letter-ball word game. It spawns lettered balls on a timer, lets
 * the player grab and drag them, or flick them left, in groups kept in CreateCharacters.wordList,
 * and scores a group once every member has passed x = -8.08. Scoring checks the group's letters
 * forward, reversed or with a '?' wildcard against a dictionary loaded from Resources. Update
 * drives everything each frame in a fixed order, through shared fields such as
 * tempClickedCharacter and tempClickedCharacterIndexX. Progress is a string state machine in
 * tutorialPoint: display states pause the game and show the rules panel, ResumeButtonClick moves
 * each one to its action state, and player actions or real-time waits advance it again. Power
 * charges exist only as "X<digit>" text on TextMesh objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Unity sends OnMouseDown and OnMouseDrag only to objects with a collider, so this attribute makes
/// sure a CircleCollider2D is present.
/// </summary>
[RequireComponent(typeof(CircleCollider2D))]
public class CreateCharactersDemo : MonoBehaviour {

	public GameObject initialCharacter;
	public GameObject startArrow;
	public GameObject characterText;
	public GameObject text;

	/// <summary>
	/// Element 0 is the template cloned for every spawn. Destroyed balls are not removed here; they
	/// stay as null entries until removeNullElsFromList purges them.
	/// </summary>
	public List<GameObject> newCharacter = new List<GameObject>();
	public float startCorrectionX;
	public float startCorrectionY;
	/// <summary>
	/// Spawn interval in scaled seconds. It is measured against Time.time, so no timed spawn
	/// happens while timeScale is 0.
	/// </summary>
	public float timeForNewCharacter;
	/// <summary>
	/// Time.time of the last spawn. It starts at 0, so the first timed spawn comes
	/// timeForNewCharacter seconds into the scene.
	/// </summary>
	float currentCharacterTime;
	public float randomYOffset;
	public Vector3 startPosition;
	public TextMesh theText;
	public char randomCharacter;
	public Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
	Rigidbody2D rb;
	/// <summary>
	/// Index in CreateCharacters.wordList of the group being dragged, written by the search loops
	/// in the input methods.
	/// </summary>
	int tempIndex = -1;
	Vector3 offset;
	int toggleMouse;
	/// <summary>
	/// Number n of the held ball "Cn", or 0 when nothing is held. The flick methods only act while
	/// it is above 0.
	/// </summary>
	public int tempClickedCharacter;
	Vector2 deltaPos = new Vector2(0, 0);
	public GameObject word1;
	public GameObject leftWall;
	public GameObject gameRulesCanvas;
	public Text tutorialText;

	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	float mouseButtonPressTime;
	float mouseButtonUpTime;
	public float flickDelay;

	/// <summary>
	/// Group index of the held ball, set by CheckAndAddToWordList and by the drag search. The flick
	/// methods push every ball in this group.
	/// </summary>
	public int tempClickedCharacterIndexX;
	/// <summary>
	/// Highest ball number created so far. Spawned balls are named C2, C3 and so on, so loops over
	/// 1..newCharactersCount probe every name and skip destroyed ones because GameObject.Find
	/// returns null for them.
	/// </summary>
	public int newCharactersCount;
	public GameObject score;
	int scoreInt = 0;
	public GameObject debugText;
	/// <summary>
	/// A frame countdown, decremented once per frame by checkFlickOnObjectTouch2, not a time in
	/// seconds.
	/// </summary>
	float timeDelayForSecondPress = 5.0f;

	Vector3 pos;

	/// <summary>
	/// Scale that slow motion returns to when it ends. It is saved by SlowMotionClick just before
	/// the scale drops to 0.2.
	/// </summary>
	float currentTimeScale = 1.0f;
	/// <summary>
	/// Scale saved when the hint opens, restored when hintClick closes the hint.
	/// </summary>
	float currentTimeScaleHint = 1.0f;
	IEnumerator hintCountDown;
	float swipeSpeed;
	public GameObject touchPointer;
	public GameObject wordTextDisplay;
	public GameObject scorePopup;
	public GameObject powerUpPopUp;
	public GameObject slowButton;
	public float slowMotionStartTime;
	/// <summary>
	/// Counts spawns so that every fifth ball gets the special tint.
	/// </summary>
	int doubleLetterCount = 0;
	/// <summary>
	/// Set by StarCharacterClick and consumed by the next spawn, which becomes a '?' ball.
	/// </summary>
	bool starCharacter = false;
	bool hintCanvasActive = false;
	public GameObject hintCanvas;
	public Text hintText;
	string[] arrayOfTextFile;
	int gameOverCount = 0;

	/// <summary>
	/// Queue of upcoming letters. Index 0 goes to the next spawned ball, and index 5 is the newest
	/// random pick.
	/// </summary>
	char[] sixRandomCharacters = new char[6];
	public Text upcomingText;
	/// <summary>
	/// Multiplies every one-shot volume, so a stored 0 silences all effects.
	/// </summary>
	int audioOn;

	/// <summary>
	/// Current tutorial step. tutorialPointTemp holds the step to return to after the GAMEOVER
	/// warning.
	/// </summary>
	string tutorialPoint = "START";
	string tutorialPointTemp = "START";

	/// <summary>
	/// Spawn budget for the INSERTOBJECTS step. createNewCharacter spends one per frame.
	/// </summary>
	int insertObjectsCount = 10;
	public GameObject countDownTimer;
	public GameObject goalAreaText;
	public GameObject hintArrow;
	public GameObject slowMotionArrow;
	public GameObject removeObjectsArrow;
	public GameObject starCharacterArrow;
	public GameObject gameRulesCanvasPanel;

	/// <summary>
	/// Set to true by the real-time wait coroutines. The per-frame state checks consume and reset
	/// them to move past each power-up step.
	/// </summary>
	bool waitOver = false;
	bool waitOverSlowMotion = false;
	bool waitOverRemoveObjects = false;
	bool waitOverHint = false;
	bool waitOverStarCharacter = false;
	bool enableTouchOnBalls = false;

	/// <summary>
	/// Highest ball number the free-grab loop accepts. It starts at 3 (C1 to C3) and is raised to 4
	/// at the 'N' step, so balls numbered above 4 can't be picked up here.
	/// </summary>
	int clickEnableInt = 3;

	/// <summary>
	/// Score threshold for granting power charges. It rises by 300 each time it is crossed.
	/// </summary>
	int powerIncreaseAtScore = 300;

	public AudioClip characterSelectAudio;
	public AudioClip negativeScoreAudio;
	public AudioClip newEntryAudio;
	public AudioClip positiveScoreAudio;
	public AudioClip swipeAudio;
	public AudioClip powerUpAudio;
	public AudioClip powerClickAudio;
	public AudioClip gameOverAudio;

	AudioSource audioSource;

	public GameObject slowMotionCount;
	public GameObject removeObjectsCount;
	public GameObject starCharacterCount;
	public GameObject hintCount;

	// Use this for initialization
	void Start () {

		// Every tutorial overlay starts hidden. The per-frame state code re-enables the rules
		// panel for whichever step is current.
		gameRulesCanvas.GetComponent<Canvas> ().enabled = false;
		countDownTimer.SetActive (false);
		goalAreaText.SetActive (false);
		hintArrow.SetActive (false);
		slowMotionArrow.SetActive (false);
		starCharacterArrow.SetActive (false);
		removeObjectsArrow.SetActive (false);

		audioSource = GetComponent<AudioSource>();
		// A stored Music value of 0 stops this object's AudioSource. One-shot effects use the
		// separate Sound setting read next.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			if (audioSource.isPlaying) {
				audioSource.Stop ();
			}
		}

		audioOn = PlayerPrefs.GetInt("Sound");

		hintCanvas.GetComponent<Canvas> ().enabled = false;
		scorePopup.SetActive (false);
		powerUpPopUp.SetActive (false);
		// The initial ball becomes the spawn template. The count starts at 1, so the first spawn
		// is named C2.
		newCharacter.Add(initialCharacter);
		newCharactersCount = 1;
		initialCharacter.GetComponent<Rigidbody2D> ().velocity = new Vector2(0,0);
		// Spawn point is the arrow position shifted left by startCorrectionX and up by
		// startCorrectionY. For example, an arrow at (5, 2) with corrections 1 and 0.5 gives (4,
		// 2.5).
		startPosition = new Vector3(startArrow.transform.position.x - startCorrectionX, startArrow.transform.position.y + startCorrectionY, startArrow.transform.position.z);

		TextAsset textAsset = Resources.Load("Dictionary", typeof(TextAsset)) as TextAsset;
		// Each "\r\n"-separated line becomes a key. ToDictionary throws on duplicate keys, so the
		// file's lines must be unique. Lookups use lowercase words, so only lowercase lines can
		// match.
		dictionary = textAsset.text.Split(new string[] {"\r\n"}, System.StringSplitOptions.None).ToDictionary(v => v, v => true);
		// The same lines are kept in file order as an array, which the hint search walks.
		arrayOfTextFile = textAsset.text.Split(new string[] {"\r\n"}, System.StringSplitOptions.None);
	
		Debug.Log("Word is Present" + dictionary.ContainsKey("lavish"));

		// Fills the upcoming-letter queue before the first spawn reads slot 0.
		findSixRandomCharacters();
	}
	
	// Update is called once per frame
	void Update () {
		// Flick detection runs before checkMouseClickTouch. On the release frame
		// tempClickedCharacter is therefore still set when the swipe is judged, and is cleared
		// only afterwards.
		removeSlowMotionIfPresent ();

		checkFlickOnObjectTouch2 ();
		createNewCharacter();
		checkIfWordIsGoal();
		checkMouseClickTouch ();

		// A new purge coroutine starts every frame. Each one removes null entries 30 seconds
		// later, so after the first 30 seconds a purge runs every frame.
		StartCoroutine (removeNullElsFromList (newCharacter));
	}

	/// <summary>
	/// Ends slow motion and resets the audio pitch.
	/// </summary>
	void removeSlowMotionIfPresent(){
		// Time.time is scaled, so at a scale of 0.2 the 3-second limit takes about 15 real
		// seconds. The check against 0 leaves a paused game paused.
		if (Time.timeScale < 1.0f && (Time.time - slowMotionStartTime) > 3 && Time.timeScale != 0) {
			Time.timeScale = currentTimeScale;
			audioSource.pitch = 1.0f;
		} else if(Time.timeScale >= 1.0f){
			audioSource.pitch = 1.0f;
		}
	}

	void createNewCharacter(){


		// Opening step. While in START or STARTON with at least one spawned ball, a fresh
		// 8-real-second wait starts every frame. Once the earliest one finishes, the game pauses
		// and shows the prompt to click 'F'.
		if (newCharactersCount > 1) {
			if (tutorialPoint == "STARTON" || tutorialPoint == "START") {
				// Because the wait runs on real time, it still completes while the rules panel
				// keeps the game paused.
				StartCoroutine (waitForSomeTime (8));

				if (waitOver) {
					tutorialPoint = "STARTON";
					gameRulesCanvas.GetComponent<Canvas> ().enabled = false;
					tutorialText.text = "1. Click on 'F' to turn it Blue";
					gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
					gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
					if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
						gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
					}

					StopCoroutine (waitForSomeTime (8));
					waitOver = false;
					Time.timeScale = 0;
				}
			}
		}	

		// By this point the first two spawns were C2 = 'F' and C3 = 'U', taken from the fixed
		// queue start. The prompt is redrawn every frame until Resume moves to CLICKU.
		// GameRulesAnimationInt climbs by one per frame up to 10, and Resume resets it to 0.
		if(newCharactersCount>2 && tutorialPoint == "FCLICKED"){
			Time.timeScale = 0;
			tutorialText.text = "Click on 'U' to turn it Blue. \n\n And Remember never let Blue Balls touch Red or Green Balls.";
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if(newCharactersCount>3 && tutorialPoint == "FUJOINED"){
			Time.timeScale = 0;
			tutorialText.text = "Click on 'N' to turn it Blue ";
			// Lets the grab loop include C4, the 'N' ball, for the next steps.
			clickEnableInt = 4;
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}
		// Fires the entrance arrow trigger on every frame of the last 0.3 seconds before a spawn.
		if (Time.time - currentCharacterTime > (timeForNewCharacter - 0.3f)) {
			GameObject.Find ("Entrance Arrow").GetComponent<Animator> ().SetTrigger ("StartArrowReverseTrigger");
		}

		// && binds tighter than ||. During INSERTOBJECTS a ball spawns every frame while the
		// budget lasts. Starting from 10, spawns drop it to 9, 8 and so on down to 1, which
		// switches to SLOWMOTIONDISPLAY: 9 spawns in total. Otherwise spawning follows the timer.
		if (tutorialPoint == "INSERTOBJECTS" && insertObjectsCount > 0 || (Time.time - currentCharacterTime > timeForNewCharacter)) {
			
			if (tutorialPoint == "INSERTOBJECTS") {
				insertObjectsCount--;
				goalAreaText.SetActive (false);
				if (insertObjectsCount <= 1) {
					tutorialPoint = "SLOWMOTIONDISPLAY";
				}
			}
			currentCharacterTime = Time.time;
			// The clone copies the template's components and text; the text is replaced below.
			newCharacter.Add (Instantiate (newCharacter [0], startPosition, Quaternion.identity) as GameObject);
			newCharactersCount += 1;
			// After the increment the name matches the count, so the newest ball is always "C" +
			// newCharactersCount, as every name-probing loop expects.
			newCharacter [newCharacter.Count - 1].name = "C" + newCharactersCount;

			audioSource.PlayOneShot (newEntryAudio, 1.0f * audioOn);
			// Each spawned ball gets its own AudioSource component.
			newCharacter [newCharacter.Count - 1].AddComponent<AudioSource> ();
		
			// Snapshot of the first letter of each live ball, sized for at most 200 balls. The
			// just-spawned ball is included with the text it was cloned with.
			char[] characterExistingInScene = new char[200];
			int characterExistingSceneIndex = 0;
			for (int l = 1; l <= newCharactersCount; l++) {
				if (GameObject.Find ("C" + l) != null) {
					characterExistingInScene [characterExistingSceneIndex] = GameObject.Find ("C" + l).GetComponentInChildren<TextMesh> ().text [0];
					characterExistingSceneIndex++;
				}
			}

			if (starCharacter == false) {
				bool letterAccepted = false;
				int matchCount = 0;

				// A picked letter is accepted only if it appears fewer than 2 times across the
				// balls on screen and the six-letter queue combined. For example, 'E' on one ball
				// and once in the queue counts 2 and is redrawn.
				while (!letterAccepted) {
					matchCount = 0;
					float vowelWeightedRandom = Random.value;
					// Offsets from 'A': 0, 4, 8, 14 and 20.
					int[] vowelArray = {'A' - 65, 'E' - 65, 'I' - 65, 'O' - 65, 'U' - 65 };
					// With a 30% vowel branch plus vowels drawn by the uniform branch, a vowel
					// comes out about 43% of the time: 0.3 + 0.7 × 5/26. That is about 8.7% for
					// each vowel and about 2.7% for each consonant.
					if (vowelWeightedRandom < 0.3f) {
						randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
					} else {
						randomCharacter = (char)(65 + Random.Range (0, 26));
					}


					for (int m = 0; m < characterExistingSceneIndex; m++) {
						if (randomCharacter == characterExistingInScene [m]) {
							matchCount++;
						}
					}


					for (int m = 0; m < 6; m++) {
						if (randomCharacter == sixRandomCharacters [m]) {
							matchCount++;
						}
					}


					if (matchCount < 2) {
						letterAccepted = true;
					}
				}

				// Every non-wildcard spawn raises the game speed by 0.01.
				Time.timeScale += 0.01f;

				// The ball gets the head of the queue, not the letter just picked. The pick enters
				// at slot 5 and reaches a ball six spawns later.
				newCharacter [newCharacter.Count - 1].GetComponentInChildren<TextMesh> ().text = sixRandomCharacters[0].ToString();
				for (int i = 0; i < 5; i++) {
					sixRandomCharacters [i] = sixRandomCharacters [i + 1];
				}
				sixRandomCharacters [5] = randomCharacter;
				upcomingText.text = sixRandomCharacters[5].ToString()+"\n"+sixRandomCharacters[4] + "\n"+sixRandomCharacters[3] + "\n"+sixRandomCharacters[2] + "\n"+sixRandomCharacters[1] + "\n<color=#DF013A>"+sixRandomCharacters[0]+"</color>";

			}

			// The counter runs 1, 2, 3, 4, 5 and resets at 5, so every fifth spawn gets this tint.
			// Clicking a ball with this red value turns it to the red 0.04 colour that doubles the
			// score.
			doubleLetterCount++;
			if (doubleLetterCount > 4) {
				doubleLetterCount = 0;
				newCharacter [newCharacter.Count - 1].GetComponentInChildren<SpriteRenderer> ().color = new Color (0.45f, 0.47f, 0.07f, 1f);
			}

			// Runs after the tint step, so a wildcard ball's "?" text and colour win even on a
			// fifth spawn. The letter queue is not advanced for it.
			if (starCharacter == true) {
				starCharacter = false;
				newCharacter [newCharacter.Count - 1].GetComponentInChildren<TextMesh> ().text = "?";
				newCharacter [newCharacter.Count - 1].GetComponentInChildren<SpriteRenderer> ().color = new Color (0.0630f, 0.475f, 0.067f, 1f);
			}


			// The new ball's box collider passes through the left wall and the three named
			// borders.
			Physics2D.IgnoreCollision (leftWall.GetComponent<BoxCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<BoxCollider2D> ());
			Physics2D.IgnoreCollision (GameObject.Find ("Upper Border").GetComponent<BoxCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<BoxCollider2D> ());
			Physics2D.IgnoreCollision (GameObject.Find ("Right Border").GetComponent<BoxCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<BoxCollider2D> ());
			Physics2D.IgnoreCollision (GameObject.Find ("Down Border").GetComponent<BoxCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<BoxCollider2D> ());

			// Ignores box–box, circle–box and box–circle pairs between the new ball and every live
			// ball, so only circle-to-circle contacts remain between balls.
			for (int i = 1; i <= newCharactersCount; i++) {
				if (GameObject.Find ("C" + i) != null) {
					Physics2D.IgnoreCollision (GameObject.Find ("C" + i).GetComponent<BoxCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<BoxCollider2D> ());
					Physics2D.IgnoreCollision (GameObject.Find ("C" + i).GetComponent<CircleCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<BoxCollider2D> ());
					Physics2D.IgnoreCollision (GameObject.Find ("C" + i).GetComponent<BoxCollider2D> (), newCharacter [newCharacter.Count - 1].GetComponent<CircleCollider2D> ());
				}
			}
		}
	}

	/// <summary>
	/// Mouse counterpart of checkMouseClickTouch. It has the same state transitions and panels, and
	/// uses fIsClicked, which also moves the ball's group.
	/// </summary>
	void checkMouseClick(){
		if (tutorialPoint == "SLOWMOTIONCLICK" && waitOverSlowMotion) {
			waitOverSlowMotion = false;
			tutorialPoint = "HINTDISPLAY";
		}

		if (tutorialPoint == "DESTROYGAMEOBJECTSCLICK" && waitOverRemoveObjects) {
			waitOverRemoveObjects = false;
			tutorialPoint = "FINALRULES";
		}

		if (tutorialPoint == "HINTCLICK" && waitOverHint) {
			waitOverHint = false;
			tutorialPoint = "STARCHARACTERDISPLAY";
		}

		if (tutorialPoint == "STARCHARACTERCLICK" && waitOverStarCharacter) {
			waitOverStarCharacter = false;
			tutorialPoint = "DESTROYGAMEOBJECTSDISPLAY";
		}

		if (tutorialPoint == "JOINFU") {
			checkIfFUjoined ();
		}

		if (tutorialPoint == "JOINFUN") {
			checkIfFUNjoined ();
		}

		if (tutorialPoint == "FUNJOINED") {
			Time.timeScale = 0;
			tutorialText.text = "Flick the Word 'FUN' towards left or Move it to the Goal Area";
			goalAreaText.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "START") {
			tutorialText.text = "Hi!!! Welcome to Word Action Arena. \n\nHere only purpose is to join the Alphabets to Create Words.\n\nLet's Start!!!\n\nTarget: Join 'F', 'U', 'N'";
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "SLOWMOTIONDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "CONGRATS!!! You have created your First Word.\n\n **Touching any Blue Ball with Red or Green Ball will lead to GAME OVER** \n\nIts time to Use Powers \nCharacters moving Fast!!! Click on Slow Motion Icon to Slow Down the Time";
			slowMotionArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "HINTDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "Need some help!!! \nClick on Hint Icon to check all the Words feasible with the Characters present On the Screen.";

			hintArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "STARCHARACTERDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "Need a character urgently!!! \nClick on '?' to get Wild Card character. It will automatically get converted to the character using which Word is Feasible. \n\nLike 'F?N' will automatically generate 'FUN'";
			starCharacterArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "DESTROYGAMEOBJECTSDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "Screen over filled with characters!!! Click on Sweep Icon to remove Five Characters from the Screen.";
			removeObjectsArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "FINALRULES") {
			Time.timeScale = 0;
			tutorialText.text = "WELL DONE \n\nSCORING SYSTEM:\nEach character is of 5 marks. Longer the word higher will be the marks.\nLike: 4 letter word = 20 marks * (4 - 1) = 60 Marks total.\nSimilarly 5 letter word = 25 marks * (5 - 1) = 100 Marks. \n\nUsing Green Ball in Word will receive 'Double Marks'\nAfter Every 300 Marks each power will increase except Hint\n\nLet the Game Begins!!!";
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		// Runs only while the button is held and the game is not paused. The pointer marker
		// follows the cursor in world space.
		if (Input.GetMouseButton (0) && Time.timeScale != 0) {
			pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			touchPointer.transform.position = new Vector3 (pos.x, pos.y, 0);
			// With nothing held, a raycast with zero direction picks the collider under the
			// pointer. The tutorial states accept only their own ball; otherwise, once enabled,
			// any ball up to clickEnableInt can be taken.
			if (tempClickedCharacter == 0) {
				RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);
				if(hit.collider != null && tutorialPoint == "CLICKF" ){
					if (hit.collider.name == ("C" + 2)) {
						fIsClicked (2);
					}
				}else if(hit.collider != null && tutorialPoint == "CLICKU" ){
					if (hit.collider.name == ("C" + 3)) {
						fIsClicked (3);
						Time.timeScale = 0;
						tutorialText.text = "Join 'F' and 'U' to create word 'FU' ";
						gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
						gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
						if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
							gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 5);
						}

						enableTouchOnBalls = true;
					}
				}else if(hit.collider != null && tutorialPoint == "CLICKN" ){
					if (hit.collider.name == ("C" + 4)) {
						fIsClicked (4);
						Time.timeScale = 0;
						tutorialText.text = "Join 'N' with 'U' to create word 'FUN' ";
						gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
						gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
						if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
							gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 5);
						}
					}
				}else if (hit.collider != null && enableTouchOnBalls == true) {
					// Grabbing a ball stops it, recolours it, puts it in a group (creating one if
					// needed) and shifts its whole group toward the pointer.
					for (int i = 1; i <= clickEnableInt; i++) {
						if (hit.collider.name == ("C" + i) && (GameObject.Find ("C" + i) != null)) {
							tempClickedCharacter = i;
							audioSource.PlayOneShot (characterSelectAudio, 0.5f * audioOn);
							Debug.Log (GameObject.Find ("C" + i).GetComponentInChildren<TextMesh> ().text + "is clicked by mouse");
							Color colorCheck = GameObject.Find ("C" + i).GetComponentInChildren<SpriteRenderer> ().color;

							// Balls whose red channel is 0.45 (spawn tint) or 0.04 (already
							// selected tinted) get the 0.04 colour, which scoring doubles. All
							// other balls get the plain selected colour.
							if (colorCheck.r == 0.45f || colorCheck.r == 0.04f) {
								GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.04f, 0.45f, 0.95f, 1);
							} else {
								GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.35f, 0.54f, 1);
							}

							rb = GameObject.Find ("C" + i).GetComponent<Rigidbody2D> ();
							rb.velocity = new Vector2 (0, 0);

							// Offset from the ball to the pointer. Adding it to every group member
							// puts the clicked ball under the pointer and keeps the others'
							// spacing. For example, pointer (2, 1) and ball (1.5, 1) move each
							// member 0.5 to the right.
							deltaPos = new Vector2 (pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);
							CheckAndAddToWordList (i);

							//checking the index of the word in word list which has this character
							bool characterPresentInList = false;
							// Linear scan for the first group containing "C" + i. The break pair
							// leaves tempIndex on that group.
							for (int j1 = 0; j1 < CreateCharacters.wordList.Count; j1++) {
								for (int j2 = 0; j2 < CreateCharacters.wordList [j1].Count; j2++) {
									if (CreateCharacters.wordList [j1] [j2] == "C" + i) {
										characterPresentInList = true;
										tempIndex = j1;
										break;
									}

								}
								if (characterPresentInList)
									break;
							}

							if (characterPresentInList) {
								for (int j3 = 0; j3 < CreateCharacters.wordList[tempIndex].Count; j3++) {
									rb = GameObject.Find (CreateCharacters.wordList [tempIndex] [j3]).GetComponent <Rigidbody2D> ();
									rb.transform.position = new Vector2 (rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
								}
							}
						}
					}
				}
			}else if(tempClickedCharacter >0){  
				bool characterPresentInList = false;
				for (int j1 = 0; j1 < CreateCharacters.wordList.Count; j1++) {
					for (int j2 = 0; j2 < CreateCharacters.wordList [j1].Count; j2++) {
						if (CreateCharacters.wordList [j1] [j2] == "C" + tempClickedCharacter) {
							characterPresentInList = true;
							tempIndex = j1;
							tempClickedCharacterIndexX = j1;
							break;
						}

					}
					if (characterPresentInList)
						break;
				}
				rb = GameObject.Find ("C" + tempClickedCharacter).GetComponent<Rigidbody2D> ();
				deltaPos = new Vector2 (pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);
				for (int j3 = 0; j3 < CreateCharacters.wordList[tempIndex].Count; j3++) {
					rb = GameObject.Find (CreateCharacters.wordList [tempIndex] [j3]).GetComponent <Rigidbody2D> ();
					rb.velocity = new Vector2(0,0);
					rb.transform.position = new Vector2 (rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			tempClickedCharacter = 0;
			touchPointer.transform.position = new Vector3 (12, 0, 0);
			audioSource.PlayOneShot (characterSelectAudio, 0.2f * audioOn);
		}
	}

	/// <summary>
	/// Tutorial click handler. Balls 2, 3 and 4 advance to FCLICKED, UCLICKED and NCLICKED. It then
	/// selects the ball exactly as the free-grab path does, including moving its group.
	/// </summary>
	void fIsClicked(int i){
		if (i == 2) {
			tutorialPoint = "FCLICKED";
		}
		if (i == 3) {
			tutorialPoint = "UCLICKED";
		}
		if (i == 4) {
			tutorialPoint = "NCLICKED";
		}
		tempClickedCharacter = i;
		audioSource.PlayOneShot (characterSelectAudio, 0.5f * audioOn);
		Debug.Log (GameObject.Find ("C" + i).GetComponentInChildren<TextMesh> ().text + "is clicked by mouse");
		Color colorCheck = GameObject.Find ("C" + i).GetComponentInChildren<SpriteRenderer> ().color;

		if (colorCheck.r == 0.45f || colorCheck.r == 0.04f) {
			GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.04f, 0.45f, 0.95f, 1);
		} else {
			GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.35f, 0.54f, 1);
		}

		rb = GameObject.Find ("C" + i).GetComponent<Rigidbody2D> ();
		rb.velocity = new Vector2 (0, 0);

		deltaPos = new Vector2 (pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);
		CheckAndAddToWordList (i);

		//checking the index of the word in word list which has this character
		bool characterPresentInList = false;
		for (int j1 = 0; j1 < CreateCharacters.wordList.Count; j1++) {
			for (int j2 = 0; j2 < CreateCharacters.wordList [j1].Count; j2++) {
				if (CreateCharacters.wordList [j1] [j2] == "C" + i) {
					characterPresentInList = true;
					tempIndex = j1;
					break;
				}

			}
			if (characterPresentInList)
				break;
		}

		if (characterPresentInList) {
			for (int j3 = 0; j3 < CreateCharacters.wordList[tempIndex].Count; j3++) {
				rb = GameObject.Find (CreateCharacters.wordList [tempIndex] [j3]).GetComponent <Rigidbody2D> ();
				rb.transform.position = new Vector2 (rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
			}
		}
	}

	/// <summary>
	/// Touch version of fIsClicked. It records the group offset but doesn't move the group; the
	/// drag branch does that on later frames.
	/// </summary>
	void fIsClickedTouch(int i){
		if (i == 2) {
			tutorialPoint = "FCLICKED";
		}
		if (i == 3) {
			tutorialPoint = "UCLICKED";
		}
		if (i == 4) {
			tutorialPoint = "NCLICKED";
		}
		tempClickedCharacter = i;
		audioSource.PlayOneShot (characterSelectAudio, 0.5f * audioOn);
		Debug.Log (GameObject.Find ("C" + i).GetComponentInChildren<TextMesh> ().text + "is clicked by mouse");
		Color colorCheck = GameObject.Find ("C" + i).GetComponentInChildren<SpriteRenderer> ().color;

		if (colorCheck.r == 0.45f || colorCheck.r == 0.04f) {
			GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.04f, 0.45f, 0.95f, 1);
		} else {
			GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.35f, 0.54f, 1);
		}

		rb = GameObject.Find ("C" + i).GetComponent<Rigidbody2D> ();
		rb.velocity = new Vector2 (0, 0);

		deltaPos = new Vector2 (pos.x - rb.transform.position.x, pos.y - rb.transform.position.y);
		CheckAndAddToWordList (i);

	}


	/// <summary>
	/// Reads only group 0 and accepts C2 and C3 in either order. At least one group must exist,
	/// which clicking C2 and C3 in the earlier steps provides.
	/// </summary>
	void checkIfFUjoined(){
		if (CreateCharacters.wordList [0].Count == 2) {
			if ((CreateCharacters.wordList [0] [0] == "C2" && CreateCharacters.wordList [0] [1] == "C3") || 
				(CreateCharacters.wordList [0] [1] == "C2" && CreateCharacters.wordList [0] [0] == "C3")) {
				tutorialPoint = "FUJOINED";
			}
		}
	}

	/// <summary>
	/// Accepts C2, C3, C4 or its reverse in group 0. Any other order of three shows the retry text,
	/// and GameOverWaitOver then loads scene 2 after 3 real seconds.
	/// </summary>
	void checkIfFUNjoined(){
		if (CreateCharacters.wordList [0].Count == 3) {
			if ((CreateCharacters.wordList [0] [0] == "C2" && CreateCharacters.wordList [0] [1] == "C3" && CreateCharacters.wordList [0] [2] == "C4") || 
				(CreateCharacters.wordList [0] [2] == "C2" && CreateCharacters.wordList [0] [1] == "C3" && CreateCharacters.wordList [0] [0] == "C4")) {
				tutorialPoint = "FUNJOINED";
			} else if (CreateCharacters.wordList [0].Count == 3) {
				// Runs every frame while the wrong group stands, so a new GameOverWaitOver
				// coroutine starts each frame.
				Time.timeScale = 0;
				tutorialText.text = "Wrong Word!!! Join 'FUN' in sequence.\n\nLET'S RETRY!";
				gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
				gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
				if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
					gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
				}
				StartCoroutine (GameOverWaitOver ());
			}
		}
	
	}


	/// <summary>
	/// Per-frame touch input. The first part advances states whose real-time waits have finished,
	/// checks the join steps and redraws the paused panel for display states. The second part
	/// handles grabbing and dragging with touch 0.
	/// </summary>
	void checkMouseClickTouch(){
	
		// Each click state moves on only after the matching power button started its wait
		// coroutine and that wait set the flag.
		if (tutorialPoint == "SLOWMOTIONCLICK" && waitOverSlowMotion) {
			waitOverSlowMotion = false;
			tutorialPoint = "HINTDISPLAY";
		}

		if (tutorialPoint == "DESTROYGAMEOBJECTSCLICK" && waitOverRemoveObjects) {
			waitOverRemoveObjects = false;
			tutorialPoint = "FINALRULES";
		}

		if (tutorialPoint == "HINTCLICK" && waitOverHint) {
			waitOverHint = false;
			tutorialPoint = "STARCHARACTERDISPLAY";
		}

		if (tutorialPoint == "STARCHARACTERCLICK" && waitOverStarCharacter) {
			waitOverStarCharacter = false;
			tutorialPoint = "DESTROYGAMEOBJECTSDISPLAY";
		}

		if (tutorialPoint == "JOINFU") {
			checkIfFUjoined ();
		}

		if (tutorialPoint == "JOINFUN") {
			checkIfFUNjoined ();
		}

		// Display states set timeScale to 0 and redraw the panel every frame until
		// ResumeButtonClick maps them to their action state.
		if (tutorialPoint == "FUNJOINED") {
			Time.timeScale = 0;
			tutorialText.text = "Flick the Word 'FUN' toward left or Move it to Goal Area";
			goalAreaText.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "START") {
			tutorialText.text = "Hi!!! Welcome to Word Action Arena. \n\nHere only purpose is to join the Alphabets to Create Words.\n\nLet's Start!!!\n\nTarget: Join 'F', 'U', 'N'";
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "SLOWMOTIONDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "CONGRATS!!! You have created your First Word.\n\n **Touching any Blue Ball with Red or Green Ball will lead to GAME OVER** \n\nIts time to Use Powers \nCharacters moving Fast!!! Click on Slow Motion Icon to Slow Down the Time";
			slowMotionArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "HINTDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "Need some help!!! \nClick on Hint Icon to check all the Words feasible with Characters present On the Screen.";
			hintArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "STARCHARACTERDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "Need a character urgently!!! \nClick on '?' to get Wild Card character. It will automatically get converted to the character using which Word is Feasible. \n\nLike 'F?N' will automatically generate 'FUN'";
			starCharacterArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "DESTROYGAMEOBJECTSDISPLAY") {
			Time.timeScale = 0;
			tutorialText.text = "Screen over filled with characters!!! Click on Sweep Icon to remove Five Characters from the Screen.";
			removeObjectsArrow.SetActive (true);
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}

		if (tutorialPoint == "FINALRULES") {
			Time.timeScale = 0;
			tutorialText.text = "WELL DONE \n\nSCORING SYSTEM:\nEach character is of 5 marks. Larger the word higher will be the marks.\nLike: 4 letter word = 20 marks * (4 - 1) = 60 Marks total.\nSimillarly 5 letter word = 25 marks * (5 - 1) = 100 Marks. \n\nUsing Green Ball in Word will receive 'Double Marks'\nAfter Every 300 Marks each power will increase except Hint\n\nLet the Game Begins!!!";
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}
		}



		// Only the first touch is used, and only while it is down and the game is not paused.
		if (Input.touchCount > 0 && Time.timeScale != 0 && (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)) {


			Vector3 tempTouchPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			touchPointer.transform.position = new Vector3 (tempTouchPos.x, tempTouchPos.y, 0);
			// Same selection rules as the mouse path, using the touch point in world space.
			if (tempClickedCharacter == 0) {
				RaycastHit2D hit = Physics2D.Raycast (tempTouchPos, Vector2.zero);

				if (hit.collider != null && tutorialPoint == "CLICKF") {
					if (hit.collider.name == ("C" + 2)) {
						fIsClickedTouch (2);
					}
				} else if (hit.collider != null && tutorialPoint == "CLICKU") {
					if (hit.collider.name == ("C" + 3)) {
						fIsClickedTouch (3);
						Time.timeScale = 0;
						tutorialText.text = "Join 'F' and 'U' to create word 'FU' ";
						gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
						gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
						if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
							gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 5);
						}
						enableTouchOnBalls = true;
					}
				} else if (hit.collider != null && tutorialPoint == "CLICKN") {
					if (hit.collider.name == ("C" + 4)) {
						fIsClickedTouch (4);
						Time.timeScale = 0;
						tutorialText.text = "Join 'N' with 'U' to create word 'FUN' ";
						gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
						gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
						if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
							gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 5);
						}
					}
				} else if (hit.collider != null && enableTouchOnBalls == true) {
					// Free grab is limited to balls C1 through clickEnableInt.
					for (int i = 1; i <= clickEnableInt; i++) {
						if (hit.collider.name == ("C" + i) && (GameObject.Find ("C" + i) != null)) {
							tempClickedCharacter = i;
							audioSource.PlayOneShot (characterSelectAudio, 0.5f * audioOn);
							Debug.Log (GameObject.Find ("C" + i).GetComponentInChildren<TextMesh> ().text + "is clicked by mouse");
							Color colorCheck = GameObject.Find ("C" + i).GetComponentInChildren<SpriteRenderer> ().color;

							if (colorCheck.r == 0.45f || colorCheck.r == 0.04f) {
								GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.04f, 0.45f, 0.95f, 1);
							} else {
								GameObject.Find ("C" + i).GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.35f, 0.54f, 1);
							}

							rb = GameObject.Find ("C" + i).GetComponent<Rigidbody2D> ();
							rb.velocity = new Vector2 (0, 0);

							deltaPos = new Vector2 (tempTouchPos.x - rb.transform.position.x, tempTouchPos.y - rb.transform.position.y);

							CheckAndAddToWordList (i);

							//checking the index of the word in word list which has this character
							bool characterPresentInList = false;
							for (int j1 = 0; j1 < CreateCharacters.wordList.Count; j1++) {
								for (int j2 = 0; j2 < CreateCharacters.wordList [j1].Count; j2++) {
									if (CreateCharacters.wordList [j1] [j2] == "C" + i) {
										characterPresentInList = true;
										tempIndex = j1;
										break;
									}

								}
								if (characterPresentInList)
									break;
							}

							if (characterPresentInList) {
								for (int j3 = 0; j3 < CreateCharacters.wordList[tempIndex].Count; j3++) {
									rb = GameObject.Find (CreateCharacters.wordList [tempIndex] [j3]).GetComponent <Rigidbody2D> ();
									rb.transform.position = new Vector2 (rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
								}
							}
						}
					}
				}
			} else if (tempClickedCharacter > 0) {  
				bool characterPresentInList = false;
				for (int j1 = 0; j1 < CreateCharacters.wordList.Count; j1++) {
					for (int j2 = 0; j2 < CreateCharacters.wordList [j1].Count; j2++) {
						if (CreateCharacters.wordList [j1] [j2] == "C" + tempClickedCharacter) {
							characterPresentInList = true;
							tempIndex = j1;
							tempClickedCharacterIndexX = j1;
							break;
						}

					}
					if (characterPresentInList)
						break;
				}
				// A held ball whose word has scored is in no group, and nothing follows the finger.
				if (!characterPresentInList)
					return;
				rb = GameObject.Find ("C" + tempClickedCharacter).GetComponent<Rigidbody2D> ();
				deltaPos = new Vector2 (tempTouchPos.x - rb.transform.position.x, tempTouchPos.y - rb.transform.position.y);
				for (int j3 = 0; j3 < CreateCharacters.wordList[tempIndex].Count; j3++) {
					rb = GameObject.Find (CreateCharacters.wordList [tempIndex] [j3]).GetComponent <Rigidbody2D> ();
					rb.velocity = new Vector2(0,0);
					rb.transform.position = new Vector2 (rb.transform.position.x + deltaPos.x, rb.transform.position.y + deltaPos.y);
				}
			}
		} else if (Input.touchCount == 0 || Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
			tempClickedCharacter = 0;
			touchPointer.transform.position = new Vector3 (12, 0, 0);
			audioSource.PlayOneShot (characterSelectAudio, 0.2f * audioOn);
		}
	}

	/// <summary>
	/// Time-based flick: a touch released within flickDelay seconds of its start while holding a
	/// ball counts as a swipe, measured from the first to the last screen position.
	/// </summary>
	void checkFlickOnObjectTouch(){
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				firstPressPos = new Vector2 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y);
				mouseButtonPressTime = Time.time;
			}
		}

		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				mouseButtonUpTime = Time.time;

				// The duration is measured in scaled Time.time.
				if ((mouseButtonUpTime - mouseButtonPressTime) < flickDelay && tempClickedCharacter > 0) {

					secondPressPos = new Vector2 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y);
					currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
					currentSwipe.Normalize ();
					// The swipe is normalised, so a bound of 0.5 on the cross axis keeps each
					// direction within 30 degrees of its axis.
					if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < +0.5f) {
						Debug.Log ("up swipe");
					}
					if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
						Debug.Log ("down swipe");
					}
					// A left swipe gives every ball of the held group a velocity of 5 to the left.
					if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
						Debug.Log ("left swipe");
						for (int j3 = 0; j3 < CreateCharacters.wordList[tempClickedCharacterIndexX].Count; j3++) {
							rb = GameObject.Find (CreateCharacters.wordList [tempClickedCharacterIndexX] [j3]).GetComponent <Rigidbody2D> ();
							rb.velocity = new Vector2 (-5, 0);
						}
					}
					if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
						Debug.Log ("right swipe");
					}
				}

			}
		}
	}

	/// <summary>
	/// Speed-based flick. Release counts as a flick when the last active frame moved faster than
	/// 1200 pixels per second while a ball was held; the direction is measured from a recently
	/// refreshed start point.
	/// </summary>
	void checkFlickOnObjectTouch2(){

		if (Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary){

				// Speed is the pixel distance moved since the last frame divided by that touch's
				// real delta time. The value from the last Moved or Stationary frame is what the
				// release check sees.
				swipeSpeed = Input.GetTouch (0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;


				// The start point is reset on Began and then again when the counter goes below 0.
				// From 10, the counter reaches -1 after 11 frames, so the start point is refreshed
				// about every 11 frames of holding.
				if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
					firstPressPos = new Vector2 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y);
					timeDelayForSecondPress = 10.0f;
				} else {
					// Because the start point keeps moving, the swipe direction reflects the
					// latest stretch of movement rather than the whole drag.
					if (timeDelayForSecondPress < 0) {
						firstPressPos = new Vector2 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y);
						timeDelayForSecondPress = 10.0f;
					}
					timeDelayForSecondPress--;
				}


				mouseButtonPressTime = Time.time;
			}
		}

		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				mouseButtonUpTime = Time.time;
				secondPressPos = new Vector2 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y);
				debugText.GetComponent<TextMesh> ().text = " ";

				// Update calls this before checkMouseClickTouch, so on the release frame
				// tempClickedCharacter still names the held ball.
				if (swipeSpeed > 1200 && tempClickedCharacter > 0) {
					currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
					currentSwipe.Normalize ();
					if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < +0.5f) {
						Debug.Log ("up swipe");
					}
					if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
						Debug.Log ("down swipe");
					}
					if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
						Debug.Log ("left swipe");
						for (int j3 = 0; j3 < CreateCharacters.wordList[tempClickedCharacterIndexX].Count; j3++) {
							rb = GameObject.Find (CreateCharacters.wordList [tempClickedCharacterIndexX] [j3]).GetComponent <Rigidbody2D> ();
							rb.velocity = new Vector2 (-5f, 0f);
							audioSource.PlayOneShot (swipeAudio, 1.0f * audioOn);

						}
					}
					if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
						Debug.Log ("right swipe");
					}
				}

			}
		}
	}

	/// <summary>
	/// Unity's overloaded == treats destroyed objects as null, so this drops balls destroyed by
	/// scoring or sweeping.
	/// </summary>
	IEnumerator removeNullElsFromList(List<GameObject> list)
	{
		yield return new WaitForSeconds(30);
		list.RemoveAll(item => item == null);
	}

	/// <summary>
	/// Makes sure ball i belongs to a group. If found, its group index is recorded; otherwise a new
	/// single-ball group is appended and becomes the held group.
	/// </summary>
	void CheckAndAddToWordList(int i){
		bool isAnyMatch = false;
		if (CreateCharacters.wordList.Count != 0) {

			for (int q = 0; q < CreateCharacters.wordList.Count; q++) {
				for (int j1 = 0; j1 < CreateCharacters.wordList [q].Count; j1++) {
					if (CreateCharacters.wordList [q] [j1] == "C" + i) {
						isAnyMatch = true;
						tempClickedCharacterIndexX = q;
						break;
					}
				}
				if (isAnyMatch)
					break;

			}

			// A ball clicked for the first time starts its own group.
			if (!isAnyMatch) {
				CreateCharacters.wordList.Add (new List <string> ());
				CreateCharacters.wordList [CreateCharacters.wordList.Count - 1].Add ("C" + i);
				tempClickedCharacterIndexX = CreateCharacters.wordList.Count - 1;
			}
		} else {
			CreateCharacters.wordList.Add (new List <string> ());
			CreateCharacters.wordList [CreateCharacters.wordList.Count - 1].Add ("C" + i);
		}
	}

	/// <summary>
	/// Called when leaving FUNJOINED. It lets the circle colliders of every grouped ball pass the
	/// left wall, whose box colliders were already excluded at spawn, so the word can reach the
	/// goal side.
	/// </summary>
	void IgnoreLeftCollisionWithWord(){
		for (int q = 0; q < CreateCharacters.wordList.Count; q++) {
			for (int j1 = 0; j1 < CreateCharacters.wordList [q].Count; j1++) {
				Physics2D.IgnoreCollision (leftWall.GetComponent<BoxCollider2D> (), GameObject.Find (CreateCharacters.wordList [q] [j1]).GetComponent<CircleCollider2D> ());
			}
		}
	}

	/// <summary>
	/// A group scores once every member's x is at most -8.08. One member to the right of that line
	/// blocks the whole group.
	/// </summary>
	void checkIfWordIsGoal(){
		bool callGoal = true;
		int wordIndex = -1;
		if (CreateCharacters.wordList.Count > 0) {
			for (int j1 = 0; j1 < CreateCharacters.wordList.Count; j1++) {
				callGoal = true;
				wordIndex = j1;
				for (int j2 = 0; j2 < CreateCharacters.wordList [j1].Count; j2++) {
					// Every name in the group must still resolve to a live ball.
					if (GameObject.Find (CreateCharacters.wordList [j1][j2]).GetComponent<Transform>().position.x > -8.08f) {
						callGoal = false;
						wordIndex = -1;
					}
				}
				// Scoring removes this group from the list, so the next group shifts into the same
				// index and is skipped by the loop until the next frame.
				if (callGoal == true) {
					Debug.Log ("Goal");
					checkifWordisPresent (wordIndex);
				}
			}
		}
	}

	/// <summary>
	/// Mouse version of the time-based flick: release within flickDelay of the press while holding
	/// a ball, with the same direction cones.
	/// </summary>
	void checkFlickOnObject(){
		if (Input.GetMouseButtonDown (0)) {
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			mouseButtonPressTime = Time.time;
		}

		if (Input.GetMouseButtonUp (0)) {
			mouseButtonUpTime = Time.time;

			if ((mouseButtonUpTime - mouseButtonPressTime) < flickDelay && tempClickedCharacter > 0) {
				
				secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				currentSwipe.Normalize ();
				if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < +0.5f) {
					Debug.Log ("up swipe");
				}
				if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
					Debug.Log ("down swipe");
				}
				if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
					Debug.Log ("left swipe");
					for (int j3 = 0; j3 < CreateCharacters.wordList[tempClickedCharacterIndexX].Count; j3++) {
						rb = GameObject.Find (CreateCharacters.wordList [tempClickedCharacterIndexX] [j3]).GetComponent <Rigidbody2D> ();
						rb.velocity = new Vector2 (-5f, 0);
						audioSource.PlayOneShot (swipeAudio, 1.0f * audioOn);

					}
				}
				if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
					Debug.Log ("right swipe");
				}
			}
		}
	}


	/// <summary>
	/// Mouse flick variant that updates the press position on every held frame and, on release,
	/// takes the swipe from that position to the release point.
	/// </summary>
	void checkFlickOnObject2(){
		if (Input.GetMouseButton (0) || Input.GetMouseButtonDown (0)) {
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			mouseButtonPressTime = Time.time;

		}

		if (Input.GetMouseButtonUp (0)) {
			mouseButtonUpTime = Time.time;
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			if (secondPressPos.x - firstPressPos.x > -0.2f && tempClickedCharacter > 0) {

				currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				currentSwipe.Normalize();
				if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < + 0.5f) {
					Debug.Log ("up swipe");
				}
				if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
					Debug.Log ("down swipe");
				}
				if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
					Debug.Log ("left swipe");
					for (int j3 = 0; j3 < CreateCharacters.wordList[tempClickedCharacterIndexX].Count; j3++) {
						rb = GameObject.Find (CreateCharacters.wordList [tempClickedCharacterIndexX] [j3]).GetComponent <Rigidbody2D> ();
						rb.velocity = new Vector2 (-5f, 0f);
						audioSource.PlayOneShot (swipeAudio, 1.0f * audioOn);
					}
				}
				if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
					Debug.Log ("right swipe");
				}
			}

		}
	}

	/// <summary>
	/// Reads the group's letters in list order, destroys its balls, removes the group, then scores
	/// the word. For n letters a match adds n × (n − 1) × 5 × multiplier: "FUN" gives 3 × 2 × 5 =
	/// 30, or 60 with a doubled ball. A miss subtracts n × 5, so 15 for three letters.
	/// </summary>
	void checkifWordisPresent(int wordIndexX){
		char[] wordHolder = new char[CreateCharacters.wordList[wordIndexX].Count];

		int scoreMultiplier = 1;
		int wildCharacterIndex = -1;
		Color spriteColor = new Color(0,0,0,0);
		for (int i = 0; i < CreateCharacters.wordList [wordIndexX].Count; i++) {
			spriteColor = GameObject.Find (CreateCharacters.wordList [wordIndexX] [i]).GetComponentInChildren<SpriteRenderer> ().color;
			// Only a ball with red channel 0.04, which a spawn-tinted ball gets when clicked,
			// doubles the score. One such member doubles the whole word.
			if (spriteColor.r == 0.04f) {
				scoreMultiplier = 2;
			}
			wordHolder [i] = GameObject.Find (CreateCharacters.wordList [wordIndexX] [i]).GetComponentInChildren <TextMesh> ().text [0];
			// If several balls show '?', only the last one's index is kept for substitution.
			if (wordHolder [i] == '?') {
				wildCharacterIndex = i;
			}
			// Destroy takes effect at the end of the frame, so later Find calls in this loop still
			// see earlier members.
			Destroy (GameObject.Find (CreateCharacters.wordList [wordIndexX] [i]));
		}

		CreateCharacters.wordList.RemoveAt (wordIndexX);

		// Wildcard path: tries 'a' to 'z' in the '?' slot and takes the first dictionary hit, so
		// the alphabetically first word wins.
		if (wildCharacterIndex >= 0) {
			bool isPresent = false;
			string beforeWildcard = new string (wordHolder, 0, wildCharacterIndex).ToLower ();
			string afterWildcard = new string (wordHolder, wildCharacterIndex + 1, (wordHolder.Length - (wildCharacterIndex + 1))).ToLower ();
			string alphabets = "abcdefghijklmnopqrstuvwxyz";
			foreach (char alphabet in alphabets) {
				if (dictionary.ContainsKey (beforeWildcard + alphabet + afterWildcard)) {
					Debug.Log (beforeWildcard + alphabet + afterWildcard + " is Present");	
					// Same formula as plain words. A 4-letter word gives 4 × 3 × 5 = 60, matching
					// the rules text.
					scoreInt += wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier;
					score.GetComponent<TextMesh> ().text = "Score: " + scoreInt;
					audioSource.PlayOneShot (positiveScoreAudio, 1.0f * audioOn);
					wordTextDisplay.GetComponent<TextMesh> ().text = "Word: " + (beforeWildcard + alphabet + afterWildcard).ToUpper ();
					StartCoroutine (scorePopupDisplay (wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier));
					isPresent = true;
					break;
				}

			}
			// With no forward match, the letters are reversed and the wildcard slot mirrored.
			if (!isPresent) {
				System.Array.Reverse (wordHolder);
				// Mirroring example: length 4 with '?' at index 1 gives index 4 − 1 − 1 = 2 in the
				// reversed array.
				wildCharacterIndex = wordHolder.Length - wildCharacterIndex - 1;
		
				beforeWildcard = new string (wordHolder, 0, wildCharacterIndex).ToLower ();
				afterWildcard = new string (wordHolder, wildCharacterIndex + 1, (wordHolder.Length - (wildCharacterIndex + 1))).ToLower ();

				foreach (char alphabet in alphabets) {
					if (dictionary.ContainsKey (beforeWildcard + alphabet + afterWildcard)) {
						Debug.Log (beforeWildcard + alphabet + afterWildcard + " is Present");	
						scoreInt += wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier;
						score.GetComponent<TextMesh> ().text = "Score: " + scoreInt;
						audioSource.PlayOneShot (positiveScoreAudio, 1.0f * audioOn);
						wordTextDisplay.GetComponent<TextMesh> ().text = "Word: " + (beforeWildcard + alphabet + afterWildcard).ToUpper ();
						StartCoroutine (scorePopupDisplay (wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier));
						isPresent = true;
						break;
					}
				}

			}

			// No substitution in either direction forms a dictionary word, so the penalty applies.
			if (!isPresent) {
				scoreInt -= wordHolder.Length * 5;
				score.GetComponent<TextMesh> ().text = "Score: " + scoreInt;
				Debug.Log ("wordwithwildcardnot is not Present");
				audioSource.PlayOneShot (negativeScoreAudio, 1.0f * audioOn);
				StartCoroutine (scorePopupDisplay (-1 * (wordHolder.Length * 5)));
			}
		} else {
			// Plain path: the word is accepted if it reads as a dictionary word forward or
			// backward, so "NUF" scores as "fun".
			string word = new string (wordHolder).ToLower ();
			System.Array.Reverse(wordHolder);
			string reverseWord = new string (wordHolder).ToLower ();

			if (dictionary.ContainsKey (word)) {
				Debug.Log (word + " is Present");	
				scoreInt += wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier;
				score.GetComponent<TextMesh> ().text = "Score: " + scoreInt;
				audioSource.PlayOneShot (positiveScoreAudio, 1.0f * audioOn);
				wordTextDisplay.GetComponent<TextMesh> ().text = "Word: " + word.ToUpper ();
				StartCoroutine (scorePopupDisplay (wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier));

				//For hosting FUN Requirement
				if (tutorialPoint == "FLICKLEFT" && word == "fun") {
					tutorialPoint = "INSERTOBJECTS";
				}
			} else if (dictionary.ContainsKey (reverseWord)) {
				scoreInt += wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier;
				score.GetComponent<TextMesh> ().text = "Score: " + scoreInt;
				Debug.Log (reverseWord + " is Present");	
				audioSource.PlayOneShot (positiveScoreAudio, 1.0f * audioOn);
				wordTextDisplay.GetComponent<TextMesh> ().text = "Word: " + reverseWord.ToUpper ();
				StartCoroutine (scorePopupDisplay (wordHolder.Length * (wordHolder.Length - 1) * 5 * scoreMultiplier));

				//For hosting FUN Requirement
				if (tutorialPoint == "FLICKLEFT" && reverseWord == "fun") {
					tutorialPoint = "INSERTOBJECTS";
				}
			} else {
				scoreInt -= wordHolder.Length * 5;
				score.GetComponent<TextMesh> ().text = "Score: " + scoreInt;
				Debug.Log (word + " is not Present");
				audioSource.PlayOneShot (negativeScoreAudio, 1.0f * audioOn);
				StartCoroutine (scorePopupDisplay (-1 * (wordHolder.Length * 5)));
			}
		}

		// Crossing the threshold grants one charge each to wildcard, slow motion and sweep (not
		// hint) and raises the threshold by 300. A word that jumps past two thresholds still
		// grants only one step: 290 + 360 = 650 moves the threshold from 300 to 600.
		if (scoreInt > powerIncreaseAtScore) {
			powerIncreaseAtScore = powerIncreaseAtScore + 300;
			audioSource.PlayOneShot (powerUpAudio, 1.0f * audioOn);
			StartCoroutine (powerUpPopUpDisplay ());
			// A charge count is the character after 'X' minus 48, the code of '0'. For example
			// "X2" reads as 2.
			int chargeCount = starCharacterCount.GetComponent <TextMesh> ().text [1] - 48;
			starCharacterCount.GetComponent <TextMesh> ().text = "X" + (chargeCount + 1);
			chargeCount = slowMotionCount.GetComponent <TextMesh> ().text [1] - 48;
			slowMotionCount.GetComponent <TextMesh> ().text = "X" + (chargeCount + 1);
			chargeCount = removeObjectsCount.GetComponent <TextMesh> ().text [1] - 48;
			removeObjectsCount.GetComponent <TextMesh> ().text = "X" + (chargeCount + 1);
		}
	}

	/// <summary>
	/// Positive amounts show green with a '+'. Zero and negative amounts show red. The popup hides
	/// after 3 scaled seconds.
	/// </summary>
	IEnumerator scorePopupDisplay(int score){
		if (score > 0) {
			scorePopup.GetComponent <TextMesh>().text = "+" + score;
			scorePopup.GetComponent <TextMesh>().color = new Color(0.1f, 0.67f, 0.22f, 1f);
		} else {
			scorePopup.GetComponent <TextMesh>().text = score.ToString();
			scorePopup.GetComponent <TextMesh>().color = new Color(0.9f, 0.05f, 0.05f, 1f); 
		}
		scorePopup.SetActive (true);
		yield return new WaitForSeconds (3f);
		scorePopup.SetActive (false);
	}

	IEnumerator powerUpPopUpDisplay(){
		powerUpPopUp.SetActive (true);
		yield return new WaitForSeconds (2f);
		powerUpPopUp.SetActive (false);
	}

	void OnMouseDown(){
		print ("Mouse Down");
	}

	/// <summary>
	/// Counts down in real time because the hint pauses the game. When it ends, calling hintClick
	/// again closes the hint. A hint closed before that stops the count.
	/// </summary>
	IEnumerator countDownTimerDisplay(int timerValue){
		if (timerValue > 0) {
			countDownTimer.GetComponent <TextMesh> ().text = timerValue.ToString ();
		}
		countDownTimer.SetActive (true);
		float countEndTime = Time.realtimeSinceStartup + timerValue;
		while (Time.realtimeSinceStartup < countEndTime)
		{
			// The remaining time is truncated. Starting at 9 with 8.7 seconds left shows 8, so the
			// display counts 8 down to 0 after the first frame.
			timerValue = (int) (countEndTime - Time.realtimeSinceStartup);
			countDownTimer.GetComponent <TextMesh> ().text = timerValue.ToString ();
			yield return 0;
		}
		countDownTimer.SetActive (false);
		if (hintCanvasActive) {
			hintClick ();
		}
	}

	/// <summary>
	/// Moves this object to the pointer's world position plus offset.
	/// </summary>
	void OnMouseDrag(){
		print ("Mouse Drag");
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos) + offset;
		transform.position = objPos; 
	}

	/// <summary>
	/// In the tutorial's SLOWMOTIONCLICK step, the press starts a 6-real-second wait that moves the
	/// tutorial on, whether or not a charge is spent.
	/// </summary>
	public void SlowMotionClick(){
		if (tutorialPoint == "SLOWMOTIONCLICK") {
			slowMotionArrow.SetActive (false);
			StartCoroutine (waitForSomeTimeSlowMotion (6));
		}

		int chargeCount = slowMotionCount.GetComponent <TextMesh> ().text [1] - 48;

		// Fires only at full speed or faster, so it can't stack on slow motion or act while
		// paused. It saves the current scale and drops to 0.2 with pitch 0.8, and
		// removeSlowMotionIfPresent undoes both.
		if (chargeCount > 0 && Time.timeScale >= 1.0f){
			audioSource.PlayOneShot (powerClickAudio, 1.0f * audioOn);
			audioSource.pitch = 0.8f;
			slowMotionStartTime = Time.time;
			currentTimeScale = Time.timeScale;
			Time.timeScale = 0.2f;
			slowMotionCount.GetComponent <TextMesh> ().text = "X" + (chargeCount - 1);

		}
	}

	/// <summary>
	/// Closes the rules panel and resets the scale to exactly 1, which also discards the speed-ups
	/// from spawning. Each display state then moves to its action state; other states only unpause.
	/// </summary>
	public void ResumeButtonClick(){

		Time.timeScale = 1;
		audioSource.PlayOneShot (powerClickAudio, 1.0f * audioOn);
		gameRulesCanvas.GetComponent<Canvas> ().enabled = false;

		// GameRulesAnimationInt is reset on every transition so the panel animation counter starts
		// again from 0 on the next display.
		switch (tutorialPoint) {
		case "START":
			tutorialPoint = "STARTON";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "STARTON":
			tutorialPoint = "CLICKF";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "FCLICKED":
			tutorialPoint = "CLICKU";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "UCLICKED":
			tutorialPoint = "JOINFU";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "FUJOINED":
			tutorialPoint = "CLICKN";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "NCLICKED":
			tutorialPoint = "JOINFUN";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "FUNJOINED":
			tutorialPoint = "FLICKLEFT";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			IgnoreLeftCollisionWithWord ();
			break;
		case "SLOWMOTIONDISPLAY":
			tutorialPoint = "SLOWMOTIONCLICK";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "HINTDISPLAY":
			tutorialPoint = "HINTCLICK";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "STARCHARACTERDISPLAY":
			tutorialPoint = "STARCHARACTERCLICK";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		case "DESTROYGAMEOBJECTSDISPLAY":
			tutorialPoint = "DESTROYGAMEOBJECTSCLICK";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			break;
		// Returns to the step that was current when GameOverPossibleWords interrupted, and allows
		// that warning to show again.
		case "GAMEOVER":
			tutorialPoint = tutorialPointTemp;
			gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", 0);
			gameOverCount = 0;
			break;
		// End of the tutorial: clears the shared groups, stores Tutorial = 0 in PlayerPrefs and
		// loads scene 1.
		case "FINALRULES":
			tutorialPoint = "STARTGAME";
			Time.timeScale = 1;
			CreateCharacters.wordList.Clear ();
			PlayerPrefs.SetInt ("Tutorial", 0);
			Application.LoadLevel (1);
			break;
		}
	}

	/// <summary>
	/// Leaves the tutorial straight away with the same cleanup and scene change as finishing it.
	/// </summary>
	public void skipButtonClick(){
		Time.timeScale = 1;
		CreateCharacters.wordList.Clear ();
		PlayerPrefs.SetInt ("Tutorial", 0);
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Sweep power: spends one charge to destroy up to five Character-tagged balls that belong to
	/// no group, never touching the one named C1.
	/// </summary>
	public void DestroyGameObjects(){
		if (tutorialPoint == "DESTROYGAMEOBJECTSCLICK") {
			removeObjectsArrow.SetActive (false);
			StartCoroutine (waitForSomeTimeRemoveObjects (2));
		}
		int chargeCount = removeObjectsCount.GetComponent <TextMesh> ().text [1] - 48;
		if (chargeCount > 0) {
			audioSource.PlayOneShot (powerClickAudio, 1.0f * audioOn);
			removeObjectsCount.GetComponent <TextMesh> ().text = "X" + (chargeCount - 1);
			// Balls are removed in the order FindGameObjectsWithTag returns them, so which five go
			// isn't chosen by position or age.
			GameObject[] deleteCharacters = GameObject.FindGameObjectsWithTag ("Character");
			bool characterInWordList = false;
			int charactersRemoved = 0;
			foreach (GameObject deleteCharacter in deleteCharacters) {
				characterInWordList = false;
				for (int q = 0; q < CreateCharacters.wordList.Count; q++) {
					for (int j1 = 0; j1 < CreateCharacters.wordList [q].Count; j1++) {
						if (CreateCharacters.wordList [q] [j1] == deleteCharacter.name) {
							characterInWordList = true;
							break;
						}
					}
					if (characterInWordList) {
						break;
					}
				}
				// Grouped balls are kept so that no group names a destroyed ball that later Find
				// calls would miss.
				if (characterInWordList == false && deleteCharacter.name != "C1") {
					Destroy (deleteCharacter);
					charactersRemoved++;
				}
				if (charactersRemoved == 5) {
					break;
				}
			}

		}
	}

	/// <summary>
	/// Wildcard power: spends a charge to make the next spawn a '?' ball. Only one can be pending,
	/// so a second press before the spawn spends nothing.
	/// </summary>
	public void StarCharacterClick(){
		if (tutorialPoint == "STARCHARACTERCLICK") {
			starCharacterArrow.SetActive (false);
			StartCoroutine (waitForSomeTimeStarCharacter (5));
		}

		int chargeCount = starCharacterCount.GetComponent <TextMesh> ().text [1] - 48;
		// The tutorial wait above starts even when no charge is available.
		if (chargeCount > 0 && starCharacter != true) {
			audioSource.PlayOneShot (powerClickAudio, 1.0f * audioOn);
			starCharacter = true;
			starCharacterCount.GetComponent <TextMesh> ().text = "X" + (chargeCount - 1);
		}
	}

	/// <summary>
	/// Toggles the hint panel. Opening spends a charge, pauses the game and lists every dictionary
	/// word whose letters, with repeats, are available on screen. Closing restores the saved scale
	/// and stops the countdown.
	/// </summary>
	public void hintClick(){
		if (tutorialPoint == "HINTCLICK") {
			hintArrow.SetActive (false);
			StartCoroutine (waitForSomeTimeHint (5));
		}

		int chargeCount = hintCount.GetComponent <TextMesh> ().text [1] - 48;

		// While the panel is open, the else branch closes it without spending a charge.
		if (!hintCanvasActive && chargeCount > 0) {
			audioSource.PlayOneShot (powerClickAudio, 1.0f * audioOn);
			currentTimeScaleHint = Time.timeScale;
			hintCount.GetComponent <TextMesh> ().text = "X" + (chargeCount - 1);
			Time.timeScale = 0;

			hintText.text = "\n";
			char[] characterExistingInScene = new char[200];
			int characterExistingSceneIndex = 0;
			// Starts at 2, so only spawned balls count toward hints, not C1.
			for (int l = 2; l <= newCharactersCount; l++) {
				if (GameObject.Find ("C" + l) != null) {
					characterExistingInScene [characterExistingSceneIndex] = GameObject.Find ("C" + l).GetComponentInChildren<TextMesh> ().text [0];

					characterExistingSceneIndex++;
				}
			}


			// Indexed by uppercase character code, so only slots 65 to 90 are used.
			int[] alphabetCount = new int[100];
			int tempLetterAlphabetCount = 0;

			for (int i = 65; i <= 90; i++) { //loop for alphabets
				tempLetterAlphabetCount = 0;
				for (int j = 0; j < characterExistingSceneIndex; j++) {
					if (i == characterExistingInScene [j]) {
						tempLetterAlphabetCount++;
					}

				}
				alphabetCount [i] = tempLetterAlphabetCount; //assigning current alphabet count to alphabetCount index of alphabet or ascii value
			}

			bool wordAbleToForm = true;
			foreach (string word in arrayOfTextFile) {
				wordAbleToForm = true; // set the word is feasible true
				foreach (char character in word) {
					int tempLetterAlphabetCountInWord = 0;
					foreach (char character1 in word) {
						if (character == character1) {
							tempLetterAlphabetCountInWord++;
						}
					}
					// Dictionary words are lowercase, so subtracting 32 reaches the uppercase
					// slot. Characters outside a–z are not checked. For example, with F, U, N, N
					// on screen, "nun" fits: two 'n' against a count of 2 and one 'u' against 1.
					if (character >= 'a' && character <= 'z' && tempLetterAlphabetCountInWord > alphabetCount [character - 32]) {
						wordAbleToForm = false;
					}
				}
				if (wordAbleToForm == true) {
					hintText.text = hintText.text + "\n" + char.ToUpper(word[0]) + word.Substring(1);
				}
			}

			hintCanvasActive = true;
			hintCanvas.GetComponent<Canvas> ().enabled = true;
			// The handle is kept so a manual close can stop this countdown. When it runs out, the
			// countdown closes the hint itself.
			hintCountDown = countDownTimerDisplay(9);
			StartCoroutine (hintCountDown);
		} else if (hintCanvasActive) {
			hintCanvasActive = false;
			hintCanvas.GetComponent<Canvas> ().enabled = false;
			Time.timeScale = currentTimeScaleHint;
			countDownTimer.SetActive (false);
			StopCoroutine (hintCountDown);
		}
	}

	/// <summary>
	/// Yields permutations of word recursively: the first character is inserted at every position
	/// of each permutation of the rest. "ab" gives "ab" and "ba".
	/// </summary>
	public static IEnumerable<string> permute(string word)
	{
		if (word.Length > 1)
		{
			char character = word[0];
			foreach (string subPermute in permute(word.Substring(1)))
			{
				for (int index = 0; index <= subPermute.Length; index++)
				{
					// Skipping insertion before an equal character avoids some repeats: "aa"
					// yields only "aa".
					if (index < subPermute.Length && subPermute[index] == character)
						continue;
					yield return subPermute.Insert(index, character.ToString());
				}
			}
		}
		else
		{
			yield return word;
		}
	}

	/// <summary>
	/// Shows the warning once: gameOverCount blocks repeats until ResumeButtonClick's GAMEOVER case
	/// resets it. The current step is saved so Resume can return to it.
	/// </summary>
	public void GameOverPossibleWords(bool gameOver){
		if (gameOverCount == 0) {
			gameOverCount++;
			Time.timeScale = 0;
			tutorialText.text = "Do not let Blue Balls touch Red Balls!!!";
			gameRulesCanvas.GetComponent<Canvas> ().enabled = true;
			tutorialPointTemp = tutorialPoint;
			tutorialPoint = "GAMEOVER";
			gameRulesCanvasPanel.GetComponent<Animator> ().SetTrigger ("GameRulesAnimationTrigger");
			if (gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") < 10) {
				gameRulesCanvasPanel.GetComponent<Animator> ().SetInteger ("GameRulesAnimationInt", gameRulesCanvasPanel.GetComponent<Animator> ().GetInteger ("GameRulesAnimationInt") + 1);
			}

		}
	}

	/// <summary>
	/// Waits 3 seconds of real time, because the game is paused at scale 0, then loads scene 2,
	/// clears the shared groups and unpauses.
	/// </summary>
	IEnumerator GameOverWaitOver(){
		float pauseEndTime = Time.realtimeSinceStartup + 3;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		Application.LoadLevel (2);
		CreateCharacters.wordList.Clear ();
		Time.timeScale = 1;
	}

	/// <summary>
	/// This wait and the four below count real time so they finish while timeScale is 0. Each sets
	/// its flag, which the per-frame state checks consume.
	/// </summary>
	IEnumerator waitForSomeTime(int i){
		float pauseEndTime = Time.realtimeSinceStartup + i;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		waitOver = true;
	}

	IEnumerator waitForSomeTimeSlowMotion(int i){
		float pauseEndTime = Time.realtimeSinceStartup + i;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		waitOverSlowMotion = true;
	}

	IEnumerator waitForSomeTimeHint(int i){
		float pauseEndTime = Time.realtimeSinceStartup + i;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		waitOverHint = true;
	}

	IEnumerator waitForSomeTimeRemoveObjects(int i){
		float pauseEndTime = Time.realtimeSinceStartup + i;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		waitOverRemoveObjects = true;
	}

	IEnumerator waitForSomeTimeStarCharacter(int i){
		float pauseEndTime = Time.realtimeSinceStartup + i;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		waitOverStarCharacter = true;
	}

	/// <summary>
	/// Seeds the upcoming-letter queue. Slots 0 to 3 always end up as F, U, N, T whatever the loops
	/// draw, so the tutorial's first spawns are C2 = 'F', C3 = 'U', C4 = 'N'. Slots 4 and 5 get
	/// random letters that differ from each other and from F, U, N, T.
	/// </summary>
	void findSixRandomCharacters(){
		float vowelWeightedRandom = Random.value;
		int[] vowelArray = {'A' - 65, 'E' - 65, 'I' - 65, 'O' - 65, 'U' - 65 };
		bool letterAccepted = false;

		if (vowelWeightedRandom < 0.3f) {
			randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
		} else {
			randomCharacter = (char)(65 + Random.Range (0, 26));
		}
		// The draw above this line is never stored; slot 0 is set to 'F' directly.
		sixRandomCharacters [0] = 'F';

		letterAccepted = false;
		while (letterAccepted == false) {
			vowelWeightedRandom = Random.value;
			if (vowelWeightedRandom < 0.3f) {
				randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
			} else {
				randomCharacter = (char)(65 + Random.Range (0, 26));
			}

			if (sixRandomCharacters [0] != randomCharacter) {
				sixRandomCharacters [1] = 'U';
				letterAccepted = true;
			}
		}

		letterAccepted = false;
		while (letterAccepted == false) {
			vowelWeightedRandom = Random.value;
			if (vowelWeightedRandom < 0.3f) {
				randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
			} else {
				randomCharacter = (char)(65 + Random.Range (0, 26));
			}

			if (sixRandomCharacters [0] != randomCharacter && sixRandomCharacters [1] != randomCharacter) {
				sixRandomCharacters [2] = 'N';
				letterAccepted = true;
			}
		}

		letterAccepted = false;
		while (letterAccepted == false) {
			vowelWeightedRandom = Random.value;
			if (vowelWeightedRandom < 0.3f) {
				randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
			} else {
				randomCharacter = (char)(65 + Random.Range (0, 26));
			}

			if (sixRandomCharacters [0] != randomCharacter && sixRandomCharacters [1] != randomCharacter && sixRandomCharacters [2] != randomCharacter) {
				sixRandomCharacters [3] = 'T';
				letterAccepted = true;
			}
		}

		letterAccepted = false;
		while (letterAccepted == false) {
			vowelWeightedRandom = Random.value;
			if (vowelWeightedRandom < 0.3f) {
				randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
			} else {
				randomCharacter = (char)(65 + Random.Range (0, 26));
			}

			if (sixRandomCharacters [0] != randomCharacter && sixRandomCharacters [1] != randomCharacter && sixRandomCharacters [2] != randomCharacter && sixRandomCharacters [3] != randomCharacter) {
				// From here the drawn letter itself is stored, after it is checked against all
				// earlier slots.
				sixRandomCharacters [4] = randomCharacter;
				letterAccepted = true;
			}
		}

		letterAccepted = false;
		while (letterAccepted == false) {
			vowelWeightedRandom = Random.value;
			if (vowelWeightedRandom < 0.3f) {
				randomCharacter = (char)(65 + (vowelArray [Random.Range (0, 5)])); 
			} else {
				randomCharacter = (char)(65 + Random.Range (0, 26));
			}

			if (sixRandomCharacters [0] != randomCharacter && sixRandomCharacters [1] != randomCharacter && sixRandomCharacters [2] != randomCharacter && sixRandomCharacters [3] != randomCharacter && sixRandomCharacters [4] != randomCharacter ) {
				sixRandomCharacters [5] = randomCharacter;
				letterAccepted = true;
			}
		}
		// Listed top to bottom from slot 5 to slot 0, with the next letter, slot 0, highlighted at
		// the bottom using a rich-text colour tag.
		upcomingText.text  = sixRandomCharacters[5].ToString()+"\n"+sixRandomCharacters[4] + "\n"+sixRandomCharacters[3] + "\n"+sixRandomCharacters[2] + "\n"+sixRandomCharacters[1] + "\n<color=#DF013A>"+sixRandomCharacters[0]+ "</color>";
	}
}
