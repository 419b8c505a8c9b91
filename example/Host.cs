/*
 * Drives the scenes by text commands. The constructor registers the scenes, and Start loads scene
 * 0 and runs one frame. Execute splits each line on whitespace, dispatches on the first word, and
 * writes "error:" lines for bad arguments or missing objects instead of throwing. Time advances in
 * fixed 1/60-second frames, so held inputs convert seconds to whole frames. Input goes through the
 * Input key, mouse and acceleration setters and Engine.UnderPointer, and contacts through
 * Engine.Contact. Show and find print state without advancing time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MustDash
{
    // The player's side of the phone: runs the frames and turns typed commands into input and contacts.
    public class Host
    {
        public const float FrameTime = 1f / 60f;

        /// <summary>
        /// This is computed once, when the type is first used, from the screen size at that moment.
        /// </summary>
        static readonly Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

        readonly TextWriter output;

        /// <summary>
        /// Only this exception is caught by Execute; any other exception passes through to the
        /// caller.
        /// </summary>
        sealed class CommandError : Exception
        {
            public CommandError(string message) : base(message) { }
        }

        public Host(TextWriter output)
        {
            this.output = output;
            Scenes.Register();
        }

        public void Start()
        {
            SceneManager.LoadScene(0);
            Frames(1);
        }

        public void Execute(string line)
        {
            // A null separator array splits on any whitespace, and blank lines do nothing.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            try
            {
                switch (words[0])
                {
                    case "wait": Wait(Number(words, 1)); break;
                    case "click": Click(Word(words, 1)); break;
                    case "set": Set(Word(words, 1), Number(words, 2)); break;
                    case "key": Key(Word(words, 1), Number(words, 2)); break;
                    case "swipe": Swipe(Word(words, 1)); break;
                    case "touch": Touch(Word(words, 1), Number(words, 2)); break;
                    case "tilt": Tilt(Number(words, 1), Number(words, 2)); break;
                    case "drag": Drag(Word(words, 1), Number(words, 2)); break;
                    // With no second name, hit uses the one tagged or named Player.
                    case "hit": Hit(Word(words, 1), words.Length > 2 ? words[2] : "Player"); break;
                    case "fall": Fall(); break;
                    case "show": Show(); break;
                    case "find": Find(Word(words, 1)); break;
                    default: throw new CommandError("unknown command: " + words[0]);
                }
            }
            catch (CommandError e)
            {
                output.WriteLine("error: " + e.Message);
            }
        }

        static string Word(string[] words, int index)
        {
            if (index >= words.Length)
                throw new CommandError(words[0] + ": missing argument");
            return words[index];
        }

        static float Number(string[] words, int index)
        {
            string word = Word(words, index);
            // The invariant culture makes "0.5" parse the same everywhere; "1,5" is rejected,
            // because the Float style does not accept thousands separators.
            if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                throw new CommandError(words[0] + ": not a number: " + word);
            return value;
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Engine.Frame(FrameTime);
        }

        /// <summary>
        /// Seconds round to the nearest frame: 0.5 gives 30 frames, and 0.005 gives 0.3, which
        /// rounds to no frames.
        /// </summary>
        static void Wait(float seconds) => Frames((int)Math.Round(seconds / FrameTime));

        // The scene's object of that name, an active one first.
        static GameObject Named(string name)
        {
            // GameObject.Find sees only active objects; the fallback takes the first inactive
            // match in the order SceneObjects returns them.
            return GameObject.Find(name)
                ?? Engine.SceneObjects().FirstOrDefault(go => go.name == name)
                ?? throw new CommandError("no object named " + name);
        }

        static void Click(string name)
        {
            Button button = Named(name).GetComponent<Button>() ?? throw new CommandError(name + " is not a button");
            // A button that is inactive, disabled or not interactable is skipped without an error,
            // but a frame still passes.
            if (button.gameObject.activeInHierarchy && button.enabled && button.interactable)
                button.onClick.Invoke();
            Frames(1);
        }

        static void Set(string name, float value)
        {
            Slider slider = Named(name).GetComponent<Slider>() ?? throw new CommandError(name + " is not a slider");
            if (slider.gameObject.activeInHierarchy && slider.enabled && slider.interactable)
                slider.value = value;
            Frames(1);
        }

        static void Key(string name, float seconds)
        {
            // Case is ignored, so "a" works. IsDefined rejects numeric strings such as "999" that
            // parse but name no key.
            if (!Enum.TryParse(name, true, out KeyCode key) || !Enum.IsDefined(key))
                throw new CommandError("no key " + name + " (A or D)");
            Input.SetKey(key, true);
            Wait(seconds);
            Input.SetKey(key, false);
        }

        // A finger down at the centre, moved up or down a fifth of the screen, and lifted.
        static void Swipe(string direction)
        {
            if (direction != "up" && direction != "down")
                throw new CommandError("swipe up or down");
            // On a screen 1000 pixels high, the finger moves 200 pixels, sampled at 100 on the
            // middle frame and lifted at 200, over three frames.
            Vector3 move = new Vector3(0f, direction == "up" ? Screen.height / 5f : -Screen.height / 5f, 0f);
            Input.SetMouse(true, centre);
            Frames(1);
            Input.SetMouse(true, centre + move / 2f);
            Frames(1);
            Input.SetMouse(false, centre + move);
            Frames(1);
        }

        static void Touch(string side, float seconds)
        {
            if (side != "left" && side != "right")
                throw new CommandError("touch left or right");
            // Left and right presses land at 10% and 90% of the screen width, at mid height.
            Vector3 position = new Vector3(side == "left" ? Screen.width * 0.1f : Screen.width * 0.9f, centre.y, 0f);
            Input.SetMouse(true, position);
            Wait(seconds);
            Input.SetMouse(false, position);
            Frames(1);
        }

        static void Tilt(float x, float seconds)
        {
            Input.acceleration = new Vector3(x, 0f, 0f);
            Wait(seconds);
            // The acceleration is reset without a frame after it, so the zero takes effect on the
            // next command's frames.
            Input.acceleration = Vector3.zero;
        }

        // A press on the object, held a moment, then moved sideways 10 pixels a frame and lifted.
        static void Drag(string name, float dx)
        {
            Engine.UnderPointer = Named(name);
            Input.SetMouse(true, centre);
            // The press is held 0.2 seconds, 12 frames, before moving.
            Wait(0.2f);
            // For example, dx = 35 gives 3 steps of about 11.7 pixels, and dx = 5 gives one step.
            // A negative dx moves left.
            int steps = Math.Max(1, (int)Math.Abs(dx / 10f));
            for (int i = 1; i <= steps; i++)
            {
                Input.SetMouse(true, centre + new Vector3(dx * i / steps, 0f, 0f));
                Frames(1);
            }
            Input.SetMouse(false, centre + new Vector3(dx, 0f, 0f));
            Frames(1);
            Engine.UnderPointer = null;
        }

        // A tag or a name: the first active match.
        static GameObject Active(string tagOrName)
        {
            // Tags are tried before names.
            return GameObject.FindGameObjectWithTag(tagOrName)
                ?? GameObject.Find(tagOrName)
                ?? throw new CommandError("nothing active tagged or named " + tagOrName);
        }

        static void Hit(string a, string b)
        {
            // When Contact returns false, the error is raised before any frame passes.
            if (!Engine.Contact(Active(a), Active(b)))
                throw new CommandError(a + " and " + b + " have no colliders to touch");
            Frames(1);
        }

        // The floor is gone under the player: it drops below the map.
        static void Fall()
        {
            Transform player = Active("Player").transform;
            // Only the height changes, to -10; x and z are kept.
            player.position = new Vector3(player.position.x, -10f, player.position.z);
            Frames(1);
        }

        void Show()
        {
            // Only Text components that are enabled and on active objects are printed.
            foreach (GameObject go in Engine.SceneObjects())
                if (go.activeInHierarchy && go.GetComponent<Text>() is Text text && text.enabled)
                    output.WriteLine(go.name + ": " + text.text);
        }

        void Find(string name)
        {
            GameObject go = Named(name);
            Transform t = go.transform;
            output.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive")
                + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
            // Only children whose own active flag is set are listed, and only one level deep.
            string[] children = Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();
            if (children.Length > 0)
                output.WriteLine("  children: " + string.Join(", ", children));
        }
    }
}
