// The start: builds the main scene's root objects the way the Unity player loads the "Main" scene,
// runs the player loop, turns the player's commands into input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;

namespace Host
{
    public class Game
    {
        public const float FrameTime = 1f / 60f;

        static readonly Vector3 ScreenCenter = new Vector3(360f, 640f, 0f);

        public Game()
        {
            Player.LoadLevelHandler = name => BuildScene();
            Player.Reset();
            BuildScene();
        }

        /// <summary>
        /// The "Main" scene: the NGUI root with its camera and groups, the main camera, the cheat
        /// console and "Game" with GameMode and the XML loader. Objects are made active in the order
        /// GameMode.Awake looks them up.
        /// </summary>
        public static void BuildScene()
        {
            var ngui = new GameObject("NGUI");
            ngui.AddComponent<UIRoot>();
            var uiCamera = new GameObject("UiCamera");
            uiCamera.transform.SetParent(ngui.transform, false);
            uiCamera.AddComponent<Camera>().orthographic = true;
            uiCamera.AddComponent<UICamera>();
            foreach (var group in new[] { "UiGroup", "ObjectGroup", "ObjectPool" })
                new GameObject(group).transform.SetParent(ngui.transform, false);

            var main = new GameObject("MainCamera");
            main.tag = "MainCamera";
            main.SetActive(false);
            var camera = main.AddComponent<Camera>();
            camera.orthographic = true;
            var front = new GameObject("FrontCamera");
            front.transform.SetParent(main.transform, false);
            var cameraComponent = main.AddComponent<CameraComponent>();
            cameraComponent.MainCamera = camera;
            cameraComponent.FrontCamera = front.AddComponent<Camera>();
            main.SetActive(true);

            var game = new GameObject("Game");
            game.SetActive(false);
            game.AddComponent<GameMode>();
            game.AddComponent<GameXMLSerialize.XMLParser>();
            game.SetActive(true);

            new GameObject("GameCheat").AddComponent<GameCheat>();
        }

        public bool Quit => Player.QuitRequested;

        public void Frame(float deltaTime = FrameTime)
        {
            if (!Quit)
                Player.Frame(deltaTime);
        }

        public void Run(float seconds)
        {
            for (float t = 0; t < seconds && !Quit; t += FrameTime)
                Frame();
        }

        /// <summary>Runs frames until the test holds, at most maxSeconds of game time.</summary>
        public bool RunUntil(Func<bool> done, float maxSeconds = 30f)
        {
            for (float t = 0; t < maxSeconds && !Quit; t += FrameTime)
            {
                if (done())
                    return true;
                Frame();
            }
            return done();
        }

        public void Tap()
        {
            Press();
            Release();
        }

        public void Press()
        {
            Player.MouseDown(ScreenCenter);
            Frame();
        }

        public void Release()
        {
            Player.MouseUp(ScreenCenter);
            Frame();
        }

        /// <summary>Clicks the active object with this name through NGUI's camera, as a touch on it.</summary>
        public bool Click(string name)
        {
            var target = FindActive(name);
            if (target == null)
                return false;
            Player.MouseDown(ScreenCenter);
            UICamera.Press(target);
            Frame();
            Player.MouseUp(ScreenCenter);
            UICamera.Release(target);
            Frame();
            return true;
        }

        public void Key(KeyCode key)
        {
            Player.KeyDown(key);
            Frame();
            Player.KeyUp(key);
            Frame();
        }

        public void Back() => Key(KeyCode.Escape);

        public void Type(string text)
        {
            Player.TypeText(text);
            Frame();
        }

        /// <summary>Sends what a device sends when the player leaves the game, then ends the loop.</summary>
        public void Exit()
        {
            if (!Quit)
                Application.Quit();
        }

        /// <summary>
        /// The active object a touch on this name reaches: "Screen/Child" names it through its screen;
        /// otherwise a button (or event trigger) wins, on the screen shown last.
        /// </summary>
        public static GameObject FindActive(string name)
        {
            string screen = null;
            int slash = name.IndexOf('/');
            if (slash > 0)
            {
                screen = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            var shown = ShownOrder();
            GameObject found = null;
            int best = int.MinValue;
            foreach (var go in Player.SceneObjects())
            {
                if (!go || !go.activeInHierarchy || go.name != name)
                    continue;
                var ui = go.GetComponentInParent<UiBase>();
                if (screen != null && (ui == null || ui.name != screen))
                    continue;
                int rank = (go.GetComponent<UIButton>() != null || go.GetComponent<UIEventTrigger>() != null ? 1000 : 0)
                    + (ui != null ? shown.IndexOf(ui.UiID) + 1 : 0);
                if (rank > best)
                {
                    best = rank;
                    found = go;
                }
            }
            return found;
        }

        /// <summary>The screens in the order they were shown (UiManager's activate list).</summary>
        static List<eUiID> ShownOrder()
        {
            var field = typeof(UiManager).GetField("ActivateList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field?.GetValue(UiManager.Instance) as List<eUiID> ?? new List<eUiID>();
        }

        public static string Level => LevelManager.Instance.GetCurLevel()?.GetType().Name ?? "-";

        public static string State => LevelManager.Instance.StateMachine?.GetCurState<cStateBase>()?.StateName ?? "-";

        /// <summary>The open screens, their labels and buttons.</summary>
        public static List<UiBase> OpenScreens()
        {
            var root = GameObject.Find("NGUI");
            var screens = new List<UiBase>();
            if (root == null)
                return screens;
            foreach (Transform child in root.transform)
            {
                var ui = child.GetComponent<UiBase>();
                if (ui != null && child.gameObject.activeInHierarchy)
                    screens.Add(ui);
            }
            return screens;
        }

        public static string Screen()
        {
            var sb = new StringBuilder();
            sb.Append("== ").Append(Level).Append(" / ").Append(State).Append(" ==\n");
            foreach (var ui in OpenScreens())
            {
                sb.Append('[').Append(ui.name).Append(']');
                foreach (var label in ui.GetComponentsInChildren<UILabel>(false))
                {
                    if (!string.IsNullOrEmpty(label.text))
                        sb.Append(' ').Append(label.name).Append("=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
                }
                var buttons = ui.GetComponentsInChildren<UIButton>(false).Select(b => b.isEnabled ? b.name : b.name + "(off)")
                    .Concat(ui.GetComponentsInChildren<UIEventTrigger>(false).Select(t => t.name)).Distinct().ToList();
                if (buttons.Count > 0)
                    sb.Append(" buttons: ").Append(string.Join(" ", buttons));
                sb.Append('\n');
            }
            sb.Append(Tools.Screen());
            return sb.ToString();
        }
    }
}
