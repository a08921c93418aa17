// The host's part of the engine: builds the scene in code as the scene file would hold it (the
// camera with the scene's script, the template ball C1, borders, labels, canvases and popups),
// runs its first frame, then frames of 0.02 s, feeds the touch and the button presses, and prints
// what the screen would show. Both scripts use the same field names, so one builder serves both
// scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene being played. fields maps each script field name to the object built for it.
/// popups lists the labels that Show prints while they are active. finger is the held touch, or
/// null when no finger is down.
/// </summary>
public class Host
{
    /// <summary>
    /// Each frame advances time by this much, and wait converts seconds to frames with it: wait 1
    /// gives 50 frames, wait 0.5 gives 25.
    /// </summary>
    public const float FrameSeconds = 0.02f;

    readonly TextWriter output;
    /// <summary>
    /// Keys are script field names. Some entries are filled for either scene, but a value reaches
    /// the script only if the script declares a public field of that name.
    /// </summary>
    readonly Dictionary<string, object> fields = new Dictionary<string, object>();
    readonly List<GameObject> popups = new List<GameObject>();
    /// <summary>
    /// The last position of the touch. Frame sends a touch only while this is set, and updates it
    /// after computing deltaPosition.
    /// </summary>
    Vector2? finger;
    public int scene;
    public MonoBehaviour script;
    /// <summary>
    /// Set when a level other than 1 or 2 is requested. It stops the wait loop here and the command
    /// loop in Program.
    /// </summary>
    public bool ended;

    public Host(int scene, TextWriter output)
    {
        this.output = output;
        Load(scene);
    }

