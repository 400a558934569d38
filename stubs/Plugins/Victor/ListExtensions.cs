// Stand-in for the unidentified utility library's list extensions that the game calls (global namespace):
// Shuffle (engine random) and SeededShuffle (the same seed always gives the same order).
using System.Collections.Generic;

public static class ListExtensions
{
    public static void Shuffle<T>(this IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            Swap(list, i, UnityEngine.Random.Range(0, i + 1));
        }
    }

    public static void SeededShuffle<T>(this IList<T> list, int seed)
    {
        System.Random random = new System.Random(seed);
        for (int i = list.Count - 1; i > 0; i--)
        {
            Swap(list, i, random.Next(i + 1));
        }
    }

    private static void Swap<T>(IList<T> list, int i, int j)
    {
        T item = list[i];
        list[i] = list[j];
        list[j] = item;
    }
}
