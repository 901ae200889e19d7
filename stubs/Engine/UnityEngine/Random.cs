// Stands in for Unity's UnityEngine.Random: a seedable pseudo-random source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) { s_Random = new System.Random(seed); }
        /// <summary>
        /// Excludes 1, which Unity's Random.value can return.
        /// </summary>
        public static float value { get { return (float)s_Random.NextDouble(); } }
        public static float Range(float min, float max) { return min + (max - min) * value; }
        public static int Range(int min, int max) { return max > min ? s_Random.Next(min, max) : min; }
    }
}
