/*
 * Serializable per-bone record pairing a spine Transform with its rotation limit, transfer limit
 * and rotation values.
 */
using UnityEngine;

namespace AnimalIK
{
    [System.Serializable]
    public class Spine
    {
        public string name;
        public Transform spine;
        public RotationLimit rotationLimit;
        public Vector3 transferLimit;
        public Vector3 spineRotation;
        public Quaternion preRot;
    }
}
