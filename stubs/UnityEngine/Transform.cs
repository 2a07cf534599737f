// Stand-in for the engine's UnityEngine.Transform: the hierarchy and local/world position,
// rotation and scale of a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentRaw;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return (object)parentRaw == null ? localPosition : parentRaw.TransformPoint(localPosition); }
            set { localPosition = (object)parentRaw == null ? value : parentRaw.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)parentRaw == null ? localRotation : parentRaw.rotation * localRotation; }
            set { localRotation = (object)parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 lossyScale
        {
            get { return (object)parentRaw == null ? localScale : Vector3.Scale(parentRaw.lossyScale, localScale); }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0f, 0f, 1f); }
            set { rotation = LookRotation(value); }
        }

        public Transform parent
        {
            get { return parentRaw; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return (object)parentRaw == null ? this : parentRaw.root; }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentRaw)) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            parentRaw?.children.Remove(this);
            parentRaw = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                localScale = (object)parent == null ? s : Divide(s, parent.lossyScale);
            }
            if (gameObject.activeInHierarchy != was)
            {
                if (was) EngineLoop.Deactivate(gameObject);
                else EngineLoop.Activate(gameObject);
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return (object)parentRaw == null ? local : parentRaw.TransformPoint(local);
        }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        /// <summary>
        /// Internal in this stub, whereas Unity's Transform.InverseTransformPoint is public, so
        /// code outside this assembly cannot call it here.
        /// </summary>
        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = (object)parentRaw == null ? point : parentRaw.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 f = worldPosition - position;
            if (f.magnitude >= 1E-05f) forward = f;
        }

        // Forward along f, up kept towards world up (the engine's Quaternion.LookRotation).
        static Quaternion LookRotation(Vector3 f)
        {
            if (f.magnitude < 1E-05f) return Quaternion.identity;
            f = f.normalized;
            Vector3 r = Cross(new Vector3(0f, 1f, 0f), f);
            r = r.magnitude < 1E-05f ? new Vector3(1f, 0f, 0f) : r.normalized;
            Vector3 u = Cross(f, r);
            float trace = r.x + u.y + f.z, s;
            if (trace > 0f)
            {
                s = (float)Math.Sqrt(trace + 1f) * 2f;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
            }
            if (r.x > u.y && r.x > f.z)
            {
                s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
                return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
                return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            s = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
            return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        // A child by name, or a path "a/b" down the hierarchy; inactive children too.
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current.children.Find(child => child.name == part);
                if ((object)current == null) return null;
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
