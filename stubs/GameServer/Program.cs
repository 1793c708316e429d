// The game server stand-in (not the game's server): the command line.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		const string Usage = "usage: GameServer [--port 6666] [--http 8080] [--profile FILE] [--notices FILE] [--mails FILE] [--version VERSION] [--parameters FILE] [--data FOLDER] [--season FILE]";

		static int Main(string[] args)
		{
			int port = 6666, httpPort = 8080;
			var options = new ServerOptions { Log = Console.WriteLine };
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--http": httpPort = int.Parse(args[i + 1]); break;
					case "--profile": options.ProfileFile = args[i + 1]; break;
					case "--notices": options.NoticesFile = args[i + 1]; break;
					case "--mails": options.MailsFile = args[i + 1]; break;
					case "--version": options.Version = args[i + 1]; break;
					case "--parameters": options.ParametersFile = args[i + 1]; break;
					case "--data": options.DataFolder = System.IO.Path.GetFullPath(args[i + 1]); break;
					case "--season": options.SeasonFile = args[i + 1]; break;
					default: Console.Error.WriteLine(Usage); return 2;
				}
			}
			if (args.Length % 2 != 0)
			{
				Console.Error.WriteLine(Usage);
				return 2;
			}
			var server = new Server();
			server.Start(port, httpPort, options);
			// Standard input: "drop" closes every player's connection, "return" sends every player back to the cover.
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "drop") server.Drop(0);
				else if (line.Trim() == "return") server.ReturnLogin(0);
				else if (line.Trim().Length > 0) Console.Error.WriteLine("commands: drop, return");
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
