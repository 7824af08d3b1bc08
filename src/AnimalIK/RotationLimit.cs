/*
 * An empty script component that declares no fields or messages.
 */
using UnityEngine;

namespace AnimalIK
{
    public class RotationLimit : MonoBehaviour
    {
    }
}
