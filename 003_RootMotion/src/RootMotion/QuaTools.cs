/*
 * Static quaternion and vector helpers in the RootMotion namespace. They re-express a shortest-arc
 * rotation around a chosen axis, form rotation differences and inverses, and snap a direction to
 * its nearest signed world axis.
 */
namespace RootMotion
{
    // Helper methods for Quaternion and Vector3
    public static class QuaTools
    {
        // Gets the from- to- rotation around axis
        public static UnityEngine.Quaternion FromToAroundAxis(UnityEngine.Vector3 fromDirection, UnityEngine.Vector3 toDirection, UnityEngine.Vector3 axis)
        {
            UnityEngine.Quaternion rotation = UnityEngine.Quaternion.FromToRotation(fromDirection, toDirection);
            float angle = 0f; UnityEngine.Vector3 axis2 = UnityEngine.Vector3.zero;
            // Only the angle is kept; the extracted axis serves below to choose the sign.
            rotation.ToAngleAxis(out angle, out axis2);

            float dot = UnityEngine.Vector3.Dot(axis2, axis);
            // If the arc axis points against the requested axis, the angle is negated. From
            // forward to right about down gives -90° about down, the same turn as 90° about up.
            if (dot < 0f) angle = -angle;

            return UnityEngine.Quaternion.AngleAxis(angle, axis);
        }

        // Rotation of rotation around space
        public static UnityEngine.Quaternion RotationToLocalSpace(UnityEngine.Quaternion space, UnityEngine.Quaternion rotation)
        {
            // Algebraically this equals Inverse(rotation) * space.
            return UnityEngine.Quaternion.Inverse(UnityEngine.Quaternion.Inverse(space) * rotation);
        }

        // Get the delta (rotation difference) of two rotations
        public static UnityEngine.Quaternion FromToRotation(UnityEngine.Quaternion from, UnityEngine.Quaternion to)
        {
            if (to == from) return UnityEngine.Quaternion.identity;
            // The result satisfies result * from == to, a difference applied on the world side.
            // The equality shortcut returns identity for nearly equal inputs.
            return to * UnityEngine.Quaternion.Inverse(from);
        }

        // Get the nearest axis to v
        public static UnityEngine.Vector3 GetAxis(UnityEngine.Vector3 v)
        {
            // Right is the default, so a zero vector returns right.
            UnityEngine.Vector3 axis = UnityEngine.Vector3.right;
            bool negativeFlip = false;
            float dot = UnityEngine.Vector3.Dot(v, UnityEngine.Vector3.right);
            float dotAbs = UnityEngine.Mathf.Abs(dot);
            if (dot < 0f) negativeFlip = true;

            float dot1 = UnityEngine.Vector3.Dot(v, UnityEngine.Vector3.up);
            float dot1Abs = UnityEngine.Mathf.Abs(dot1);
            // Strict comparisons break ties toward the earlier axis, in the order right, up,
            // forward.
            if (dot1Abs > dotAbs)
            {
                dotAbs = dot1Abs;
                axis = UnityEngine.Vector3.up;
                negativeFlip = dot1 < 0;
            }

            float dot2 = UnityEngine.Vector3.Dot(v, UnityEngine.Vector3.forward);
            float dot2Abs = UnityEngine.Mathf.Abs(dot2);
            if (dot2Abs > dotAbs)
            {
                axis = UnityEngine.Vector3.forward;
                negativeFlip = dot2 < 0;
            }

            // The winning axis takes the sign of its dot. (0.2, -0.9, 0.3) gives -up.
            if (negativeFlip) axis = -axis;

            return axis;
        }
    }
}
