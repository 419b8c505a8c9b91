// Stand-in for the Unity engine (not Unity's code): transforms with parents and children,
// local and world position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 localPositionValue;
        Quaternion localRotationValue = Quaternion.identity;
        Vector3 localScaleValue = Vector3.one;
        [NonSerialized] Transform parentValue;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value; }
        public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }

        public Transform parent { get => parentValue; set => SetParent(value, true); }

        public Transform root => parentValue == null ? this : parentValue.root;

        public int childCount => children.Count;

        public Vector3 position
        {
            get => parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
            set => localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
            set => localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 lossyScale => parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue);

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            if (!worldPositionStays)
                return;
            position = worldPosition;
            rotation = worldRotation;
            Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
            localScaleValue = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Only direct children with exactly this name match here; Unity also accepts a
        /// slash-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string n) => children.Find(c => c.name == n);

        [Obsolete("FindChild has been deprecated. Use Transform.Find instead")]
        public Transform FindChild(string n) => Find(n);

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
            return parentValue == null ? local : parentValue.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = parentValue == null ? point : parentValue.InverseTransformPoint(point);
            local = Quaternion.Inverse(localRotationValue) * (local - localPositionValue);
            return new Vector3(local.x / localScaleValue.x, local.y / localScaleValue.y, local.z / localScaleValue.z);
        }

        // Space.Self, as Unity's default.
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotationValue = localRotationValue * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    /// <summary>
    /// Adds nothing to Transform here; Unity's RectTransform adds anchors, a pivot and a size.
    /// </summary>
    public class RectTransform : Transform { }
}
