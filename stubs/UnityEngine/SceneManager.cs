// Stand-in for Unity's SceneManager and Scene (plain): scenes are made by builders registered with Host
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string sceneName;

        public string name
        {
            get { return sceneName; }
        }
    }

    public static class SceneManager
    {
        // The scene is changed at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            World.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.sceneName = World.sceneName;
            return scene;
        }
    }
}
