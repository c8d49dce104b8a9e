// The kinect scene: a camera, TestKinect with its root, the target under that root and both curves.
using UnityEngine;

public static partial class Scenes
{
    static void Kinect()
    {
        GameObject item = Engine.Prefab("ImageItem");
        Add<SpriteRenderer>(item, "sprite", new Sprite("ImageItem"));

        Open("TestKinect", () =>
        {
            MainCamera(0, 0, -10, 12);
            GameObject wall = Obj("TestKinect");
            GameObject root = Obj("Root", wall);
            GameObject target = Obj("Target", root);
            Add<TestKinect>(wall, "root", root, "target", target,
                "curve", new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0)),
                "curveCircle", new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0)));
        });
    }
}
