// Small helpers the scene builders use to make objects as Unity's editor would: named children, labels, images, buttons.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    internal static class Ui
    {
        public static GameObject Obj(string name, GameObject parent)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            return go;
        }

        public static GameObject Label(GameObject parent, string name, string text)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Text>().text = text;
            return go;
        }

        /// <summary>A label whose text is a localization key, swapped for its value by LocalizationText.</summary>
        public static GameObject Loc(GameObject parent, string name, string key)
        {
            return Localize(Obj(name, parent), key);
        }

        public static GameObject Localize(GameObject go, string key)
        {
            go.AddComponent<Text>().text = key;
            go.AddComponent<LocalizationText>();
            return go;
        }

        /// <summary>An Image; sprite is a Resources path, or null for none.</summary>
        public static GameObject Img(GameObject parent, string name, string sprite)
        {
            GameObject go = Obj(name, parent);
            Image image = go.AddComponent<Image>();
            if (sprite != null)
            {
                image.sprite = Resources.Load<Sprite>(sprite);
            }
            return go;
        }

        /// <summary>A Button with a child "Text": localized when key is set, plain when label is.</summary>
        public static GameObject Btn(GameObject parent, string name, string key, UnityAction click, string label = null)
        {
            GameObject go = Obj(name, parent);
            Button button = go.AddComponent<Button>();
            if (key != null)
            {
                Loc(go, "Text", key);
            }
            else if (label != null)
            {
                Label(go, "Text", label);
            }
            if (click != null)
            {
                button.onClick.AddListener(click);
            }
            return go;
        }

        /// <summary>
        /// Adds a component whose inspector fields are set before its Awake, as a loaded scene has them:
        /// the object is inactive while the component is added and wired.
        /// </summary>
        public static T Add<T>(GameObject go, Action<T> wire) where T : Component
        {
            bool active = go.activeSelf;
            go.SetActive(false);
            T component = go.AddComponent<T>();
            wire(component);
            go.SetActive(active);
            return component;
        }

        public static T Get<T>(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<T>();
        }

        /// <summary>The ad slots Native1 and Native2 under root, then the GDT component bound to them.</summary>
        public static GDT Gdt(GameObject root)
        {
            RectTransform n1 = Native(root, "Native1", -300);
            RectTransform n2 = Native(root, "Native2", 300);
            return Add<GDT>(root, g =>
            {
                g.image1 = n1;
                g.image2 = n2;
            });
        }

        static RectTransform Native(GameObject root, string name, float y)
        {
            RectTransform rect = (RectTransform)Obj(name, root).transform;
            rect.sizeDelta = new Vector2(600, 200);
            rect.localPosition = new Vector3(0, y, 0);
            return rect;
        }
    }
}
