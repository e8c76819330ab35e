// Stand-in for Unity's rendering (plain, no renderer): cameras, lights, renderers and materials that draw nothing
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled Camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                        return camera;
                }
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ReflectionProbe : Behaviour
    {
        public int RenderProbe()
        {
            return 0;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public static class RenderSettings
    {
        public static float ambientIntensity = 1f;
        public static Material skybox;
    }
}

// The project only names the namespaces UnityEngine.Rendering and .PostProcessing; one type makes both
// exist for the compiler.
namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : MonoBehaviour
    {
    }
}
