// Stand-in for Unity's Random (backed by System.Random)
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        // min included, max excluded (min when max <= min).
        public static int Range(int min, int max)
        {
            if (max <= min)
                return min;
            return random.Next(min, max);
        }

        // min and max both included.
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static float value { get { return (float)random.NextDouble(); } }
    }
}
