// Stand-in for Unity's Transform and RectTransform: a parent/child tree with position, scale and Euler angles.
// A child's world position follows its parent's position and scale; rotation does not move children.
// A RectTransform is a rectangle of Unity's default size (100 x 100) around its position, in its canvas's space.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a tree of transforms through SetParent and computes world values by walking up the
    /// parents. World Euler angles are the plain sum of the parent's and local angles, wrapped into
    /// [0, 360), where Unity composes rotations as quaternions. lossyScale is a per-axis product
    /// that ignores rotation.
    /// </summary>
    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        Vector3 _localPosition;
        Vector3 _localScale = Vector3.one;
        Vector3 _localEulerAngles;

        public override Transform transform => this;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public Transform root => _parent == null ? this : _parent.root;

        public int childCount => _children.Count;

        public Transform GetChild(int index) => _children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 position = this.position, scale = lossyScale, angles = eulerAngles;
            bool wasActive = gameObject.activeInHierarchy;
            _parent?._children.Remove(this);
            _parent = newParent;
            newParent?._children.Add(this);
            if (worldPositionStays)
            {
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                _localScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
                this.position = position;
                eulerAngles = angles;
            }
            if (wasActive != gameObject.activeInHierarchy) World.ActiveChanged(gameObject);
        }

        // a child by name, or a/b/c path, inactive ones included
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current._children)
                    if (child.name == part && !child._destroyed) { next = child; break; }
                if (next == null) return null;
                current = next;
            }
            return current;
        }

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }

        public Vector3 localScale { get => _localScale; set => _localScale = value; }

        public Vector3 lossyScale
        {
            get
            {
                if (_parent == null) return _localScale;
                Vector3 p = _parent.lossyScale;
                return new Vector3(p.x * _localScale.x, p.y * _localScale.y, p.z * _localScale.z);
            }
        }

        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set
            {
                if (_parent == null) { _localPosition = value; return; }
                Vector3 s = _parent.lossyScale, d = value - _parent.position;
                _localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 TransformPoint(Vector3 local)
        {
            Vector3 s = lossyScale;
            return position + new Vector3(local.x * s.x, local.y * s.y, local.z * s.z);
        }

        // kept in [0, 360), as Unity reports them
        public Vector3 localEulerAngles
        {
            get => _localEulerAngles;
            set => _localEulerAngles = Wrap(value);
        }

        public Vector3 eulerAngles
        {
            get => _parent == null ? _localEulerAngles : Wrap(_parent.eulerAngles + _localEulerAngles);
            set => _localEulerAngles = _parent == null ? Wrap(value) : Wrap(value - _parent.eulerAngles);
        }

        static float Wrap(float a)
        {
            a %= 360f;
            if (a < 0f) a += 360f;
            return a >= 360f ? 0f : a;
        }

        static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Unlike Unity, this ignores anchors and pivot and simply reads or writes the local x and
        /// y.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        internal Vector2 _size = new Vector2(100f, 100f);

        // the screen point falls in the rectangle, through the camera of the canvas it is on
        internal bool Contains(Vector2 screen)
        {
            Canvas canvas = null;
            for (Transform t = this; t != null && canvas == null; t = t.parent) canvas = t.gameObject.GetComponent<Canvas>();
            if (canvas == null) return false;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(this, screen, canvas.worldCamera, out Vector2 local);
            return System.Math.Abs(local.x) <= _size.x / 2f && System.Math.Abs(local.y) <= _size.y / 2f;
        }
    }
}
