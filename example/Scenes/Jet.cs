// The jet scene (being written).
using UnityEngine;

public static partial class Scenes
{
    static void Jet()
    {
    }
}
