// Stand-in for the Unity engine: objects, components and the transform hierarchy, as far as the
// game's scripts and the player use them. EngineHost sends the life-cycle messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast throws InvalidCastException when given a component, whereas Unity's
			// Instantiate also accepts a component, copies its whole GameObject and returns the
			// copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			EngineHost.Activate(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				EngineHost.DestroyObject(go);
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return EngineHost.objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<T>()).FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf { get; private set; } = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed
			&& (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			EngineHost.Activate(this);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was && !value)
				EngineHost.Deactivate(this);
			else if (!was)
				EngineHost.Activate(this);
		}

		public bool CompareTag(string value) => tag == value;

		// Copies a prefab's hierarchy; each component is a shallow copy of the original's.
		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(name) { layer = layer, tag = tag, activeSelf = activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
				go.Attach(c.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>()
		{
			if (!gameObject.activeInHierarchy)
				return default;
			T own = GetComponent<T>();
			return own != null ? own : transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b)
				b.awoken = b.started = b.onEnabled = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				isEnabled = value;
				if (gameObject != null)
					EngineHost.Activate(gameObject);
				if (!value && this is MonoBehaviour b && b.onEnabled)
				{
					b.onEnabled = false;
					EngineHost.Send(b, "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;

		public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition
				: parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 scale = parentTransform.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		/// <summary>
		/// Only a direct child whose name matches exactly is found here, whereas Unity's
		/// Transform.Find also takes a slash-separated path to a deeper descendant.
		/// </summary>
		public Transform Find(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		public void Translate(Vector3 translation) => position += rotation * translation;
	}
}
