// Stand-in for the Unity engine, which can't be had here: its small value types and static helpers.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);

		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
	}

	public struct Quaternion
	{
		// Kept as angles in degrees: nothing here turns a rotation into a direction.
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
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

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Touch
	{
	}

	public class GUIStyle
	{
	}

	public class Material : Object
	{
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log(message.ToString());
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds here; Unity measures each frame, so its deltaTime
		/// varies.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Random
	{
		static System.Random rolls = new System.Random();

		public static void InitState(int seed)
		{
			rolls = new System.Random(seed);
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max is never returned here; Unity's float Range can
			// return max.
			return min + (float)rolls.NextDouble() * (max - min);
		}
	}
}
