// Stand-in for the Unity engine: Transform and RectTransform (position = parent + local, no rotation or scale composition).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform p;
        internal List<Transform> kids = new();
        internal Vector3 le;
        public Vector3 localPosition, localScale = Vector3.one;

        public Transform parent => p;
        internal List<Transform> Sibs => p is null ? PlayerLoop.roots : p.kids;

        public Vector3 position
        {
            get => p is null ? localPosition : p.position + localPosition;
            set => localPosition = p is null ? value : value - p.position;
        }
        public Vector3 localEulerAngles { get => N(le); set => le = value; }
        public Vector3 eulerAngles
        {
            get => N(p is null ? le : p.eulerAngles + le);
            set => le = p is null ? value : value - p.eulerAngles;
        }
        static float N(float a) => (a % 360 + 360) % 360;
        static Vector3 N(Vector3 v) => new Vector3(N(v.x), N(v.y), N(v.z));

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var wp = position;
            var we = eulerAngles;
            Sibs.Remove(this);
            p = parent;
            Sibs.Add(this);
            if (worldPositionStays) { position = wp; eulerAngles = we; }
            go.Refresh();
        }

        public Transform Find(string n)
        {
            var c = this;
            foreach (var s in n.Split('/'))
                if ((c = c.kids.Find(k => k.name == s)) is null) return null;
            return c;
        }
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public void SetAsLastSibling()
        {
            var s = Sibs;
            s.Remove(this);
            s.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Returns localPosition unchanged; Unity measures anchoredPosition3D from the anchor
        /// reference point, so anchors and pivot change the value there but not here.
        /// </summary>
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
