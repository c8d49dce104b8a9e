// The survival scene: a camera above the board looking down the y axis, EasyTouch and TouchController.
using UnityEngine;

public static partial class Scenes
{
    static void Survival()
    {
        GameObject cell = Engine.Prefab("Survival/SurvivalCell");
        Add<MeshRenderer>(Obj("Cube", cell)).sharedMaterial = new Material("Default-Material");

        Open("Survival", () =>
        {
            // Perspective, 10 units above the board: ScreenToWorldPoint at depth 10 lands on y = 0.
            MainCamera(0, 10, 0, 0).transform.rotation = Quaternion.Euler(90, 0, 0);
            Add<EasyTouch>(Obj("EasyTouch"));
            Add<TouchController>(Obj("TouchController"));
        });
    }
}
