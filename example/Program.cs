/*
 * Builds the scene, then runs it on commands from standard input.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		GameScene.Build();
		Engine.Run(Console.In);
	}
}
