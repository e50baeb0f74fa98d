// Stand-in for the Unity engine: UnityEngine.SceneManagement (scenes are built from EngineHost's scene table)
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string m_Name;
        internal Scene(string name) { m_Name = name; }
        public string name { get { return m_Name; } }
        public bool IsValid() { return m_Name != null; }
    }

    public class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene() { return Engine.activeScene; }

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName, null); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(sceneName, op);
            return op;
        }

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
        {
            var handler = sceneLoaded;
            if (handler == null) return;
            try { handler(scene, mode); }
            catch (System.Exception e) { Debug.LogException(e); }
        }

        internal static void RaiseUnloaded(Scene scene)
        {
            var handler = sceneUnloaded;
            if (handler == null) return;
            try { handler(scene); }
            catch (System.Exception e) { Debug.LogException(e); }
        }

        internal static void Reset() { sceneLoaded = null; sceneUnloaded = null; }
    }
}
