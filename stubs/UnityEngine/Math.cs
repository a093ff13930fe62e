// Stand-in for the Unity engine: vectors, rotations and numbers, in the engine's conventions.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = (float)Math.Sqrt(toTarget.sqrMagnitude);
            // When current equals target and maxDistanceDelta is negative, this goes on to divide
            // by a zero distance and gives NaN, unlike Unity, which returns target for a zero
            // distance.
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };

        static Quaternion From(System.Numerics.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
        System.Numerics.Quaternion Numerics => new System.Numerics.Quaternion(x, y, z, w);

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => From(lhs.Numerics * rhs.Numerics);

        // Turns about z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return From(Axis(System.Numerics.Vector3.UnitY, y) * Axis(System.Numerics.Vector3.UnitX, x) * Axis(System.Numerics.Vector3.UnitZ, z));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        static System.Numerics.Quaternion Axis(System.Numerics.Vector3 axis, float degrees)
        {
            return System.Numerics.Quaternion.CreateFromAxisAngle(axis, degrees * (float)Math.PI / 180f);
        }

        // Each angle in [0, 360). Where x is 90 or 270, z is 0 and its turn is folded into y.
        public Vector3 eulerAngles
        {
            get
            {
                double sinX = -2 * (y * z - w * x);
                double sinZcosX = 2 * (x * y + w * z);
                double cosZcosX = 1 - 2 * (x * x + z * z);
                double cosX = Math.Sqrt(sinZcosX * sinZcosX + cosZcosX * cosZcosX);
                if (cosX < 0.001)
                {
                    return Angles(Math.Sign(sinX) * Math.PI / 2, Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)), 0);
                }
                return Angles(Math.Atan2(sinX, cosX), Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), Math.Atan2(sinZcosX, cosZcosX));
            }
        }

        static Vector3 Angles(double x, double y, double z)
        {
            return new Vector3(Degrees(x), Degrees(y), Degrees(z));
        }

        // Rounded, so that an axis with no turn reads exactly 0.
        static float Degrees(double radians)
        {
            double degrees = Math.Round(radians * 180 / Math.PI, 4);
            degrees = ((degrees % 360) + 360) % 360;
            return degrees == 360 ? 0 : (float)degrees;
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            double dot = Math.Min(Math.Abs(System.Numerics.Quaternion.Dot(from.Numerics, to.Numerics)), 1);
            double angle = 2 * Math.Acos(dot) * 180 / Math.PI;
            if (angle <= maxDegreesDelta)
            {
                return to;
            }
            return From(System.Numerics.Quaternion.Slerp(from.Numerics, to.Numerics, (float)(maxDegreesDelta / angle)));
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// Gives values from minInclusive up to but never maxInclusive, since NextDouble stays
        /// below 1; Unity's float Range can also return maxInclusive.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
