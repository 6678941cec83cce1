// The scenes, as the engine's scene files would hold them: each public static method builds one scene's objects and sets the fields that the code reads.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static IEnumerable<string> Names()
	{
		foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
		{
			if (m.GetParameters().Length == 0 && m.ReturnType == typeof(void)) yield return m.Name;
		}
	}

	// A new object under parent (or at the root).
	public static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// A new object under parent with one component.
	public static T Make<T>(string name, GameObject parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}
}
