// Starts the game as the host would: builds and activates the scene, then reads one command a
// line from standard input and prints the state after each.
using System;

public static class Program {
	public static void Main(string[] args) {
		GameScene scene = new GameScene(args);
		Console.WriteLine(scene.State());
		string line;
		while (!scene.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string problem = scene.Run(line);
			Console.WriteLine(problem ?? scene.State());
		}
	}
}
