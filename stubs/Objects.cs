// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, and the engine's plain components, which only hold what the scripts
// set (Renderer, TextMesh, Animator, AudioSource, Projector, CharacterController).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
	/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object x, Object y) => ReferenceEquals(Alive(x), Alive(y));
		public static bool operator !=(Object x, Object y) => !(x == y);
		static Object Alive(Object obj) => obj is null || obj.destroyed ? null : obj;

		/// <summary>The object goes at the end of the frame in which t seconds have passed.</summary>
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.time + t));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here: a component passed in fails the cast, where
			// Unity clones that component's object and returns the copy of the component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void DontDestroyOnLoad(Object target) => Engine.kept.Add((GameObject)target);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);

		/// <summary>
		/// A tag that no object carries gives null here whether or not it is defined; Unity throws
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.FindAll(g => g.tag == tag).ToArray();

		Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (!prefab && component is MonoBehaviour)
				Engine.Send(component, "Awake");
			return component;
		}

		/// <summary>A copy of this object with copies of its components and children.</summary>
		internal GameObject Clone(Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, layer = layer };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Where(c => !(c is Transform)))
				clone.Attach(component.Copy());
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>
		/// A shallow copy: fields that refer to objects keep pointing at the originals, where
		/// Unity's Instantiate points references inside the copied hierarchy at the copies.
		/// </summary>
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });
	}

	/// <summary>Position and rotation are kept relative to the parent, so children move with it.</summary>
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		N.Vector3 local;
		internal N.Quaternion localRotation = N.Quaternion.Identity;

		public Vector3 localPosition { get => local; set => local = value; }

		public Vector3 position
		{
			get => parentTransform == null ? local : (N.Vector3)parentTransform.position + N.Vector3.Transform(local, parentTransform.world);
			set => local = parentTransform == null ? value : N.Vector3.Transform(value - parentTransform.position, N.Quaternion.Inverse(parentTransform.world));
		}

		public Quaternion rotation { get => new Quaternion(world); set => world = value.value; }

		N.Quaternion world
		{
			get => parentTransform == null ? localRotation : parentTransform.world * localRotation;
			set => localRotation = parentTransform == null ? value : N.Quaternion.Inverse(parentTransform.world) * value;
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keptPosition = position;
				N.Quaternion keptRotation = world;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keptPosition;
				world = keptRotation;
			}
		}

		public Vector3 forward => N.Vector3.Transform(N.Vector3.UnitZ, world);

		public void Rotate(Vector3 eulerAngles) => localRotation *= Quaternion.Euler(eulerAngles);

		public void Translate(Vector3 translation) => position = N.Vector3.Transform(translation, world) + (N.Vector3)position;

		/// <summary>
		/// Only direct children with exactly that name are found; Unity also reads a path of names
		/// split by slashes.
		/// </summary>
		public Transform FindChild(string name) => children.Find(c => c.name == name);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Each sound played is a line on standard output.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {name} plays {clip?.name}");
	}

	public class Projector : Behaviour
	{
		public float fieldOfView;
	}

	public class CharacterController : Component
	{
		public float height;
	}
}
