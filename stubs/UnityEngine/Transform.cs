// Stand-in for the Unity engine's Transform and RectTransform: parent/children, local and world
// position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTr;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        [NonSerialized] Vector3 localPos;
        [NonSerialized] Vector3 localEuler;
        [NonSerialized] Vector3 scale = Vector3.one;

        internal void CopyFrom(Transform o)
        {
            localPos = o.localPos; localEuler = o.localEuler; scale = o.scale;
            if (o.gameObject != gameObject) return;
            parentTr = o.parentTr; children = o.children;
            foreach (var c in children) c.parentTr = this;
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(o)] = this;
        }

        public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p == null ? Vector3.one : p.lossyScale;
                scale = new Vector3(ws.x / ps.x, ws.y / ps.y, ws.z / ps.z);
            }
            if (!wasActive) Scene.WakeHierarchy(gameObject);
        }

        /// <summary>Finds a direct child by name, or a descendant by a "/"-separated path.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 localEulerAngles
        {
            get { return new Vector3(Norm(localEuler.x), Norm(localEuler.y), Norm(localEuler.z)); }
            set { localEuler = value; }
        }
        static float Norm(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
        public Quaternion localRotation { get { return Quaternion.Euler(localEuler); } set { localEuler = value.eulerAngles; } }

        public Vector3 lossyScale { get { return parentTr == null ? scale : Vector3.Scale(parentTr.lossyScale, scale); } }
        public Quaternion rotation
        {
            get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
            set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
            set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        /// <summary>
        /// The angles are added to the stored local Euler angles, whereas Unity's Rotate composes a
        /// rotation with the current local rotation.
        /// </summary>
        public void Rotate(float x, float y, float z) { localEuler = localEuler + new Vector3(x, y, z); }
    }

    public class RectTransform : Transform { }
}
