// Stand-in for the Unity engine: Object, GameObject, Component, MonoBehaviour and Transform, with
// only the members the scripts call. The frame loop behind them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;

		public string name
		{
			get { return this is Component c ? c.gameObject.objName : objName; }
			set { if (this is Component c) c.gameObject.objName = value; else objName = value; }
		}

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		/// <summary>
		/// Gives the name alone; Unity's ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() => name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy, true);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.CopyLocal(source.transform);
			if (parent != null)
				copy.transform.SetParent(parent, false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			for (int i = 0; i < source.transform.childCount; i++)
				CloneTree(source.transform.GetChild(i).gameObject, copy.transform, map);
			return copy;
		}

		// Copies what Unity serializes: public fields of scripts and the state of built-in components;
		// references into the cloned hierarchy point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Private fields of a type outside this assembly are not copied even when marked
			// SerializeField, whereas Unity copies them.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof(Object).Assembly)
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			// Each UnityEvent in the copy starts with no listeners; Unity carries over listeners
			// set in the editor, though not ones added by AddListener.
			if (value is Events.UnityEvent)
				return Activator.CreateInstance(value.GetType());
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				Engine.destroyQueue.Add(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
				Engine.timedDestroys.Add((obj, Time.now + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, persistent;
		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			Engine.objects.Add(this);
			foreach (Type t in components.Where(t => t != typeof(RectTransform)))
				AddComponent(t);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool InPrefab => transform.root.gameObject.prefab;

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Engine.Wake(this, true);
			else
				Engine.routines.RemoveAll(r => r.owner.transform.IsUnder(transform));
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			Engine.Wake(this, false);
			return c;
		}

		/// <summary>
		/// A name containing slashes is matched as a plain name, not as a hierarchy path as in
		/// Unity.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Coroutine { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time });

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName), methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var r = new Engine.Routine { owner = this, name = methodName, body = routine };
			Engine.routines.Add(r);
			Engine.Advance(r);
			return new Coroutine();
		}

		public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == (object)this && r.name == methodName);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent => parentTransform;
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		// Children follow their parent: world = parent position + parent scale x local position (no rotation).
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public void Translate(Vector3 translation) => position += translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			// Only world position is kept here; Unity with worldPositionStays also keeps world
			// rotation and scale by changing the local ones.
			if (worldPositionStays)
				position = world;
			if (newParent != null && newParent.gameObject.InPrefab)
				MarkPrefab(this);
		}

		static void MarkPrefab(Transform t)
		{
			Engine.objects.Remove(t.gameObject);
			foreach (Transform c in t.children)
				MarkPrefab(c);
		}

		internal bool IsUnder(Transform t) => this == (object)t || (parentTransform != null && parentTransform.IsUnder(t));

		internal void CopyLocal(Transform from)
		{
			localPosition = from.localPosition;
			localScale = from.localScale;
			rotation = from.rotation;
			if (this is RectTransform r)
				r.sizeDelta = ((RectTransform)from).sizeDelta;
		}

		internal void Detach()
		{
			parentTransform?.children.Remove(this);
			parentTransform = null;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
