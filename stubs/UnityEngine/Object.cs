// Stand-in for the Unity engine's scene objects: plain C# doing the engine's part, only the members the game calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		// Takes a GameObject and its children out of the scene.
		public static void Destroy (Object iObject) {
			GameObject tGO = iObject as GameObject;
			if (tGO == null)
				return;
			GameObject.sceneObjects.Remove(tGO);
			foreach (Transform tChild in tGO.transform.children.ToArray())
				Destroy(tChild.gameObject);
		}

		// Clones a GameObject with copies of its components.
		public static Object Instantiate (Object iOriginal) {
			GameObject tOriginal = (GameObject) iOriginal;
			GameObject tClone = new GameObject(tOriginal.name + "(Clone)");
			foreach (Component tComponent in tOriginal.components) {
				Component tCopy = (Component) tComponent.MemberwiseClone();
				tCopy.gameObject = tClone;
				tClone.components.Add(tCopy);
			}
			return tClone;
		}
	}

	public class GameObject : Object {
		// The scene: every GameObject made and not destroyed, in order of making.
		public static List<GameObject> sceneObjects = new List<GameObject>();

		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string iName) {
			name = iName;
			transform = new Transform();
			transform.gameObject = this;
			sceneObjects.Add(this);
		}

		public static GameObject Find (string iName) {
			return sceneObjects.Find(tGO => tGO.name == iName);
		}

		public T GetComponent<T> () {
			foreach (Component tComponent in components)
				if (tComponent is T)
					return (T) (object) tComponent;
			return default(T);
		}

		// Adds the component and, as the engine does, runs its Awake.
		public T AddComponent<T> () where T : Component, new() {
			T tComponent = new T();
			tComponent.gameObject = this;
			components.Add(tComponent);
			Call(tComponent, "Awake");
			return tComponent;
		}

		// Calls the method of that name, private ones too, on each behaviour of the object.
		public void SendMessage (string iMethodName) {
			foreach (Component tComponent in components.ToArray())
				Call(tComponent, iMethodName);
		}

		private static void Call (Component iComponent, string iMethodName) {
			MethodInfo tMethod = iComponent.GetType().GetMethod(iMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (iComponent is MonoBehaviour && tMethod != null)
				tMethod.Invoke(iComponent, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int iIndex) {
			return children[iIndex];
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object iMessage) {
			Debug.Log(iMessage);
		}
	}

	public class Texture2D : Object {
	}
}
