// Stand-in for the Unity engine (not Unity itself): camera, 2D collider, animator, sound,
// particles and sprites, holding the state the scripts set.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float aspect;
		// The Camera on the object tagged "MainCamera".
		public static Camera main => Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		// Boxes of size x |scale| at the world positions.
		internal bool Overlaps(BoxCollider2D o)
		{
			Vector3 a = transform.position, b = o.transform.position, sa = transform.lossyScale, sb = o.transform.lossyScale;
			return Mathf.Abs(a.x - b.x) * 2 < size.x * Mathf.Abs(sa.x) + o.size.x * Mathf.Abs(sb.x)
				&& Mathf.Abs(a.y - b.y) * 2 < size.y * Mathf.Abs(sa.y) + o.size.y * Mathf.Abs(sb.y);
		}
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		// Seconds the clips take; the host sets it from the scene data.
		public float clipLength = 1;
		public string state = "";
		internal float normalizedTime;

		public void Play(string stateName)
		{
			state = stateName;
			normalizedTime = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = normalizedTime };
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;
		public void Play(bool withChildren) => isPlaying = true;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition, anchorMin, anchorMax;
	}
}
