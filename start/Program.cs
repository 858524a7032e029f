using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for ADManager. It makes the GameObject with its ADManager, fills
/// each [SerializeField] field from the environment variable of the same name (unset: ""), runs
/// Awake and Start, then for each argument calls the ADManager method of that name, as
/// SendMessage does, runs one frame and prints what the game shows (FreeCoins.show and
/// TotalScore); at the end it runs OnDestroy.
/// </summary>
public static class Program
{
	const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

	public static void Main(string[] args)
	{
		ADManager manager = Launch();
		foreach (string name in args)
			Send(name);
		Call(manager, "OnDestroy");
	}

	public static ADManager Launch()
	{
		ADManager manager = new GameObject("ADManager").AddComponent<ADManager>();
		foreach (FieldInfo field in typeof(ADManager).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			if (field.IsDefined(typeof(SerializeField), false))
				field.SetValue(manager, Environment.GetEnvironmentVariable(field.Name) ?? "");
		Call(manager, "Awake");
		Call(manager, "Start");
		return manager;
	}

	public static void Send(string name)
	{
		if (Call(ADManager.Instance, name))
		{
			Frame();
			Console.WriteLine(name + " done: FreeCoins.show " + FreeCoins.show + ", TotalScore " + PlayerPrefs.GetInt("TotalScore"));
		}
		else
			Console.WriteLine(name + " is not a method of ADManager that takes no arguments: skipped");
	}

	public static void Frame()
	{
		Call(ADManager.Instance, "Update");
		Call(ADManager.Instance, "OnGUI");
	}

	public static bool Call(ADManager manager, string name)
	{
		MethodInfo method = typeof(ADManager).GetMethod(name, Methods, null, Type.EmptyTypes, null);
		method?.Invoke(manager, BindingFlags.DoNotWrapExceptions, null, null, null);
		return method != null;
	}
}
