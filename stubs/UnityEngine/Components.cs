// Stand-in for the Unity engine: rendering, sound and physics components. Nothing is drawn and no
// sound plays; a one-shot sound is printed by its clip's name. Physics is plain: colliders are
// axis-aligned boxes, and EngineHost moves falling bodies and reports new overlaps.
using System;

namespace UnityEngine
{
	public class Material
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Behaviour
	{
		Material instance;

		public Material material => instance ?? (instance = new Material());
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioListener : Behaviour { }

	public class Animation : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute)
				EngineHost.Print("sound " + clip.name);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 velocity;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector3 boxCenter => Vector3.zero;
		internal virtual Vector3 boxSize => Vector3.one;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position + transform.rotation * Scaled(boxCenter), b = other.transform.position + other.transform.rotation * other.Scaled(other.boxCenter);
			Vector3 sa = Scaled(boxSize), sb = other.Scaled(other.boxSize);
			return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
				&& Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
				&& Math.Abs(a.z - b.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
		}

		Vector3 Scaled(Vector3 v)
		{
			for (Transform t = transform; t != null; t = t.parent)
				v = Vector3.Scale(v, t.localScale);
			return v;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 boxCenter => center;
		internal override Vector3 boxSize => size;
	}

	public class MeshCollider : Collider { }

	public class Collision
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
	}
}
