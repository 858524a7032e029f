using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Xunit;

// The engine, the ad stand-ins and ADManager keep their state in statics, and the console is one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new play session does and reads what it prints.
/// </summary>
static class Game
{
	static readonly string[] Ids = { "AdmobInterstitialId", "AdmobBannerIdTop", "AdmobBannerIdBottom", "AdmobBannerIdLeft", "AdmobBannerIdRight", "AdmobSmartBannerId", "FacebookInterstitialId", "FacebookBannerId", "UnityId" };
	static StringWriter console;

	/// <summary>
	/// Sets every static of the game and the stand-ins back to its first value, as Unity's domain
	/// reload does; gives each id its own name as value (UnityId " 1234 "), but those named empty;
	/// then runs the start's Launch.
	/// </summary>
	public static ADManager Launch(params string[] emptyIds)
	{
		foreach (Type type in typeof(ADManager).Assembly.GetTypes())
		{
			if (type.IsDefined(typeof(CompilerGeneratedAttribute)) || type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, null);
			if (type.TypeInitializer == null)
				continue;
			// Reflection won't run a static constructor twice; a call from emitted code does.
			DynamicMethod initializer = new DynamicMethod("Reload", null, null, type, true);
			ILGenerator code = initializer.GetILGenerator();
			code.Emit(OpCodes.Call, type.TypeInitializer);
			code.Emit(OpCodes.Ret);
			initializer.Invoke(null, null);
		}
		foreach (string id in Ids)
			Environment.SetEnvironmentVariable(id, Array.IndexOf(emptyIds, id) >= 0 ? null : id == "UnityId" ? " 1234 " : id);
		Console.SetOut(console = new StringWriter());
		return Program.Launch();
	}

	/// <summary>
	/// What was printed since the last read.
	/// </summary>
	public static string Read()
	{
		string text = console.ToString();
		console.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>
	/// Sends each name through the start, a frame after each, and returns what that printed.
	/// </summary>
	public static string Send(params string[] names)
	{
		Read();
		foreach (string name in names)
			Program.Send(name);
		return Read();
	}
}
