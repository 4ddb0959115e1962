using System;
using System.Collections.Generic;
using UnityEngine;

namespace _UnityCS
{
    /// <summary>
    /// Sets a single component of a transform. Unity hands out copies of its vectors, so each
    /// helper reads the vector, changes the one component and writes the whole vector back.
    /// </summary>
    public static class _UnityCSTransform
    {
        public static void _SetPos(this Transform tr, Vector3 pos)
        {
            tr.position = pos;
        }

        public static void _SetPosX(this Transform tr, float x)
        {
            Vector3 pos = tr.position;
            pos.x = x;
            tr.position = pos;
        }

        public static void _SetPosY(this Transform tr, float y)
        {
            Vector3 pos = tr.position;
            pos.y = y;
            tr.position = pos;
        }

        public static void _SetLocalPosX(this Transform tr, float x)
        {
            Vector3 pos = tr.localPosition;
            pos.x = x;
            tr.localPosition = pos;
        }

        public static void _SetLocalPosY(this Transform tr, float y)
        {
            Vector3 pos = tr.localPosition;
            pos.y = y;
            tr.localPosition = pos;
        }

        public static void _SetLocalPosZ(this Transform tr, float z)
        {
            Vector3 pos = tr.localPosition;
            pos.z = z;
            tr.localPosition = pos;
        }

        public static void _SetLocalEulerAnglesZ(this Transform tr, float z)
        {
            Vector3 angles = tr.localEulerAngles;
            angles.z = z;
            tr.localEulerAngles = angles;
        }

        /// <summary>
        /// Z scale is kept.
        /// </summary>
        public static void _SetScaleXY(this Transform tr, float x, float y)
        {
            Vector3 scale = tr.localScale;
            scale.x = x;
            scale.y = y;
            tr.localScale = scale;
        }
    }

    /// <summary>
    /// Enumeration helpers.
    /// </summary>
    public static class _UnityCSIEnumarable
    {
        /// <summary>
        /// Runs action on every item in order. The collection must not be changed by action while
        /// it is being walked.
        /// </summary>
        public static void _Each<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
