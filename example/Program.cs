// The start: `dotnet run --project example -- SCENE`, then commands on standard input (README).
using System;

public static class Program
{
	public static void Main (string[] args)
	{
		Host.Start (args.Length > 0 ? args [0] : "Splash");
		Host.Run (Console.In);
	}
}
