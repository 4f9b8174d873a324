// The start: does the host's part (the scenes, the server address, the frame loop) and reads the
// commands click NAME, type NAME TEXT, drag NAME DX DY, wait SECONDS, show, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string strServer = "127.0.0.1:0";
		// Settings come as name-value pairs; a last name with no value is skipped without error,
		// because i + 1 must fall inside args.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--server": strServer = args[i + 1]; break;
				case "--prefs": Host.PrefsFile = args[i + 1]; break;
				// Fewer than three comma-separated parts throw IndexOutOfRangeException and end
				// the program.
				case "--fb-user": string[] listUser = args[i + 1].Split(','); FB.SetAccount(listUser[0], listUser[1], listUser[2]); break;
				case "--fb-friend":
					string[] listFriend = args[i + 1].Split(',');
					FB.AddFriend(listFriend[0], listFriend[1]);
					// The third part is optional; "a,b,120" also passes 120 to SetFriendScore for
					// "a".
					if (listFriend.Length > 2)
						FB.SetFriendScore(listFriend[0], int.Parse(listFriend[2]));
					break;
				default: Console.Error.WriteLine("unknown setting " + args[i]); return 2;
			}
		}
		// LastIndexOf takes the port after the final colon; a value without a colon gives -1, and
		// Substring then throws.
		int iColon = strServer.LastIndexOf(':');
		Scenes.Register(strServer.Substring(0, iColon), int.Parse(strServer.Substring(iColon + 1)));
		Scenes.Start();
		Scenes.Wait(0.5f);

		string strLine;
		// Input ends on quit, when Host asks to quit, or at end of input, where ReadLine gives
		// null.
		while (!Host.QuitRequested && (strLine = Console.ReadLine()) != null)
		{
			if (!Run(strLine.Trim()))
				break;
		}
		return 0;
	}

	/// <summary>
	/// One command; false ends the program.
	/// </summary>
	static bool Run(string strLine)
	{
		// Splitting into at most two parts keeps the rest intact, so "type name hello world" gives
		// "type" and "name hello world".
		string[] listWord = strLine.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (listWord.Length == 0)
			return true;
		string strRest = listWord.Length > 1 ? listWord[1] : string.Empty;
		switch (listWord[0])
		{
			case "click":
				Console.WriteLine(Host.Click(strRest) ? "clicked " + strRest : "cannot click " + strRest);
				// One frame is run after every input command, whether or not it succeeded.
				Host.Frame();
				break;
			case "type":
				int iSpace = strRest.IndexOf(' ');
				// Without a space, the whole rest is the name and the typed text is empty.
				string strName = iSpace < 0 ? strRest : strRest.Substring(0, iSpace);
				Console.WriteLine(Host.Type(strName, iSpace < 0 ? string.Empty : strRest.Substring(iSpace + 1)) ? "typed into " + strName : "no input " + strName);
				Host.Frame();
				break;
			case "drag":
				string[] listDrag = strRest.Split(' ');
				// The numbers use the invariant culture, so "1.5" parses in any locale; missing
				// numbers throw.
				Console.WriteLine(Host.Drag(listDrag[0], float.Parse(listDrag[1], CultureInfo.InvariantCulture), float.Parse(listDrag[2], CultureInfo.InvariantCulture)) ? "dragged " + listDrag[0] : "cannot drag " + listDrag[0]);
				Host.Frame();
				break;
			case "wait":
				Scenes.Wait(float.Parse(strRest, CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write(Host.Show());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click NAME, type NAME TEXT, drag NAME DX DY, wait SECONDS, show, quit");
				break;
		}
		// Flushing makes each reply reach the reader as soon as the command is done.
		Console.Out.Flush();
		return true;
	}
}
