// Stand-in for XNA 3.1 (no registry serves it): the math types and GameTime the code calls, doing the real work.
using System;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X, Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 Zero => new Vector2();

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator *(Vector2 a, float scale) => new Vector2(a.X * scale, a.Y * scale);
        public static bool operator ==(Vector2 a, Vector2 b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector2 && this == (Vector2)obj;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode();
    }

    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 Zero => new Vector3();
    }

    public struct Vector4
    {
        public float X, Y, Z, W;

        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    }

    public struct Quaternion
    {
        public float X, Y, Z, W;

        public Quaternion(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    }

    public struct Point
    {
        public int X, Y;

        public Point(int x, int y) { X = x; Y = y; }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }

        public static Rectangle Empty => new Rectangle();

        public int Left => X;
        public int Right => X + Width;
        public int Top => Y;
        public int Bottom => Y + Height;
        public Point Center => new Point(X + Width / 2, Y + Height / 2);

        public bool Contains(int x, int y) => X <= x && x < Right && Y <= y && y < Bottom;
        public bool Contains(Point value) => Contains(value.X, value.Y);
        public bool Contains(Rectangle value) => X <= value.X && value.Right <= Right && Y <= value.Y && value.Bottom <= Bottom;
        public bool Intersects(Rectangle value) => value.X < Right && X < value.Right && value.Y < Bottom && Y < value.Bottom;

        public static bool operator ==(Rectangle a, Rectangle b) => a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
        public static bool operator !=(Rectangle a, Rectangle b) => !(a == b);
        public override bool Equals(object obj) => obj is Rectangle && this == (Rectangle)obj;
        public override int GetHashCode() => X ^ Y << 8 ^ Width << 16 ^ Height << 24;
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        Matrix(float[] m)
        {
            M11 = m[0]; M12 = m[1]; M13 = m[2]; M14 = m[3];
            M21 = m[4]; M22 = m[5]; M23 = m[6]; M24 = m[7];
            M31 = m[8]; M32 = m[9]; M33 = m[10]; M34 = m[11];
            M41 = m[12]; M42 = m[13]; M43 = m[14]; M44 = m[15];
        }

        float[] ToArray() => new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };

        public static Matrix CreateTranslation(float xPosition, float yPosition, float zPosition) =>
            new Matrix(new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, xPosition, yPosition, zPosition, 1f });

        public static Matrix CreateTranslation(Vector3 position) => CreateTranslation(position.X, position.Y, position.Z);

        public static Matrix CreateScale(float scale) =>
            new Matrix(new[] { scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, 1f });

        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            float[] a = matrix1.ToArray(), b = matrix2.ToArray(), result = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        result[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
            return new Matrix(result);
        }

        public bool Decompose(out Vector3 scale, out Quaternion rotation, out Vector3 translation)
        {
            translation = new Vector3(M41, M42, M43);
            scale = new Vector3(Length(M11, M12, M13), Length(M21, M22, M23), Length(M31, M32, M33));
            rotation = new Quaternion(0, 0, 0, 1);
            if (scale.X == 0 || scale.Y == 0 || scale.Z == 0)
                return false;

            // Rotation from the matrix with the scale divided out of its rows.
            float m11 = M11 / scale.X, m12 = M12 / scale.X, m13 = M13 / scale.X;
            float m21 = M21 / scale.Y, m22 = M22 / scale.Y, m23 = M23 / scale.Y;
            float m31 = M31 / scale.Z, m32 = M32 / scale.Z, m33 = M33 / scale.Z;
            float trace = m11 + m22 + m33, s;
            if (trace > 0)
            {
                s = (float)Math.Sqrt(trace + 1);
                rotation = new Quaternion((m23 - m32) * 0.5f / s, (m31 - m13) * 0.5f / s, (m12 - m21) * 0.5f / s, s * 0.5f);
            }
            else if (m11 >= m22 && m11 >= m33)
            {
                s = (float)Math.Sqrt(1 + m11 - m22 - m33);
                rotation = new Quaternion(s * 0.5f, (m12 + m21) * 0.5f / s, (m13 + m31) * 0.5f / s, (m23 - m32) * 0.5f / s);
            }
            else if (m22 > m33)
            {
                s = (float)Math.Sqrt(1 + m22 - m11 - m33);
                rotation = new Quaternion((m21 + m12) * 0.5f / s, s * 0.5f, (m32 + m23) * 0.5f / s, (m31 - m13) * 0.5f / s);
            }
            else
            {
                s = (float)Math.Sqrt(1 + m33 - m11 - m22);
                rotation = new Quaternion((m31 + m13) * 0.5f / s, (m32 + m23) * 0.5f / s, s * 0.5f, (m12 - m21) * 0.5f / s);
            }
            return true;
        }

        static float Length(float x, float y, float z) => (float)Math.Sqrt(x * x + y * y + z * z);
    }

    public static class MathHelper
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));

        public static float ToRadians(float degrees) => (float)(degrees * Math.PI / 180);
    }

    public class GameTime
    {
        /// <summary>
        /// Only elapsedGameTime is kept. The other three arguments are discarded, and the class
        /// exposes no TotalGameTime, TotalRealTime, ElapsedRealTime or IsRunningSlowly, unlike XNA
        /// 3.1's GameTime, which offers all of them.
        /// </summary>
        public GameTime(TimeSpan totalRealTime, TimeSpan elapsedRealTime, TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime { get; private set; }
    }
}
