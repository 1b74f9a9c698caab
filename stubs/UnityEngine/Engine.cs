// Stand-in for the Unity engine (not Unity's code): the part that runs scripts (messages, frames, level loads),
// the engine's globals, sound and asset types, and the UI Image and Text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public static class Engine
{
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Object> doomed = new List<Object>();

	// the levels, built by the host
	public static Dictionary<int, Action> Levels = new Dictionary<int, Action>();

	public static IEnumerable<GameObject> Objects
	{
		get { return objects.ToList(); }
	}

	public static IEnumerable<GameObject> Roots
	{
		get { return Objects.Where(g => !g.transform.parent); }
	}

	// builds a level; Destroy calls made while it is built take effect after it
	public static void Build(int level)
	{
		Levels[level]();
		Flush();
	}

	public static void Frame()
	{
		foreach(MonoBehaviour b in Behaviours())
		{
			if(b && !b.started && b.gameObject.activeInHierarchy)
			{
				b.started = true;
				Send(b, "Start");
			}
		}
		foreach(MonoBehaviour b in Behaviours())
		{
			if(b && b.started && b.gameObject.activeInHierarchy)
			{
				Send(b, "Update");
			}
		}
		Input.down.Clear();
		Flush();
	}

	// destroys every object and sets the globals back to their start values
	public static void Reset()
	{
		Roots.ToList().ForEach(Kill);
		doomed.Clear();
		Input.down.Clear();
		PlayerPrefs.ints.Clear();
		Time.timeScale = 1f;
		AudioListener.pause = false;
		RenderSettings.skybox = null;
		Screen.lockCursor = false;
	}

	internal static List<MonoBehaviour> Behaviours()
	{
		return Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
	}

	// calls a message by name, whatever its access; an exception is printed and the frame goes on
	internal static void Send(Component c, string message, params object[] args)
	{
		MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try
		{
			m?.Invoke(c, args);
		}
		catch(TargetInvocationException e)
		{
			Console.WriteLine(c.GetType().Name + "." + message + ": " + e.InnerException);
		}
	}

	static void Flush()
	{
		List<Object> now = doomed.ToList();
		doomed.Clear();
		now.ForEach(Kill);
	}

	internal static void Kill(Object o)
	{
		o.destroyed = true;
		if(o is GameObject g)
		{
			objects.Remove(g);
			g.transform.parent = null;
			foreach(Transform child in g.transform)
			{
				Kill(child.gameObject);
			}
			g.components.ForEach(c => c.destroyed = true);
		}
	}
}

public static class Application
{
	public static void LoadLevel(int index)
	{
		Engine.Roots.Where(g => !g.kept).ToList().ForEach(Engine.Kill);
		Engine.Build(index);
		Engine.Behaviours().ForEach(b => Engine.Send(b, "OnLevelWasLoaded", index));
	}
}

public class AudioClip : Object
{
}

public class Texture2D : Object
{
}

public class Sprite : Object
{
}

public class Material : Object
{
}

public class AudioSource : MonoBehaviour
{
	public AudioClip clip;
	public bool isPlaying;

	/// <summary>
	/// Play only sets isPlaying; unlike Unity, no sound is produced.
	/// </summary>
	public void Play()
	{
		isPlaying = true;
	}

	public void Stop()
	{
		isPlaying = false;
	}
}

public static class RenderSettings
{
	public static Material skybox;
}

public static class AudioListener
{
	public static bool pause;
}

public static class Time
{
	public static float timeScale = 1f;
}

public static class Screen
{
	public static bool lockCursor;
}

public enum KeyCode
{
	Escape
}

public static class Input
{
	internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

	public static bool GetKeyDown(KeyCode key)
	{
		return down.Contains(key);
	}

	// the host presses a key for the next frame
	public static void Press(KeyCode key)
	{
		down.Add(key);
	}
}

/// <summary>
/// Values live in memory for this process only, unlike Unity, which keeps them between runs.
/// </summary>
public static class PlayerPrefs
{
	internal static Dictionary<string, int> ints = new Dictionary<string, int>();

	public static int GetInt(string key)
	{
		return ints.GetValueOrDefault(key);
	}

	public static void SetInt(string key, int value)
	{
		ints[key] = value;
	}
}

public class HeaderAttribute : Attribute
{
	public HeaderAttribute(string header)
	{
	}
}
}

namespace UnityEngine.UI
{
public class Image : MonoBehaviour
{
	public Sprite sprite;
}

public class Text : MonoBehaviour
{
	public string text;
}
}
