// Stand-in for the game's HTTP server: `dotnet run --project stubs/GameServer -- PORT [VERSION]` serves until killed.
using System;
using System.Threading;

namespace StandInServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = int.Parse(args[0]);
			Server server = new Server(port, args.Length > 1 ? args[1] : "1");
			server.Start();
			Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
