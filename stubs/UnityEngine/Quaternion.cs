// Stand-in for the engine's Quaternion, a rotation; the arithmetic is System.Numerics'.
namespace UnityEngine {
public struct Quaternion {
    internal System.Numerics.Quaternion value;

    public static Quaternion identity => new Quaternion { value = System.Numerics.Quaternion.Identity };

    // Rotates z degrees about z, then x about x, then y about y, as the engine does.
    public static Quaternion Euler(float x, float y, float z)
    {
        const float toRadians = (float)(System.Math.PI / 180.0);
        return new Quaternion { value = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians) };
    }

    // The rotation whose z axis is forward and whose y axis is upwards, made square to forward.
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
    {
        System.Numerics.Vector3 z = System.Numerics.Vector3.Normalize(forward.ToNumerics());
        System.Numerics.Vector3 x = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(upwards.ToNumerics(), z));
        System.Numerics.Vector3 y = System.Numerics.Vector3.Cross(z, x);
        System.Numerics.Matrix4x4 axes = new System.Numerics.Matrix4x4(x.X, x.Y, x.Z, 0f, y.X, y.Y, y.Z, 0f, z.X, z.Y, z.Z, 0f, 0f, 0f, 0f, 1f);
        return new Quaternion { value = System.Numerics.Quaternion.CreateFromRotationMatrix(axes) };
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = a.value * b.value };
    public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(System.Numerics.Vector3.Transform(v.ToNumerics(), q.value));
}
}
