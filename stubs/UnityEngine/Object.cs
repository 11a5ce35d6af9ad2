// Stand-in for the Unity engine's objects and components: only what the scripts of src/ and the
// host example call. There is no physics and no rendering; components hold the values set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// A live clone in the scene, with a copy of each of the original's components and their
		// field values; references to prefabs stay as they are.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.components.Clear();
			foreach (Component component in source.components) {
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.GetComponent<Transform>().position = position;
			Engine.objects.Add(clone);
			return clone;
		}

		// Takes the object out of the scene at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.destroyed.Add(obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		// Not yet in the scene: the host adds what is live to Engine.objects; the rest are prefabs.
		public GameObject(string name, params Type[] components) {
			this.name = name;
			foreach (Type type in components.Prepend(typeof(Transform))) {
				Component component = (Component)Activator.CreateInstance(type);
				component.gameObject = this;
				this.components.Add(component);
			}
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public Vector2 position {
			get { return gameObject.GetComponent<Transform>().position; }
		}

		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
