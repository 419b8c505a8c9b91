/*
 * Registers three scenes under build indexes 0 to 2 with their names, each paired with a method
 * that builds its objects in code. The splash and loading scenes each get a camera and a canvas.
 * The splash's tap button is given the splash component's PressedButton, and the button is then
 * handed back to that component. The loading component gets a child bar object carrying an Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MustDash
{
    // The build's scenes, made in code in place of Unity's scene files.
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene(0, "SplashScreen", Splash);
            Engine.RegisterScene(1, "Loading", Loading);
            Engine.RegisterScene(2, "random scene", GameScene.Build);
        }

        static void Camera()
        {
            Make.Object("Main Camera", null, new Vector3(-20f, 10f, 0f), "MainCamera").AddComponent<UnityEngine.Camera>();
        }

        static void Splash()
        {
            Camera();
            Transform canvas = Make.Ui("Canvas", null).transform;
            Make.Text("Title", canvas, "Must Dash");
            SplashScreen_DL splash = Make.Ui("SplashScreen", canvas).AddComponent<SplashScreen_DL>();
            // The splash component has to exist before the button, because its PressedButton
            // method is passed to the button; the button is stored on the component only
            // afterwards.
            Button tap = Make.Button("TapButton", canvas, splash.PressedButton);
            Make.Text("TapLabel", tap.transform, "Tap to start");
            splash.TapButton = tap.gameObject;
        }

        static void Loading()
        {
            Camera();
            Transform canvas = Make.Ui("Canvas", null).transform;
            Make.Text("LoadingLabel", canvas, "Loading...");
            LoadingBar_AT loading = Make.Ui("LoadingBar", canvas).AddComponent<LoadingBar_AT>();
            loading.bar = Make.Ui("Bar", loading.transform).gameObject;
            loading.bar.AddComponent<Image>();
        }
    }
}
