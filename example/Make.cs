/*
 * Creates named GameObjects with an optional parent, local position and tag, and adds the
 * components the scene builder needs: text labels, image buttons with a click listener, trigger
 * boxes and renderers. Art makes empty named assets of any type. All object creation goes through
 * Place, so an object is parented before its position is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MustDash
{
    // What a scene file would hold: named objects, placed and tagged, with their components.
    static class Make
    {
        public static GameObject Object(string name, Transform parent, Vector3 position = default, string tag = null)
        {
            // With no tag given, the new object's tag is left unset.
            return Place(new GameObject(name), parent, position, tag);
        }

        public static GameObject Ui(string name, Transform parent, Vector3 position = default)
        {
            // UI objects get a RectTransform and are never tagged.
            return Place(new GameObject(name, typeof(RectTransform)), parent, position, null);
        }

        static GameObject Place(GameObject go, Transform parent, Vector3 position, string tag)
        {
            // Passing false to SetParent keeps local values, so the position set next is relative
            // to the parent; without a parent it is a world position.
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.transform.localPosition = position;
            if (tag != null)
                go.tag = tag;
            return go;
        }

        public static Text Text(string name, Transform parent, string text, Vector3 position = default)
        {
            Text label = Ui(name, parent, position).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Button Button(string name, Transform parent, UnityAction onClick, Vector3 position = default)
        {
            GameObject go = Ui(name, parent, position);
            // The Image is added before the Button, and the listener is attached at creation.
            go.AddComponent<Image>();
            Button button = go.AddComponent<Button>();
            button.onClick.AddListener(onClick);
            return button;
        }

        public static BoxCollider Trigger(GameObject go)
        {
            // The collider is returned so callers can set its size.
            BoxCollider collider = go.AddComponent<BoxCollider>();
            collider.isTrigger = true;
            return collider;
        }

        // A blank placeholder for art.
        public static void Renderer(GameObject go, Material material)
        {
            go.AddComponent<Renderer>().material = material;
        }

        public static T Art<T>(string name) where T : UnityEngine.Object, new()
        {
            // Only the name is set on the new asset.
            return new T { name = name };
        }
    }
}
