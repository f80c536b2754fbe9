// Stand-in for Unity's Random: ranges drawn from one generator that the host seeds at each reset.
namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random generator = new System.Random(1);

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }
}
