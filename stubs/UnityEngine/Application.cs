// Stand-in for Unity's Application, Debug, Cursor and Resources (plain): output goes to Host.Out
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Host.DataPath);
                return Host.DataPath;
            }
        }

        /// <summary>
        /// Unity closes the player and ignores this call in the editor. This stub only sets
        /// Host.quit.
        /// </summary>
        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public static class Debug
    {
        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            Host.Out.WriteLine(Text(message));
        }

        public static void LogError(object message)
        {
            Host.Out.WriteLine("Error: " + Text(message));
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object asset;
            return Host.resources.TryGetValue(path, out asset) ? asset : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
