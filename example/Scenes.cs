using System;
using System.Reflection;
using UnityEngine;
using UnityGravityGE;

/// <summary>
/// Builds the game's scenes in code, as the engine loads them from scene files: the objects and
/// components that the scripts look up or have set in the inspector. Art (meshes, materials,
/// textures, sounds) is a blank placeholder.
/// </summary>
public static partial class Scenes
{
	public static void Build(string name)
	{
		if (name == "MainScene") BuildMainScene();
		else if (name == "StartScene") BuildStartScene();
		else throw new ArgumentException("No scene named " + name);
	}

	/// <summary>An object of the loaded scene, under parent when one is given, with new components of the given types.</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A prefab: an object outside the scene with a blank mesh (renderer and collider) and the given components.</summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Obj(name, null, typeof(Renderer), typeof(Collider));
		go.renderer.sharedMaterial = new Material { name = name };
		foreach (Type t in components) go.AddComponent(t);
		Scene.Roots.Remove(go);
		return go;
	}

	/// <summary>A child with a blank mesh, as a model's optional part.</summary>
	static GameObject Part(string name, GameObject parent, params Type[] components)
	{
		GameObject go = Obj(name, parent, typeof(Renderer), typeof(Collider));
		go.renderer.sharedMaterial = new Material { name = name };
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Fills a component's unset art fields with blank placeholders named after the field:
	/// textures, clips and materials, and arrays of them (count entries each).
	/// </summary>
	static void FillArt(object component, int count)
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (f.GetValue(component) != null || !(t == typeof(Texture) || t == typeof(AudioClip) || t == typeof(Material))) continue;
			if (!f.FieldType.IsArray) { f.SetValue(component, Blank(t, f.Name)); continue; }
			Array array = Array.CreateInstance(t, count);
			for (int i = 0; i < count; i++) array.SetValue(Blank(t, f.Name + i), i);
			f.SetValue(component, array);
		}
	}

	static object Blank(Type t, string name)
	{
		UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
		o.name = name;
		return o;
	}
}
