// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    // Positions only: no rotation; scale is kept but does not affect positions.
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }

        public Transform parent => parentT;

        public Vector3 up => new Vector3(0f, 1f, 0f);

        public Vector3 right => new Vector3(1f, 0f, 0f);

        // As in Unity, the world position stays unless asked otherwise.
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (parentT != null)
            {
                parentT.children.Remove(this);
            }
            parentT = parent;
            if (parent != null)
            {
                parent.children.Add(this);
                // Under an asset the object leaves the scene; under a scene object it joins it.
                Engine.SetInScene(gameObject, parent.gameObject.inScene);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        // Direct children only, inactive ones too.
        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }

        public Transform FindChild(string name) => Find(name);

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        // Anchored at the parent's centre: the local position's x and y.
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform rect)
            {
                sizeDelta = rect.sizeDelta;
            }
        }
    }
}
