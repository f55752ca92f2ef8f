// Stand-in for the engine's Vector3; the arithmetic is System.Numerics'.
namespace UnityEngine {
/// <summary>
/// Three floats, with addition, subtraction, negation and scaling done through
/// System.Numerics.Vector3.
/// </summary>
public struct Vector3 {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 up => new Vector3(0f, 1f, 0f);
    public static Vector3 right => new Vector3(1f, 0f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);

    // The angle in degrees, 0 to 180, between two directions.
    public static float Angle(Vector3 from, Vector3 to)
    {
        System.Numerics.Vector3 a = from.ToNumerics(), b = to.ToNumerics();
        float length = a.Length() * b.Length();
        if (length < 1e-15f)
            return 0f;
        return (float)(System.Math.Acos(System.Math.Clamp(System.Numerics.Vector3.Dot(a, b) / length, -1f, 1f)) * 180.0 / System.Math.PI);
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.ToNumerics() + b.ToNumerics());
    public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.ToNumerics() - b.ToNumerics());
    public static Vector3 operator -(Vector3 a) => From(-a.ToNumerics());
    public static Vector3 operator *(Vector3 a, float d) => From(a.ToNumerics() * d);

    internal System.Numerics.Vector3 ToNumerics() => new System.Numerics.Vector3(x, y, z);
    internal static Vector3 From(System.Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
}
}
