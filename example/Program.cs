// The start: `result <input.json>` opens the result screen on the end of a game, `play [hat type]` plays a hit on a hero wearing a hat.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 2 && args[0] == "result")
		{
			ResultScene.Run(ResultScene.Load(args[1]), Console.Out);
			return 0;
		}
		if (args.Length >= 1 && args[0] == "play")
		{
			PlayScene.Run(args.Length > 1 ? args[1] : "hat", Console.Out);
			return 0;
		}
		Console.Error.WriteLine("usage: result <input.json> | play [hat type]");
		return 1;
	}
}
