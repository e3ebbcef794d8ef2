// The host's part: plays the Unity player. Boots scene 0 (the object carrying the game's start script),
// runs the frame loop in real time and takes typed commands from standard input between frames.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		/// <summary>Builds scene 0: the Main prefab stand-in holds the start script and the managers.</summary>
		public static GameObject Scene0()
		{
			return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Main"));
		}

		public static void Main()
		{
			ConcurrentQueue<string> input = new ConcurrentQueue<string>();
			bool inputClosed = false;
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					input.Enqueue(line);
				}
				inputClosed = true;
			}) { IsBackground = true };
			reader.Start();

			EngineLoop.Boot(Scene0);
			float busyUntil = 0f;
			bool running = true;
			while (running && !EngineLoop.QuitRequested)
			{
				EngineLoop.Frame();
				while (Time.realtimeSinceStartup >= busyUntil && input.TryDequeue(out string cmd))
				{
					Console.WriteLine("> " + cmd);
					running = Commands.Run(cmd, s => busyUntil = Time.realtimeSinceStartup + s);
					if (!running)
					{
						break;
					}
				}
				if (inputClosed && input.IsEmpty && Time.realtimeSinceStartup >= busyUntil)
				{
					running = false;
				}
				Thread.Sleep(16);
			}
			EngineLoop.Shutdown();
		}
	}
}
