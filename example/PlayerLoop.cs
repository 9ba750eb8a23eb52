using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's player loop, as the host runs it: Start once for each behaviour, then each frame
/// FixedUpdate, the mouse messages for the object under the pointer, Update, LateUpdate and OnGUI.
/// A scene that a script asks for with Application.LoadLevel is loaded at the end of the frame.
/// </summary>
public class PlayerLoop
{
	const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	GameObject pointerWas;

	/// <summary>The object under the pointer, as a test or the host sets it; null for none.</summary>
	public GameObject Pointer;
	public int Frame;
	public string SceneName;

	public PlayerLoop(string sceneName)
	{
		LoadScene(sceneName);
	}

	public void LoadScene(string name)
	{
		Scene.Clear();
		started.Clear();
		Pointer = pointerWas = null;
		Application.levelToLoad = null;
		Application.loadedLevelName = SceneName = name;
		Scenes.Build(name);
	}

	public void Run(int frames)
	{
		for (int i = 0; i < frames && !Application.quitRequested; i++) RunFrame();
	}

	/// <summary>Runs frames until the condition holds; false if it did not within maxFrames.</summary>
	public bool RunUntil(Func<bool> condition, int maxFrames)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition()) return true;
			RunFrame();
		}
		return condition();
	}

	public void RunFrame()
	{
		Frame++;
		Time.time += Time.fixedDeltaTime;
		StartNew();
		Time.deltaTime = Time.fixedDeltaTime;
		Send("FixedUpdate");
		SendMouse();
		StartNew();
		Send("Update");
		Send("LateUpdate");
		Send("OnGUI");
		Input.EndFrame();
		if (Application.levelToLoad != null) LoadScene(Application.levelToLoad);
	}

	/// <summary>OnMouseExit when the pointer leaves an object, OnMouseOver while over it, OnMouseDown on a press.</summary>
	void SendMouse()
	{
		GameObject over = Pointer != null && Pointer.activeInHierarchy && Pointer.collider != null && Pointer.collider.enabled ? Pointer : null;
		if (pointerWas != null && pointerWas != over) Send(pointerWas, "OnMouseExit");
		pointerWas = over;
		if (over == null) return;
		Send(over, "OnMouseOver");
		if (Input.GetMouseButtonDown(0)) Send(over, "OnMouseDown");
	}

	void StartNew()
	{
		foreach (MonoBehaviour b in Behaviours())
			if (started.Add(b)) Invoke(b, "Start");
	}

	void Send(string message)
	{
		foreach (MonoBehaviour b in Behaviours())
			if (b && b.enabled && b.gameObject.activeInHierarchy && started.Contains(b)) Invoke(b, message);
	}

	void Send(GameObject target, string message)
	{
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
			if (b.enabled) Invoke(b, message);
	}

	static List<MonoBehaviour> Behaviours()
	{
		List<MonoBehaviour> all = new List<MonoBehaviour>();
		foreach (GameObject go in Scene.AllObjects())
			if (go.activeInHierarchy)
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
					if (b.enabled) all.Add(b);
		return all;
	}

	static void Invoke(MonoBehaviour b, string message)
	{
		MethodInfo m = Message(b.GetType(), message);
		if (m == null) return;
		try
		{
			m.Invoke(b, null);
		}
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	static MethodInfo Message(Type type, string name)
	{
		Dictionary<string, MethodInfo> byName;
		if (!messages.TryGetValue(type, out byName)) messages[type] = byName = new Dictionary<string, MethodInfo>();
		MethodInfo m;
		if (byName.TryGetValue(name, out m)) return m;
		for (Type t = type; t != null && m == null; t = t.BaseType)
			m = t.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
		return byName[name] = m;
	}
}
