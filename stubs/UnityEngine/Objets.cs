// Stand-in for the Unity engine: scene objects and the components that src/ uses, as in Unity 4.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The clone joins the scene with a copy of each of the prefab's components and their fields.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned in this stub; Unity's Instantiate also accepts a
			// component and clones its whole object.
			var modele = (GameObject)original;
			var clone = new GameObject(modele.name + "(Clone)") { prefab = modele.name };
			clone.components.Clear();
			foreach (var c in modele.components)
				clone.components.Add(c.Copier(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Moteur.arrivees.Add(clone);
			return clone;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			Moteur.detruits.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		internal string prefab;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Moteur.objets.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Moteur.objets.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool demarre;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		internal Component Copier(GameObject cible)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = cible;
			return c;
		}
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// Moves in the object's own space.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 15;
	}

	public class Renderer : Component
	{
		Material materiau;
		public Material material { get { return materiau ?? (materiau = new Material { name = gameObject.name }); } }
	}

	public class Material : Object
	{
		public Texture2D mainTexture { set { Console.WriteLine(name + " texture " + value.name); } }
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Does nothing in this stub, while Unity's Stop halts what the source is playing.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }
	public class GUIStyle { public string name; }
}
