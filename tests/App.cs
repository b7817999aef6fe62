using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The app started as the example starts it (its "Menu" scene, its app config), on a data folder of
// its own; what it prints is kept. appConfig, when given, is the app config served instead.
public sealed class App : IDisposable
{
	public readonly string dataPath;
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;

	public App(Action<string> configureScene = null, string appConfig = null, string dataPath = null)
	{
		Host.Quit();
		string folder = Path.Combine(Path.GetTempPath(), "ragdoll-swing-tests", Guid.NewGuid().ToString("N"));
		this.dataPath = dataPath ?? Path.Combine(folder, "data");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", this.dataPath);
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", Path.Combine(AppContext.BaseDirectory, "s3"));
		if (appConfig != null)
		{
			Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", Path.Combine(folder, "s3"));
			Directory.CreateDirectory(Path.Combine(folder, "s3", "ragdoll-swing.s3.amazonaws.com"));
			File.WriteAllText(Path.Combine(folder, "s3", "ragdoll-swing.s3.amazonaws.com", "appconfig_v1.android.plist"), "<plist><dict>" + appConfig + "</dict></plist>");
		}
		Console.SetOut(output);
		UnityEngine.Random.InitState(1);
		Host.sceneBuilder = name =>
		{
			Scenes.Build(name);
			if (configureScene != null)
			{
				configureScene(name);
			}
		};
		Host.LoadScene("Menu");
		Frames(2);
	}

	public string Log
	{
		get { return output.ToString(); }
	}

	public void Frames(int count)
	{
		Program.Frames(count);
	}

	// frames until the condition holds, at most that many
	public void Until(Func<bool> condition, int most = 3000)
	{
		for (int i = 0; i < most && !condition(); i++)
		{
			Frames(1);
		}
		Assert.True(condition(), "not reached in " + most + " frames");
	}

	// the log from now on
	public string LogOf(Action action)
	{
		int start = output.GetStringBuilder().Length;
		action();
		return Log.Substring(start);
	}

	public void Dispose()
	{
		Host.Quit();
		Console.SetOut(console);
		Assert.DoesNotContain("Exception:", Log);
	}

	public static T Get<T>() where T : MonoBehaviour
	{
		return GameEngineSingleton<T>.Instance;
	}
}
