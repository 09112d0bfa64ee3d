// Helpers that lay out scene objects with blank, named placeholders for art and sound.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Every helper builds on Obj, so each object starts at a zero local position before any offset is
/// applied.
/// </summary>
static class Build
{
	/// <summary>
	/// Parents the new object first and then zeroes its local position, so a child starts at its
	/// parent's origin; the active flag is applied last.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// With a null parent the object stays at the root of the hierarchy.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Builds through the first overload, then replaces the zero local position with (x, y, 0).
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>Objects named after the array field that holds them: name0, name1, ...</summary>
	public static GameObject[] Objs(string name, int count, GameObject parent, bool active)
	{
		GameObject[] a = new GameObject[count];
		// The index is appended as is, so count 3 gives name0, name1 and name2; a count of 0
		// returns an empty array.
		for (int i = 0; i < count; i++) a[i] = Obj(name + i, parent, active);
		return a;
	}

	/// <summary>
	/// Wraps AddComponent so scene code can chain it onto object creation, as in
	/// Obj(...).Add&lt;T&gt;(); the new() constraint admits only component types with a public
	/// parameterless constructor.
	/// </summary>
	public static T Add<T>(this GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Obj(name, parent).Add<UILabel>();
		label.text = text;
		return label;
	}

	public static UILabel[] Labels(string name, int count, GameObject parent, string text = "")
	{
		UILabel[] a = new UILabel[count];
		// Every label in the array gets the same starting text, e.g. three labels all reading
		// EMPTY SLOT.
		for (int i = 0; i < count; i++) a[i] = Label(name + i, parent, text);
		return a;
	}

	/// <summary>A blank object with a renderer, for art the scripts show or hide.</summary>
	public static GameObject Art(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		// The renderer lets scripts reach the object's renderer, e.g. to switch it off as the
		// match scene does for the landing spot.
		go.Add<Renderer>();
		return go;
	}

	public static AudioClip Clip(string name, float length = 2f)
	{
		return new AudioClip(name, length);
	}

	public static AudioClip[] Clips(string name, int count, float length = 2f)
	{
		AudioClip[] a = new AudioClip[count];
		for (int i = 0; i < count; i++) a[i] = Clip(name + i, length);
		return a;
	}

	public static Texture[] Textures(string name, int count)
	{
		Texture[] a = new Texture[count];
		// Unlike Objs, Labels and Clips, texture names count from 1, so count 99 gives name1 to
		// name99.
		for (int i = 0; i < count; i++) a[i] = new Texture(name + (i + 1));
		return a;
	}

	/// <summary>Fills a script's empty clip fields with placeholders named after the field.</summary>
	public static void FillClips(object script, int count, float length = 2f)
	{
		// Only public instance fields are scanned, so private or static clip fields are left as
		// they are.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A field already set is kept, so clips assigned by hand before this call survive.
			if (f.GetValue(script) != null) continue;
			// A clip array field x with count 3 gets clips x0, x1 and x2; a single clip field gets
			// a clip with the field's own name.
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(script, Clips(f.Name, count, length));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Clip(f.Name, length));
		}
	}

	/// <summary>
	/// Each call adds a further AudioSource to the object and gives it one named clip; the caller
	/// decides whether to Play it.
	/// </summary>
	public static AudioSource Sound(GameObject go, string clip, float length)
	{
		AudioSource source = go.Add<AudioSource>();
		source.clip = Clip(clip, length);
		return source;
	}
}
