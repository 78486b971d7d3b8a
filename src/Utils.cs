using System;
using SFML.System;

namespace MMP1
{
    /// <summary>
    /// Angles are in radians and turn clockwise on screen, as SFML's rotation does with y pointing
    /// down.
    /// </summary>
    public static class Utils
    {
        public static float ToDegrees(float radians)
        {
            return radians * 180f / MathF.PI;
        }

        /// <summary>
        /// The signed angle that turns a onto b, from -pi to pi.
        /// </summary>
        public static float AngleBetween(Vector2f a, Vector2f b)
        {
            return MathF.Atan2(a.X * b.Y - a.Y * b.X, a.X * b.X + a.Y * b.Y);
        }

        public static Vector2f RotateVector(Vector2f v, float radians)
        {
            float cos = MathF.Cos(radians), sin = MathF.Sin(radians);
            return new Vector2f(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
        }
    }
}
