// Stand-in for the Unity engine: Random, backed by System.Random (seed settable for repeatable runs).
namespace UnityEngine
{
    public static class Random
    {
        private static int s_Seed = System.Environment.TickCount;
        private static System.Random s_Rng = new System.Random(s_Seed);

        public static int seed
        {
            get => s_Seed;
            set { s_Seed = value; s_Rng = new System.Random(value); }
        }

        /// <summary>A float in [0, 1].</summary>
        public static float value => (float)s_Rng.NextDouble();

        /// <summary>An int in [min, max): max is exclusive; min when the range is empty.</summary>
        public static int Range(int min, int max) => max > min ? s_Rng.Next(min, max) : min;

        /// <summary>A float in [min, max].</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)s_Rng.NextDouble();
    }
}