    /// <summary>
    /// Engine.Clear comes first, so the previous scene's objects are marked destroyed and compare
    /// equal to null. The builders below only fill fields, and the copy onto the script must follow
    /// all of them. The first frame runs the script's Start before any command.
    /// </summary>
    void Load(int scene)
    {
        Engine.Clear();
        fields.Clear();
        popups.Clear();
        finger = null;
        this.scene = scene;

        GameObject camera = Place("Main Camera", 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // A 1280 by 720 view with orthographic size 5 gives 72 pixels per world unit. ScreenPoint
        // and Camera.ScreenToWorldPoint both rely on that scale.
        Camera view = camera.AddComponent<Camera>();
        view.orthographicSize = 5;
        view.pixelWidth = 1280;
        view.pixelHeight = 720;
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CircleCollider2D>();
        // Program accepts only 1 or 2, so anything but 1 here means the tutorial script.
        script = scene == 1 ? (MonoBehaviour)camera.AddComponent<CreateCharacters>() : camera.AddComponent<CreateCharactersDemo>();

        // The template sits at y 20, above the visible band of y from -5 to 5. It is tagged
        // Character and active, so Show lists it too, at pixel (640, 1800): 360 + 20 × 72.
        GameObject ball = Place("C1", 0, 20);
        ball.tag = "Character";
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        ball.AddComponent<BoxCollider2D>();
        ball.AddComponent<SpriteRenderer>().color = new Color(0.9f, 0.1f, 0.1f, 1);
        ball.AddComponent<TextMesh>().text = "A";
        ball.AddComponent<AudioSource>();
        ball.AddComponent<Collision>().mainCamera = camera;
        fields["initialCharacter"] = ball;

        Place("Entrance Arrow", 8.6f, 1).AddComponent<Animator>();
        Place("Upper Border", 0, 5.2f).AddComponent<BoxCollider2D>();
        Place("Down Border", 0, -5.2f).AddComponent<BoxCollider2D>();
        Place("Right Border", 9.2f, 0).AddComponent<BoxCollider2D>();
        GameObject leftWall = Place("Left Wall", -8.3f, 0);
        leftWall.AddComponent<BoxCollider2D>();
        fields["leftWall"] = leftWall;
        fields["startArrow"] = Place("Start Arrow", 8.3f, 0);
        // These are boxed floats, so FieldInfo.SetValue accepts them only for float fields and
        // throws ArgumentException for any other field type.
        fields["startCorrectionX"] = 0.3f;
        fields["startCorrectionY"] = 0f;
        fields["timeForNewCharacter"] = 3f;
        fields["flickDelay"] = 0.3f;
        // x 12 lies beyond the right edge of the view, which reaches 1280 / 2 / 72 ≈ 8.89 units
        // from the centre.
        fields["touchPointer"] = Place("Touch Pointer", 12, 0);

        Label("score", "Score", "Score: 0");
        Label("wordTextDisplay", "Word", "Word: ");
        Label("debugText", "Debug Text", "");
        Label("slowMotionCount", "Slow Motion Count", "X3");
        Label("removeObjectsCount", "Sweep Count", "X3");
        Label("starCharacterCount", "Star Character Count", "X3");
        Label("hintCount", "Hint Count", "X3");
        UiText("upcomingText", "Upcoming");
        UiText("characterCountDownText", "Characters Left");
        Popup("scorePopup", "Score Popup", "");
        Popup("powerUpPopUp", "Power Up Popup", "Power Up!");
        Popup("countDownTimer", "Count Down Timer", "");
        Popup("continueCount", "Continue Count", "");
        Popup("goalAreaText", "Goal Area Text", "Goal Area");
        Popup("hintArrow", "Hint Arrow", "");
        Popup("slowMotionArrow", "Slow Motion Arrow", "");
        Popup("removeObjectsArrow", "Sweep Arrow", "");
        Popup("starCharacterArrow", "Star Character Arrow", "");
        Panel("hintCanvas", "Hint Canvas", "hintTitleText", "hintText");
        Panel("scoreDisplayCanvas", "Score Display Canvas", "scoreDisplayTitle", "scoreDisplayText");
        Panel("continueDisplayCanvas", "Continue Canvas");
        Panel("goalsCanvas", "Goals Canvas", "goalsLevelTitle", "goalsText");
        Panel("goalPopupCanvas", "Goal Popup Canvas", "goalPopupText");
        Panel("gameRulesCanvas", "Game Rules Canvas", "tutorialText");
        // Built only for a script that declares the field, since Place alone would build it for
        // either scene.
        if (Reads("gameRulesCanvasPanel"))
        {
            fields["gameRulesCanvasPanel"] = Place("Game Rules Panel", 0, 0);
            ((GameObject)fields["gameRulesCanvasPanel"]).AddComponent<Animator>();
        }
        // GetFields() with no arguments returns only public fields, so non-public fields of the
        // script keep their own values.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            object value;
            if (fields.TryGetValue(field.Name, out value))
            {
                field.SetValue(script, value);
            }
        }
        // finger is null here, so this frame has no touch and the position passed is not used.
        Frame(TouchPhase.Stationary, Vector2.zero);
    }

