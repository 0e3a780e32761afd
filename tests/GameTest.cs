using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene anew for each test, with its own saved-data folder and output.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string dataPath = Path.Combine(Path.GetTempPath(), "fighting-game-tests-" + Guid.NewGuid());

	protected GameTest()
	{
		Engine.Reset();
		Application.persistentDataPath = dataPath;
		Engine.Out = output;
		GameScene.Build();
		Engine.Frame();
	}

	/// <summary>Typed commands, as a player gives them to the game.</summary>
	protected static void Do(params string[] commands)
	{
		foreach(string command in commands)
		{
			Engine.Command(command.Split(' '));
		}
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Output()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	/// <summary>What `look` prints: the screen as the player sees it.</summary>
	protected string Look()
	{
		Output();
		Do("look");
		return Output();
	}

	protected static T Get<T>(string objectName) => GameObject.Find(objectName).GetComponent<T>();

	public void Dispose()
	{
		string rest = output.ToString();
		Engine.Reset();
		Engine.Out = Console.Out;
		if(Directory.Exists(dataPath))
		{
			Directory.Delete(dataPath, true);
		}
		Assert.DoesNotContain("[exception]", rest);
	}
}
