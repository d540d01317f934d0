// Stand-in for Unity's Transform/RectTransform/RectTransformUtility: hierarchy and positions (rotation never moves positions).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }

        public Transform root => parentT == null ? this : parentT.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
            set { localPosition = parentT == null ? value : Divide(value - parentT.position, parentT.lossyScale); }
        }

        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        /// <summary>
        /// Adds Euler angles, which agrees with Unity's local quaternion product only when every
        /// turn is about the same single axis.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (destroyed)
            {
                return;
            }
            Vector3 world = position, scale = lossyScale;
            Detach();
            parentT = p;
            if (p == null)
            {
                Host.roots.Add(gameObject);
            }
            else
            {
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                localScale = p == null ? scale : Divide(scale, p.lossyScale);
                position = world;
            }
            GameObject.AwakeTree(gameObject);
        }

        internal void Detach()
        {
            if (parentT != null)
            {
                parentT.children.Remove(this);
                parentT = null;
            }
            else
            {
                Host.roots.Remove(gameObject);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        /// <summary>
        /// Centres the rectangle on the position, as Unity does only with the default pivot. Pivot,
        /// anchors and rotation are not used here.
        /// </summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            Vector3 p = position, s = lossyScale;
            float hx = sizeDelta.x / 2 * s.x, hy = sizeDelta.y / 2 * s.y;
            corners[0] = new Vector3(p.x - hx, p.y - hy, p.z);
            corners[1] = new Vector3(p.x - hx, p.y + hy, p.z);
            corners[2] = new Vector3(p.x + hx, p.y + hy, p.z);
            corners[3] = new Vector3(p.x + hx, p.y - hy, p.z);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
    }
}
