// Stand-in for the game engine's components (GUI, camera, animator, physics, audio): only the
// members that src/ and the player use. Nothing is drawn or heard; each keeps its state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;

		public Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// Position is in screen fractions, pixelInset in pixels, and the scale adds a share of the
		// screen centred on the position.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x - s.x * Screen.width / 2f,
				p.y * Screen.height + pixelInset.y - s.y * Screen.height / 2f,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		// The enabled camera on the object named "Main Camera".
		public static Camera main
		{
			get
			{
				var camera = GameObject.Find("Main Camera")?.camera;
				return camera != null && camera.enabled ? camera : null;
			}
		}
	}

	public class ParticleSystem : Component
	{
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	// The scene gives each animator its states as rules in place of an animation controller: the
	// first rule whose bool has been true for its seconds gives the state, else the default state.
	public class Animator : Behaviour
	{
		public List<(string boolName, string state, float seconds)> rules = new List<(string, string, float)>();
		public string defaultState = "Base Layer.Idle";
		Dictionary<string, float> trueSince = new Dictionary<string, float>();

		public void SetBool(string name, bool value)
		{
			if (!value)
			{
				trueSince.Remove(name);
			}
			else if (!trueSince.ContainsKey(name))
			{
				trueSince[name] = Time.time;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			foreach (var rule in rules)
			{
				if (trueSince.TryGetValue(rule.boolName, out float since) && Time.time - since >= rule.seconds - 1E-04f)
				{
					return new AnimatorStateInfo { nameHash = StringToHash(rule.state) };
				}
			}
			return new AnimatorStateInfo { nameHash = StringToHash(defaultState) };
		}

		public static int StringToHash(string name)
		{
			unchecked
			{
				int hash = (int)2166136261;
				foreach (char c in name)
				{
					hash = (hash ^ c) * 16777619;
				}
				return hash;
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (Animator)base.CloneFor(owner);
			copy.trueSince = new Dictionary<string, float>(trueSince);
			return copy;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public float mass = 1f;

		// One fixed step (0.02 s) of the force.
		public void AddForce(Vector3 force) => velocity += force * 0.02f / mass;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = clip != null;

		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	// Each frame a moving body falls under gravity and meets the first enabled collider of another
	// object along its step (not its own children); both objects are told and the body stops there.
	static class Physics
	{
		internal static void Step()
		{
			var bodies = Engine.SceneObjects.Select(g => g.rigidbody).Where(b => b != null && !b.isKinematic).ToList();
			foreach (var body in bodies)
			{
				body.velocity += new Vector3(0f, -9.81f, 0f) * Time.deltaTime;
				Vector3 from = body.transform.position, step = body.velocity * Time.deltaTime;
				var hit = Engine.SceneObjects.Select(g => g.collider).OfType<SphereCollider>()
					.Where(c => c.enabled && !IsWithin(c.transform, body.transform))
					.Select(c => (collider: c, t: Meet(from, step, c.transform.position, c.radius)))
					.Where(h => h.t >= 0f).OrderBy(h => h.t).FirstOrDefault();
				if (hit.collider == null)
				{
					body.transform.position = from + step;
					continue;
				}
				body.transform.position = from + step * hit.t;
				body.velocity = Vector3.zero;
				GameObject a = body.gameObject, b = hit.collider.gameObject;
				foreach (var s in a.components.OfType<MonoBehaviour>().ToList())
				{
					s.Call("OnCollisionEnter", new Collision { gameObject = b });
				}
				foreach (var s in b.components.OfType<MonoBehaviour>().ToList())
				{
					s.Call("OnCollisionEnter", new Collision { gameObject = a });
				}
			}
		}

		static bool IsWithin(Transform t, Transform root) => t == root || (t.parent != null && IsWithin(t.parent, root));

		// The fraction of the step at which the segment enters the sphere, or -1.
		static float Meet(Vector3 from, Vector3 step, Vector3 centre, float radius)
		{
			Vector3 d = from - centre;
			float a = Vector3.Dot(step, step), b = 2f * Vector3.Dot(d, step), c = Vector3.Dot(d, d) - radius * radius;
			if (c <= 0f)
			{
				return 0f;
			}
			float disc = b * b - 4f * a * c;
			if (a == 0f || disc < 0f)
			{
				return -1f;
			}
			float t = (-b - (float)System.Math.Sqrt(disc)) / (2f * a);
			return t >= 0f && t <= 1f ? t : -1f;
		}
	}
}
