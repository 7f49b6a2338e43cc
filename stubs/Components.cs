// Stand-in for the Unity engine: the built-in components and assets the scripts use. Nothing is drawn or heard:
// each keeps the state the scripts set, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}

	public class Material : Object
	{
	}

	public class ProceduralMaterial : Material
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetProceduralFloat(string inputName, float inputValue)
		{
			floats[inputName] = inputValue;
		}

		public float GetProceduralFloat(string inputName)
		{
			float value;
			return floats.TryGetValue(inputName, out value) ? value : 0f;
		}

		/// <summary>
		/// Textures are not drawn here.
		/// </summary>
		public void RebuildTextures()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;

		/// <summary>
		/// Clips have no length here, so a clip plays until Stop.
		/// </summary>
		public bool isPlaying { get; private set; }

		/// <summary>
		/// When the clip last started from its beginning.
		/// </summary>
		internal double startedAt;

		/// <summary>
		/// Nothing is heard here.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			startedAt = Engine.now;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
	}

	/// <summary>
	/// A sphere at its object's position; the radius grows with the object's x scale.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;

		internal float size
		{
			get { return radius * System.Math.Abs(transform.localScale.x); }
		}
	}

	/// <summary>
	/// Orthographic, looking along +z, over a screen of Screen.width x Screen.height pixels.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject found = Engine.scene.Find(g => g.active && g.GetComponent<Camera>() != null);
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
				centre.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, centre.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}
}
