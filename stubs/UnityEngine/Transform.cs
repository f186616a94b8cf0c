// Stand-in for Unity's Transform and RectTransform: a parent chain with local and world values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform p;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;

        public Transform parent { get => p; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children are matched, by exact name, so a path such as "a/b" finds nothing
        /// here, while Unity's Find follows slash-separated paths.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);
        public Quaternion rotation
        {
            get => p == null ? lr : p.rotation * lr;
            set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => p == null ? lp : p.position + p.rotation * Vector3.Scale(p.lossyScale, lp);
            set => lp = p == null ? value : Div(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale);
        }
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, p)) return;
            for (var t = parent; t != null; t = t.p)
                if (t == this) { Debug.LogError("Cannot set the parent of a Transform to one of its children."); return; }
            bool was = gameObject.activeInHierarchy;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            p?.children.Remove(this);
            p = parent;
            p?.children.Add(this);
            if (worldPositionStays) { position = wp; rotation = wr; ls = p == null ? ws : Div(ws, p.lossyScale); }
            if (was != gameObject.activeInHierarchy) gameObject.Changed(!was);
        }

        /// <summary>
        /// A root always reports 0 and SetSiblingIndex leaves roots alone here, whereas Unity
        /// orders root objects within their scene.
        /// </summary>
        public int GetSiblingIndex() => p?.children.IndexOf(this) ?? 0;
        public void SetSiblingIndex(int index)
        {
            if (p == null) return;
            p.children.Remove(this);
            p.children.Insert(Math.Clamp(index, 0, p.children.Count), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        internal override void Cloned() { p = null; children = new List<Transform>(); }

        // Adding a RectTransform replaces the plain Transform in place.
        internal RectTransform ToRect()
        {
            var r = new RectTransform { p = p, children = children, lp = lp, lr = lr, ls = ls, gameObject = gameObject };
            if (p != null) p.children[p.children.IndexOf(this)] = r;
            foreach (var c in children) c.p = r;
            gameObject.comps[gameObject.comps.IndexOf(this)] = r;
            gameObject.transform = r;
            destroyed = true;
            return r;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition { get => new Vector2(lp.x, lp.y); set => lp = new Vector3(value.x, value.y, lp.z); }
    }
}
