// Stand-in for Unity's Transform and RectTransform, written for this game: a local pose under a
// parent, world pose derived through the parents, child order, and path lookup. A RectTransform's
// anchored position is its local position (anchors and pivot at the centre); a root canvas covers
// the screen with its origin at the screen's centre, so UI world coordinates are screen pixels.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1,
    }

    public class Transform : Component, IEnumerable
    {
        [SerializeField]
        private Vector3 m_LocalPosition = Vector3.zero;
        [SerializeField]
        private Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField]
        private Vector3 m_LocalScale = Vector3.one;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        private bool dirty = true;
        private Vector3 worldPosition;
        private Quaternion worldRotation;
        private Vector3 worldScale;

        /// <summary>
        /// The world pose is cached; a change of pose or parent marks this transform and those
        /// below it for recomputing. Below a marked transform all are marked.
        /// </summary>
        private void MarkDirty()
        {
            if (dirty)
            {
                return;
            }
            dirty = true;
            foreach (Transform child in children)
            {
                child.MarkDirty();
            }
        }

        private void Refresh()
        {
            if (!dirty)
            {
                return;
            }
            if (parentTransform == null)
            {
                worldPosition = m_LocalPosition;
                worldRotation = m_LocalRotation;
                worldScale = m_LocalScale;
            }
            else
            {
                parentTransform.Refresh();
                worldPosition = parentTransform.TransformPoint(m_LocalPosition);
                worldRotation = parentTransform.worldRotation * m_LocalRotation;
                worldScale = Vector3.Scale(parentTransform.worldScale, m_LocalScale);
            }
            dirty = false;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set
            {
                m_LocalPosition = value;
                MarkDirty();
            }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set
            {
                m_LocalRotation = value;
                MarkDirty();
            }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set
            {
                m_LocalScale = value;
                MarkDirty();
            }
        }

        public Vector3 position
        {
            get
            {
                Refresh();
                return worldPosition;
            }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get
            {
                Refresh();
                return worldRotation;
            }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                Refresh();
                return worldScale;
            }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Refresh();
            // Here world scale is a per-axis product of scales, applied before the whole world
            // rotation. Unity composes full matrices, so under a rotated parent with non-uniform
            // scale this stub's points differ from Unity's.
            return worldPosition + worldRotation * Vector3.Scale(worldScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Refresh();
            Vector3 p = Quaternion.Inverse(worldRotation) * (point - worldPosition);
            return new Vector3(Divide(p.x, worldScale.x), Divide(p.y, worldScale.y), Divide(p.z, worldScale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = m_LocalRotation * Quaternion.Euler(eulers);
            }
            else
            {
                rotation = Quaternion.Euler(eulers) * rotation;
            }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 0)
            {
                rotation = Quaternion.LookRotation(direction, Vector3.up);
            }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            Vector3 place = position;
            Quaternion turn = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            AttachTo(newParent);
            if (worldPositionStays)
            {
                position = place;
                rotation = turn;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (!wasActive && nowActive)
            {
                Engine.Wake(gameObject);
            }
            else if (wasActive && !nowActive)
            {
                Engine.Sleep(gameObject);
            }
        }

        /// <summary>
        /// Moves this transform under the new parent (or to the scene's roots) as the last child,
        /// keeping its local pose.
        /// </summary>
        internal void AttachTo(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Engine.Roots.Remove(this);
            }
            parentTransform = newParent;
            MarkDirty();
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else if (!gameObject.isAsset && !gameObject.destroyed)
            {
                Engine.Roots.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException here, whereas
            // Unity throws a UnityException for a child out of bounds.
            return children[index];
        }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        private List<Transform> Siblings
        {
            get { return parentTransform != null ? parentTransform.children : Engine.Roots; }
        }

        public void SetAsFirstSibling()
        {
            List<Transform> siblings = Siblings;
            siblings.Remove(this);
            siblings.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = Siblings;
            siblings.Remove(this);
            siblings.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField]
        private Vector2 m_SizeDelta = new Vector2(100, 100);

        internal bool IsRootCanvas
        {
            get { return parentTransform == null && GetComponent<Canvas>() != null; }
        }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Vector2 sizeDelta
        {
            get { return IsRootCanvas ? new Vector2(Screen.width, Screen.height) : m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                return new Rect(-size.x / 2, -size.y / 2, size.x, size.y);
            }
        }
    }
}
