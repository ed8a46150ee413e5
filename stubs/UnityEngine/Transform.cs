// Stand-in for the Unity engine, not Unity itself: positions and turns in Unity's convention
// (Y up, Z forward, X right; Euler angles in degrees, applied Z, then X, then Y).
using System;
using SN = System.Numerics;

namespace UnityEngine;

public enum Space { World, Self }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    // Two places, so that (0.1, 0, 0) reads as it should.
    public override string ToString() => FormattableString.Invariant($"({Round(x)}, {Round(y)}, {Round(z)})");
    static float Round(float v) => MathF.Round(v, 2) + 0f;
    internal SN.Vector3 Sys => new SN.Vector3(x, y, z);
}

public struct Quaternion { internal SN.Quaternion q; }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = new Quaternion { q = SN.Quaternion.Identity };

    public Vector3 eulerAngles
    {
        // The turned forward is (cos x sin y, -sin x, cos x cos y); z is read off right and up.
        get
        {
            SN.Vector3 f = Turn(Vector3.forward), r = Turn(Vector3.right), u = Turn(Vector3.up);
            return new Vector3(Degrees(MathF.Asin(-f.Y)), Degrees(MathF.Atan2(f.X, f.Z)), Degrees(MathF.Atan2(r.Y, u.Y)));
        }
        set => rotation.q = Euler(value);
    }

    public void Rotate(Vector3 eulers, Space relativeTo) =>
        rotation.q = relativeTo == Space.World ? Euler(eulers) * rotation.q : rotation.q * Euler(eulers);

    public void Translate(Vector3 translation) => Translate(translation, Space.Self);
    public void Translate(Vector3 translation, Space relativeTo)
    {
        var step = relativeTo == Space.World ? translation.Sys : Turn(translation);
        position += new Vector3(step.X, step.Y, step.Z);
    }

    public void LookAt(Vector3 worldPosition)
    {
        var d = SN.Vector3.Normalize(worldPosition.Sys - position.Sys);
        if (!float.IsNaN(d.X)) rotation.q = SN.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), MathF.Asin(-d.Y), 0);
    }

    SN.Vector3 Turn(Vector3 v) => SN.Vector3.Transform(v.Sys, rotation.q);
    static SN.Quaternion Euler(Vector3 e) =>
        SN.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180);
    static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
}
