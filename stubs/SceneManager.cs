// Stand-in for the Unity engine (not Unity's code): loading the scenes that the host registers.
namespace UnityEngine
{
    // The load of a scene in the background: its progress rises over frames and stops at 0.9
    // until the scene may be activated; then the scene loads and the operation is done.
    public class AsyncOperation
    {
        internal readonly int sceneIndex;

        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        internal AsyncOperation(int sceneIndex) => this.sceneIndex = sceneIndex;

        // One frame of loading; true when the scene is to be activated now.
        internal bool Advance()
        {
            if (progress < 0.9f)
            {
                progress = System.Math.Min(0.9f, progress + 0.1f);
                return false;
            }
            if (!allowSceneActivation)
                return false;
            progress = 1f;
            isDone = true;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame, as in Unity.
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.RequestLoad(Engine.SceneIndex(sceneName));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation(sceneBuildIndex);
            Engine.AddLoad(op);
            return op;
        }
    }
}
