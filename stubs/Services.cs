// Stand-in for the Unity engine: Time, Input, Screen, Application, Debug, Physics and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime
		{
			get { return Engine.frameTime; }
		}

		public static float time
		{
			get { return (float)Engine.now; }
		}
	}

	public enum KeyCode
	{
		Space
	}

	/// <summary>
	/// Keys by Unity's names ("space", "left", "a", "2"), mouse buttons as "mouse0", "mouse1".
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Engine.mouse; }
		}

		public static bool anyKeyDown
		{
			get { return !Engine.held.IsSubsetOf(Engine.previous); }
		}

		public static bool GetKey(KeyCode key)
		{
			return Engine.held.Contains(key.ToString().ToLowerInvariant());
		}

		public static bool GetKeyDown(string name)
		{
			return Engine.held.Contains(name) && !Engine.previous.Contains(name);
		}

		public static bool GetKeyUp(string name)
		{
			return !Engine.held.Contains(name) && Engine.previous.Contains(name);
		}

		public static bool GetMouseButton(int button)
		{
			return Engine.held.Contains("mouse" + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown("mouse" + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp("mouse" + button);
		}

		public static float GetAxisRaw(string axisName)
		{
			return axisName == "Horizontal" ? Axis("right", "left") : Axis("up", "down");
		}

		static float Axis(string positive, string negative)
		{
			return (Engine.held.Contains(positive) ? 1f : 0f) - (Engine.held.Contains(negative) ? 1f : 0f);
		}
	}

	public static class Screen
	{
		public static bool showCursor = true;
		public static int width { get { return 640; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The level loads at the start of the next frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		/// <summary>
		/// Stands in for the web page that hosted the game: the call is written to standard output.
		/// </summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			List<string> values = new List<string>();
			foreach (object arg in args)
			{
				values.Add(arg is string ? "\"" + arg + "\"" : Convert.ToString(arg, CultureInfo.InvariantCulture));
			}
			Console.WriteLine("ExternalCall " + functionName + "(" + string.Join(", ", values) + ")");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Every collider is a sphere; only active scene objects take part.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		/// <summary>
		/// Hits the nearest collider the ray enters within distance; one that holds the origin is not entered.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			Ray ray = new Ray(origin, direction);
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (Collider collider in Engine.Colliders())
			{
				Vector3 toCentre = collider.transform.position - ray.origin;
				float along = toCentre.x * ray.direction.x + toCentre.y * ray.direction.y + toCentre.z * ray.direction.z;
				float outside = toCentre.numeric.LengthSquared() - collider.size * collider.size;
				float reach = along * along - outside;
				if (outside <= 0f || reach < 0f)
				{
					continue;
				}
				float entry = along - MathF.Sqrt(reach);
				if (entry >= 0f && entry <= nearest)
				{
					nearest = entry;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Engine.Colliders().FindAll(c => Vector3.Distance(c.transform.position, position) <= radius + c.size).ToArray();
		}
	}
}