    /// <summary>
    /// Whether the scene's script has this field: the other scene's objects are not built.
    /// </summary>
    bool Reads(string field)
    {
        // GetField with no binding flags finds public fields only, matching the fields that the
        // copy loop in Load fills.
        return script.GetType().GetField(field) != null;
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    void Label(string field, string name, string text)
    {
        if (!Reads(field))
        {
            return;
        }
        GameObject label = Place(name, 0, 0);
        label.AddComponent<TextMesh>().text = text;
        fields[field] = label;
    }

    /// <summary>
    /// Label may have built nothing, so the second check keeps popups limited to labels that exist.
    /// </summary>
    void Popup(string field, string name, string text)
    {
        Label(field, name, text);
        if (Reads(field))
        {
            popups.Add((GameObject)fields[field]);
        }
    }

    /// <summary>
    /// Leaves the Text empty. The script's own code is what fills it.
    /// </summary>
    void UiText(string field, string name)
    {
        if (Reads(field))
        {
            fields[field] = Place(name, 0, 0).AddComponent<Text>();
        }
    }

    /// <summary>
    /// Each text field gets its own Text component on the panel object. Show then prints them in
    /// this order, as one line.
    /// </summary>
    void Panel(string field, string name, params string[] textFields)
    {
        if (!Reads(field))
        {
            return;
        }
        GameObject panel = Place(name, 0, 0);
        panel.AddComponent<Canvas>();
        foreach (string textField in textFields)
        {
            fields[textField] = panel.AddComponent<Text>();
        }
        fields[field] = panel;
    }

    /// <summary>
    /// Runs one command: wait S, touch X Y, move X Y, release, press NAME or show.
    /// </summary>
    public void Run(string line)
    {
        // Splitting on spaces and tabs with empty entries removed makes blank or whitespace-only
        // lines do nothing.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                long frames = (long)Math.Round(Number(words[1]) / FrameSeconds);
                // Stops early once a level request has ended the example, so the remaining frames
                // are not run.
                for (long i = 0; i < frames && !ended; i++)
                {
                    // A held finger is resent each frame as Stationary at its last position.
                    Frame(TouchPhase.Stationary, finger ?? Vector2.zero);
                }
                break;
            case "touch":
                // finger is set before Frame, so the Began touch has deltaPosition zero.
                finger = new Vector2(Number(words[1]), Number(words[2]));
                Frame(TouchPhase.Began, finger.Value);
                break;
            case "move":
            case "release":
                if (finger == null)
                {
                    output.WriteLine("no touch to " + words[0]);
                    break;
                }
                if (words[0] == "move")
                {
                    // deltaPosition is the new point minus the held one: touch 100 100 then move
                    // 130 100 gives (30, 0). Frame then stores 130 100 as the held point.
                    Frame(TouchPhase.Moved, new Vector2(Number(words[1]), Number(words[2])));
                    break;
                }
                // Ended is sent at the last held point. Clearing finger afterwards means later
                // frames carry no touch.
                Frame(TouchPhase.Ended, finger.Value);
                finger = null;
                break;
            case "press":
                // The public-method check comes first. So although Engine.Call would also reach
                // non-public methods, only public ones count as buttons. A frame still runs when
                // no button was found.
                if (script.GetType().GetMethod(words[1]) == null || !Engine.Call(script, words[1]))
                {
                    output.WriteLine("no button " + words[1]);
                }
                Frame(TouchPhase.Stationary, finger ?? Vector2.zero);
                break;
            case "show":
                output.Write(Show());
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    void Frame(TouchPhase phase, Vector2 position)
    {
        // The touches are reset every frame, so at most one touch exists, and only while finger is
        // set.
        Input.touches = new Touch[0];
        if (finger != null)
        {
            Input.touches = new[] { new Touch { phase = phase, position = position, deltaPosition = position - finger.Value, deltaTime = FrameSeconds } };
            finger = position;
        }
        Engine.Frame(FrameSeconds);
        // Runs after the whole frame, so a level requested during Update or a coroutine loads
        // between frames.
        LoadRequestedLevel();
    }

    void LoadRequestedLevel()
    {
        int level = Application.levelToLoad;
        // The request is cleared before Load. Load's own first frame calls this method again and
        // would otherwise reload the same level without end.
        Application.levelToLoad = -1;
        if (level == 1 || level == 2)
        {
            Load(level);
        }
        else if (level >= 0)
        {
            // Any non-negative level other than 1 or 2 ends the run. A value below zero means
            // nothing was requested.
            output.WriteLine("scene " + level + " (the menu) is not part of this project: the example ends");
            ended = true;
        }
    }

    /// <summary>
    /// The pixel of the screen where a point of the world shows.
    /// </summary>
    public static Vector2 ScreenPoint(Vector3 world)
    {
        Camera camera = Camera.main;
        // 720 / (2 × 5) = 72. With the camera at (0, 0), world (1, 2) maps to pixel (640 + 72, 360
        // + 144) = (712, 504), the inverse of Camera.ScreenToWorldPoint.
        float pixelsPerUnit = camera.pixelHeight / (2 * camera.orthographicSize);
        return new Vector2(camera.pixelWidth / 2f + (world.x - camera.transform.position.x) * pixelsPerUnit,
            camera.pixelHeight / 2f + (world.y - camera.transform.position.y) * pixelsPerUnit);
    }

    string TextOf(string field)
    {
        // A field filled by UiText or Panel holds a Text. One filled by Label holds a GameObject
        // carrying a TextMesh. The field must be one that Load built for this scene.
        object value = fields[field];
        return value is Text ? ((Text)value).text : ((GameObject)value).GetComponent<TextMesh>().text;
    }

    static string OneLine(IEnumerable<string> texts)
    {
        // Multi-line texts are split and blank pieces dropped: "A\n\nB" and "C" give "A | B | C".
        return string.Join(" | ", texts.SelectMany(t => t.Split('\n')).Where(t => t.Trim() != ""));
    }

    /// <summary>
    /// What the screen shows: time, score, word, upcoming letters, balls left, the powers' counts,
    /// every ball, the words, and each active popup and enabled canvas with its texts.
    /// </summary>
    public string Show()
    {
        StringWriter screen = new StringWriter(CultureInfo.InvariantCulture);
        // Formatting is invariant, so the output uses a decimal point on every machine.
        screen.WriteLine(FormattableString.Invariant($"scene {scene}  time {Time.time:0.00}  timeScale {Time.timeScale:0.00}"));
        screen.WriteLine(TextOf("score") + "  " + TextOf("wordTextDisplay")
            + (fields.ContainsKey("characterCountDownText") ? "  left before game over: " + TextOf("characterCountDownText") : ""));
        screen.WriteLine("upcoming: " + OneLine(new[] { TextOf("upcomingText") }));
        screen.WriteLine("slow motion " + TextOf("slowMotionCount") + "  sweep " + TextOf("removeObjectsCount")
            + "  ? " + TextOf("starCharacterCount") + "  hint " + TextOf("hintCount"));
        // Only active objects are listed, in the order they were created, so the template C1 comes
        // first.
        foreach (GameObject ball in GameObject.FindGameObjectsWithTag("Character"))
        {
            Color color = ball.GetComponent<SpriteRenderer>().color;
            Vector2 pixel = ScreenPoint(ball.transform.position);
            screen.WriteLine(FormattableString.Invariant($"ball {ball.name} '{ball.GetComponent<TextMesh>().text}' ({color.r:0.00}, {color.g:0.00}, {color.b:0.00}) at ({pixel.x:0}, {pixel.y:0})"));
        }
        // The word list is read from the CreateCharacters type in either scene.
        screen.WriteLine("words: " + string.Join(" ", CreateCharacters.wordList.Select(w => "[" + string.Join(" ", w) + "]")));
        // Only popups whose own object is active are shown.
        foreach (GameObject popup in popups.Where(p => p.activeSelf))
        {
            screen.WriteLine("popup " + popup.name + ": " + popup.GetComponent<TextMesh>().text);
        }
        // Only panel fields end in "Canvas". Text fields and gameRulesCanvasPanel do not, so they
        // are skipped here.
        foreach (string field in fields.Keys.Where(f => f.EndsWith("Canvas")))
        {
            GameObject panel = (GameObject)fields[field];
            // Visibility is decided by the Canvas component's enabled flag, not by the object's
            // active flag.
            if (panel.GetComponent<Canvas>().enabled)
            {
                screen.WriteLine("canvas " + panel.name + ": " + OneLine(panel.GetComponents<Text>().Select(t => t.text)));
            }
        }
        return screen.ToString();
    }
}
