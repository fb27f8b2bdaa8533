// Stand-in for the Unity engine (not Unity's code): values, time, random numbers, resources, URLs
// and particles, as far as the game's scripts and the host use them.
using System;
using System.IO;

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

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		// Frames are 1/60 s of game time, scaled.
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A texture from Resources/path.png beside the program, or null where no file is.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			// A PNG's header holds its width and height, big-endian, at bytes 16 and 20.
			Texture2D texture = new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = Path.GetFileName(path) };
			return texture as T;
		}

		static int BigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}
	}

	public class WWW
	{
		// Form encoding: a space becomes "+".
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	/// <summary>
	/// A renderer here: playing prints the object's name.
	/// </summary>
	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("particles: " + name);
		}
	}
}
