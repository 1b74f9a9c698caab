// Stand-in for the Unity engine (not Unity's code): the objects, components and scene tree that the FSS scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
public class Object
{
	public string name { get; set; }
	internal bool destroyed;

	// a destroyed object is false and compares equal to null, as in Unity
	public static implicit operator bool(Object o)
	{
		return !ReferenceEquals(o, null) && !o.destroyed;
	}

	public static bool operator ==(Object a, Object b)
	{
		return ReferenceEquals(a, b) || (!a && !b);
	}

	public static bool operator !=(Object a, Object b)
	{
		return !(a == b);
	}

	public override bool Equals(object o)
	{
		return o is Object other && this == other;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		// Only a GameObject can be cloned in this stub; another original throws an invalid cast,
		// unlike Unity, which clones components and assets too.
		GameObject clone = ((GameObject)original).Clone();
		clone.name = original.name + "(Clone)";
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return clone;
	}

	public static void Destroy(Object o)
	{
		Engine.doomed.Add(o);
	}

	public static void DontDestroyOnLoad(Object o)
	{
		Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
		while(t.parent)
		{
			t = t.parent;
		}
		t.gameObject.kept = true;
	}

	public static T FindObjectOfType<T>() where T : Object
	{
		return (T)FindObjectOfType(typeof(T));
	}

	public static Object FindObjectOfType(Type type)
	{
		return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => c && type.IsInstanceOfType(c));
	}
}

public class GameObject : Object
{
	/// <summary>
	/// Tags default to null and take any string in this stub, unlike Unity's "Untagged" default and
	/// its throw on an undefined tag.
	/// </summary>
	public string tag;
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new List<Component>();
	internal bool kept;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public bool activeInHierarchy
	{
		get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
	}

	public void SetActive(bool value)
	{
		// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable.
		activeSelf = value;
	}

	public T GetComponent<T>()
	{
		return GetComponents<T>().FirstOrDefault();
	}

	public T[] GetComponents<T>()
	{
		return components.OfType<T>().ToArray();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		return Attach(new T());
	}

	T Attach<T>(T c) where T : Component
	{
		c.gameObject = this;
		components.Add(c);
		Engine.Send(c, "Awake");
		return c;
	}

	internal GameObject Clone()
	{
		GameObject g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
		foreach(Component c in components.Where(c => !(c is Transform)))
		{
			g.Attach(c.Copy());
		}
		foreach(Transform child in transform)
		{
			child.gameObject.Clone().transform.parent = g.transform;
		}
		return g;
	}

	public static GameObject FindGameObjectWithTag(string tag)
	{
		return Engine.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	public T GetComponent<T>()
	{
		return gameObject.GetComponent<T>();
	}

	public T GetComponentInChildren<T>()
	{
		return GetComponentsInChildren<T>().FirstOrDefault();
	}

	public T[] GetComponentsInChildren<T>()
	{
		// Inactive children are searched in this stub, unlike Unity's default, which skips them.
		return gameObject.GetComponents<T>().Concat(transform.children.SelectMany(t => t.GetComponentsInChildren<T>())).ToArray();
	}

	internal virtual Component Copy()
	{
		Component c = (Component)MemberwiseClone();
		c.destroyed = false;
		return c;
	}
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	internal List<Transform> children = new List<Transform>();
	Transform _parent;

	public Transform parent
	{
		get { return _parent; }
		set
		{
			if(_parent)
			{
				_parent.children.Remove(this);
			}
			_parent = value;
			if(value)
			{
				value.children.Add(this);
			}
		}
	}

	public IEnumerator GetEnumerator()
	{
		return children.ToList().GetEnumerator();
	}
}

public class MonoBehaviour : Component
{
	internal bool started;

	internal override Component Copy()
	{
		MonoBehaviour b = (MonoBehaviour)base.Copy();
		b.started = false;
		return b;
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}
}

public struct Quaternion
{
	public float x, y, z, w;
}
}
