// Stand-in for the Unity engine's Transform (not Unity's code). Rotations turn about z only, as
// in a 2D scene; euler angles are kept in [0, 360).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Vector3 localEuler;

        // Setting the parent keeps the world position and rotation.
        public Transform parent {
            get { return parentT; }
            set {
                Vector3 p = position, e = eulerAngles;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                eulerAngles = e;
            }
        }

        public Vector3 position {
            // Applies only each parent's z rotation and no scale, unlike Unity, which uses each
            // parent's full rotation and scale.
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
            set { localPosition = parentT == null ? value : new Quaternion(-parentT.eulerAngles.z) * (value - parentT.position); }
        }

        public Vector3 eulerAngles {
            get { return parentT == null ? localEuler : Wrap(parentT.eulerAngles + localEuler); }
            set { localEuler = Wrap(parentT == null ? value : value - parentT.eulerAngles); }
        }

        /// <summary>
        /// Built from the z angle alone, whereas Unity's rotation uses all three euler angles.
        /// </summary>
        public Quaternion rotation { get { return new Quaternion(eulerAngles.z); } }

        public void Rotate(Vector3 eulers) { localEuler = Wrap(localEuler + eulers); }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/')) {
                t = t?.children.Find(c => c.gameObject.name == part);
            }
            return t;
        }

        static float Wrap(float a) { return (a % 360 + 360) % 360; }

        static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
    }
}
