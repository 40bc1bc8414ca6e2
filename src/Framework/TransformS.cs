/*
 * Thin setters for a TransformC's Unity transform: local or world position, local scale (per axis
 * or uniform, so 2 becomes (2, 2, 2)), and local rotation given as Euler angles.
 */
using UnityEngine;

public static class TransformS
{
    public static void SetPosition(TransformC _tc, Vector3 _position)
    {
        _tc.transform.localPosition = _position;
    }

    public static void SetGlobalPosition(TransformC _tc, Vector3 _position)
    {
        _tc.transform.position = _position;
    }

    public static void SetScale(TransformC _tc, Vector3 _scale)
    {
        _tc.transform.localScale = _scale;
    }

    public static void SetScale(TransformC _tc, float _scale)
    {
        _tc.transform.localScale = Vector3.one * _scale;
    }

    // Euler angles in degrees.
    public static void SetRotation(TransformC _tc, Vector3 _rotation)
    {
        _tc.transform.localEulerAngles = _rotation;
        // Quaternion.Euler turns the degrees into a rotation applied about z, then x, then y.
        _tc.transform.localRotation = Quaternion.Euler(_rotation);
    }
}
