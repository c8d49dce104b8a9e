// The ai scene (being written).
using UnityEngine;

public static partial class Scenes
{
    static void Ai()
    {
    }
}
