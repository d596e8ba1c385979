using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers for the scene builders: named objects, placeholder art, and the generic filling of the
/// references that the engine's editor would hold.
/// </summary>
public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	public static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>A text mesh with the renderer that the scripts switch.</summary>
	public static TextMesh Label(string name, GameObject parent = null)
	{
		TextMesh mesh = Make<TextMesh>(name, parent);
		mesh.gameObject.AddComponent<Renderer>();
		return mesh;
	}

	/// <summary>Blank placeholder art: a named asset with nothing in it.</summary>
	public static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	public static T[] Assets<T>(string name, int count) where T : UnityEngine.Object, new()
	{
		T[] assets = new T[count];
		for (int i = 0; i < count; i++)
			assets[i] = Asset<T>(name + i);
		return assets;
	}

	public static GameObject Collide(GameObject go, string tag = null)
	{
		go.AddComponent<BoxCollider>();
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>
	/// Fills each reference that the editor would hold and that is still unset: an engine
	/// component or object gets a fresh object named after the field, art a blank asset, an array
	/// the given length. Game scripts are never made here; the builders wire them.
	/// </summary>
	public static void Fill(Component script, int length)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
				continue;
			if (field.GetValue(script) != null)
				continue;
			Type type = field.FieldType;
			if (type.IsArray)
			{
				Array array = Array.CreateInstance(type.GetElementType(), length);
				for (int i = 0; i < length; i++)
				{
					object element = Fresh(type.GetElementType(), field.Name + i);
					if (element != null)
						array.SetValue(element, i);
				}
				field.SetValue(script, array);
			}
			else
				field.SetValue(script, type == typeof(string) ? "" : Fresh(type, field.Name));
		}
	}

	static object Fresh(Type type, string name)
	{
		if (type == typeof(string))
			return name;
		if (type.Assembly != typeof(GameObject).Assembly)
			return null;
		if (type == typeof(GameObject))
			return Obj(name);
		if (type == typeof(Transform))
			return Obj(name).transform;
		if (type == typeof(TextMesh))
			return Label(name);
		if (typeof(Component).IsAssignableFrom(type))
			return Obj(name).AddComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}
}
