// Stand-in for the Unity engine (UnityEngine): camera, lights, renderers, particles, animator, audio, colliders and blank assets.
namespace UnityEngine
{
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	// A 1024 x 768 perspective camera with a 60-degree vertical field of view.
	public class Camera : Behaviour
	{
		const float campoVisual = 60;
		/// <summary>
		/// Width and height are the fixed Screen size of 1024 by 768 in this stub, whereas Unity
		/// reports the real display size.
		/// </summary>
		public float pixelWidth => Screen.width;
		public float pixelHeight => Screen.height;
		public Rect pixelRect => new Rect(0, 0, pixelWidth, pixelHeight);
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.camera;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = Mathf.Sin(campoVisual / 2 * Mathf.Deg2Rad) / Mathf.Cos(campoVisual / 2 * Mathf.Deg2Rad);
			var local = new Vector3((2 * position.x / pixelWidth - 1) * t * pixelWidth / pixelHeight, (2 * position.y / pixelHeight - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Behaviour { }

	public class Collider : Behaviour { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position, velocity;
			public float startLifetime, lifetime, size;
			public Color color;
		}

		public float playbackSpeed = 1, startSpeed = 5;
		public bool isPlaying { get; private set; } = true;
		public Particle[] particulas = new Particle[0];

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void SetParticles(Particle[] particles, int size) => particulas = particles[..size];
	}

	public class Animator : Behaviour
	{
		public string estado = "";
		public void Play(string stateName) => estado = stateName;
		/// <summary>
		/// CrossFade ignores transitionDuration and switches the state at once, unlike Unity, which
		/// blends over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) => estado = stateName;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public AudioClip ultimoDisparo;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale) => ultimoDisparo = clip;
	}
}
