// Stand-in for Unity's math types, written for this game.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Uniform in [0, 1], both ends included.
        public static float value
        {
            get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); }
        }

        // Uniform in [min, max], both ends included.
        public static float Range(float min, float max)
        {
            return (float)(min + (max - (double)min) * value);
        }

        // Uniform in [min, max): max is excluded; equal bounds give min.
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return (int)generator.NextInt64(min, max);
            }
            if (min > max)
            {
                return (int)generator.NextInt64(max + 1L, min + 1L);
            }
            return min;
        }
    }
}
