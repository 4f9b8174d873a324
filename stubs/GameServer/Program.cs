// Stand-in for the game's server: the console program. Usage:
//   GameServer [port] [--forever]
// port 0 (the default) takes any free port. It prints "GameServer listening on 127.0.0.1:<port>"
// and the treasure codes, logs one line per request to standard error, and runs until standard
// input closes or Ctrl-C (with --forever: until Ctrl-C or SIGTERM only, for a start with no input).
using System;
using System.Threading;

namespace GameServerStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int iPort = 0;
			bool bForever = false;
			foreach (string szArg in args)
			{
				if (szArg == "--forever")
				{
					bForever = true;
				}
				else if (!int.TryParse(szArg, out iPort))
				{
					Console.Error.WriteLine("usage: GameServer [port] [--forever]");
					return 2;
				}
			}

			GameServer pServer = new GameServer();
			pServer.Log = Console.Error;
			int iListen = pServer.Start(iPort);
			Console.Out.WriteLine("GameServer listening on 127.0.0.1:" + iListen);
			foreach (string szCode in pServer.TreasureCodes)
			{
				Console.Out.WriteLine("Treasure code " + szCode + ": " + pServer.DescribeTreasure(szCode));
			}
			Console.Out.Flush();

			ManualResetEvent pDone = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				pDone.Set();
			};
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => pServer.Stop();
			if (!bForever)
			{
				Thread pInput = new Thread(() =>
				{
					try
					{
						while (Console.In.ReadLine() != null)
						{
						}
					}
					catch (Exception)
					{
					}
					pDone.Set();
				});
				pInput.IsBackground = true;
				pInput.Start();
			}
			pDone.WaitOne();
			pServer.Stop();
			Console.Out.WriteLine("GameServer stopped");
			return 0;
		}
	}
}
