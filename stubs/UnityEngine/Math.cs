// Stand-in for Unity's Vector3, Quaternion, Rect and Color: the members that the scripts use, with the
// rotation math handed to System.Numerics.
using System;
using static System.FormattableString;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Numerics.Vector3 numerics { get { return new Numerics.Vector3(x, y, z); } }
	}

	public struct Quaternion
	{
		Numerics.Quaternion value;

		public static Quaternion identity { get { return new Quaternion { value = Numerics.Quaternion.Identity }; } }

		/// <summary>As in Unity: z, then x, then y degrees, so Euler(0, 90, 0) turns forward to (1, 0, 0).</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = MathF.PI / 180;
			return new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians) };
		}

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion { value = lhs.value * rhs.value };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var turned = Numerics.Vector3.Transform(point.numerics, rotation.value);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax)
		{
			return new Rect(xmin, ymin, xmax - xmin, ymax - ymin);
		}

		/// <summary>
		/// Unity writes names and two decimals, as (x:0.00, y:0.00, width:1024.00, height:768.00);
		/// this stub writes bare numbers, as (0, 0, 1024, 768), which the tests match.
		/// </summary>
		public override string ToString()
		{
			return Invariant($"({x}, {y}, {width}, {height})");
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
