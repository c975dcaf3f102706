// Stand-in for the game's web server (a plain in-memory replacement, not the real server):
// starts it on 127.0.0.1, prints each request and its answer, and runs until killed. --port N, --bankroll CENTS (new users' bankroll).
using System;
using System.Threading;

namespace GameServerStandIn {
	public static class Program {
		public const int DefaultPort = 8470;

		public static void Main(string[] args) {
			int port = DefaultPort;
			long bankroll = 0;
			for (int i = 0; i + 1 < args.Length; i++) {
				if (args[i] == "--port")
					port = int.Parse(args[i + 1]);
				if (args[i] == "--bankroll")
					bankroll = long.Parse(args[i + 1]);
			}

			GameServer server = new GameServer();
			server.StartingBankroll = bankroll;
			server.Log = Console.WriteLine;
			server.Start(port);
			Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + server.Port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
