// Stand-in for the engine's Random.
namespace UnityEngine {
public static class Random {
    static readonly System.Random generator = new System.Random();

    // The max is excluded, as for the engine's ints.
    public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
}
}
