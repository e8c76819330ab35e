// Stand-in: the host program's side of the engine (scenes, frames, input, contacts, animation events)
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static TextWriter Out = Console.Out;
        public static string DataPath = DefaultDataPath();
        internal static bool quit;
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();

        static string DefaultDataPath()
        {
            string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "RacingGame");
            return path;
        }

        public static void RegisterScene(string name, Action build)
        {
            World.builders[name] = build;
        }

        public static void RegisterResource(string name, Object asset)
        {
            resources[name] = asset;
        }

        // Empties the world, time, input, invokes, quit flag, registrations and the PlayerPrefs cache.
        public static void Reset()
        {
            World.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            resources.Clear();
            quit = false;
        }

        // Builds the scene now (Awake/OnEnable run); no frame.
        public static void Start(string scene)
        {
            if (!World.builders.ContainsKey(scene))
                throw new ArgumentException("No scene builder registered for " + scene);
            World.LoadScene(scene);
        }

        public static void Frame()
        {
            World.Frame();
        }

        // Frames for that long; stops early on quit.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames && !quit; i++)
                World.Frame();
        }

        public static string SceneName
        {
            get { return World.sceneName; }
        }

        public static bool QuitRequested
        {
            get { return quit; }
        }

        // GetKeyDown/GetKey(key) are true during the next frame only.
        public static void PressKey(string key)
        {
            Input.Press(key);
        }

        public static void SetAxis(string axis, float value)
        {
            Input.SetAxis(axis, value);
        }

        // In the scene, active or not: by name (a path is fine), else by tag, an active one first.
        public static GameObject Find(string nameOrTag)
        {
            foreach (GameObject go in World.objects)
                if (World.MatchesPath(go, nameOrTag))
                    return go;
            return GameObject.FindGameObjectWithTag(nameOrTag) ?? World.objects.Find(go => go.tag == nameOrTag);
        }

        // An object outside the scene: never found, no lifecycle; for Inspector prefab fields.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void TriggerEnter(GameObject a, GameObject b)
        {
            Contact(a, b, "OnTriggerEnter", false);
        }

        public static void TriggerStay(GameObject a, GameObject b)
        {
            Contact(a, b, "OnTriggerStay", false);
        }

        public static void TriggerExit(GameObject a, GameObject b)
        {
            Contact(a, b, "OnTriggerExit", false);
        }

        public static void Collide(GameObject a, GameObject b)
        {
            Contact(a, b, "OnCollisionEnter", true);
        }

        // An animation event: calls the method by name on the object's scripts.
        public static void SendEvent(GameObject obj, string method)
        {
            if (!World.Send(obj, method, null))
                Debug.LogError("AnimationEvent '" + method + "' on animator " + obj.name + " has no receiver!");
        }

        /// <summary>
        /// Unlike Unity's physics, a contact here needs only an enabled collider on each object: no
        /// Rigidbody, isTrigger flag or actual overlap is checked, and triggers and collisions go
        /// through the same path.
        /// </summary>
        static void Contact(GameObject a, GameObject b, string message, bool collision)
        {
            if (a == null || b == null || !a.activeInHierarchy || !b.activeInHierarchy)
                return;
            Collider ca = ContactCollider(a);
            Collider cb = ContactCollider(b);
            if (ca == null || cb == null)
                return;
            World.Send(a, message, collision ? (object)NewCollision(cb) : cb);
            if (b.activeInHierarchy && !b.destroyed)
                World.Send(b, message, collision ? (object)NewCollision(ca) : ca);
        }

        static Collision NewCollision(Collider other)
        {
            Collision c = new Collision();
            c.other = other;
            return c;
        }

        static Collider ContactCollider(GameObject go)
        {
            Collider[] colliders = go.GetComponents<Collider>();
            if (colliders.Length == 0)
                Out.WriteLine("(no contact: " + go.name + " has no collider)");
            foreach (Collider c in colliders)
                if (c.enabled)
                    return c;
            return null;
        }
    }
}
