/*
 * Helpers that build scene objects in code. Node makes a named GameObject under a parent, Add puts
 * one component on a new node, and Label, Btn and Img are typed shortcuts over Add. Clip and Spr
 * make a one-sample audio clip and a 1×1 sprite, each named after its argument.
 */
using UnityEngine;
using UnityEngine.UI;

// 场景搭建的小工具：代替引擎的场景文件，在代码里摆出物体并连好字段
static class Build
{
    public static GameObject Node(Transform parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root, and passing false to SetParent keeps its
        // local position instead of its world position.
        if (parent) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(Transform parent, string name, bool active = true) where T : Component
    {
        return Node(parent, name, active).AddComponent<T>();
    }

    public static Text Label(Transform parent, string name, string text = "")
    {
        var t = Add<Text>(parent, name);
        t.text = text;
        return t;
    }

    public static Button Btn(Transform parent, string name) { return Add<Button>(parent, name); }

    public static Image Img(Transform parent, string name) { return Add<Image>(parent, name); }

    public static AudioClip Clip(string name) { return AudioClip.Create(name, 1, 1, 44100, false); }

    public static Sprite Spr(string name) { return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)); }
}
