// Stand-in for Unity's UnityEngine.Random (not the real engine): Range(int, int) excludes the upper bound, Range(float, float) includes it.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random();

        public static void InitState(int seed) { s_Rng = new System.Random(seed); }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive) return s_Rng.Next(minInclusive, maxExclusive);
            if (maxExclusive == minInclusive) return minInclusive;
            return maxExclusive + 1 + s_Rng.Next(minInclusive - maxExclusive); // reversed bounds: (max, min]
        }

        // [min, max], both ends included
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * (s_Rng.Next(0, (1 << 24) + 1) / (float)(1 << 24));
        }
    }
}
