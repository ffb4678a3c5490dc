// The start: `dotnet run --project example [-- options]`. Sets the host's knobs, registers the
// scene builders, loads "MainMenu" and reads commands from standard input (or --commands FILE),
// one a line; `help` lists them. Sample: `dotnet run --project example < example/session.txt`.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Entry point: parses options into Knobs, starts the scenes, then hands the command input to
	/// Commands.Run.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Printed with Commands.Help for --help, and alone to standard error after a bad option.
		/// </summary>
		const string Usage =
@"usage: dotnet run --project example [-- options] [< commands.txt]
options:
  --screen <W>x<H>     screen size in pixels (default 1920x1080; 1024x768 is an iPad)
  --language <name>    system language: English (default), Dutch, Turkish, German, Spanish,
                       Italian, Portuguese, or French (no table: it falls back to English)
  --online, --offline  network reachability (default online)
  --profile <name>     ApiManager's profile: ios_live (default) or android_live
  --prefs <file>       the PlayerPrefs file (default player.prefs in the working folder)
  --memory             keep PlayerPrefs in memory only
  --fresh              delete the PlayerPrefs file first (a first start)
  --seed <n>           random seed (default 0)
  --commands <file>    read the commands from a file instead of standard input
  --help               this text, and the commands";

		/// <summary>
		/// The exit code is 0 after --help, 2 for a bad option, and otherwise Commands.Run's 0 or
		/// 1.
		/// </summary>
		public static int Main(string[] args)
		{
			var knobs = new Knobs();
			string commands = null;
			bool fresh = false;
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					string a = args[i];
					// Next captures i and advances it, so an option's value is consumed and the
					// loop does not read it as an option. An option at the end of the line throws
					// ArgumentException.
					string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(a + " needs a value");
					switch (a)
					{
						case "--screen":
							// The text is lowered first, so "1920X1080" works as well.
							string[] wh = Next().ToLowerInvariant().Split('x');
							if (wh.Length != 2) throw new ArgumentException("--screen takes <W>x<H>");
							// A non-number or too large a number throws FormatException or
							// OverflowException, which the filter below turns into the usage
							// message.
							knobs.ScreenWidth = int.Parse(wh[0]);
							knobs.ScreenHeight = int.Parse(wh[1]);
							break;
						case "--language":
							string lang = Next();
							// The result is parsed straight into the knobs field, ignoring case. A
							// numeric string would also parse as an enum value.
							if (!Enum.TryParse(lang, true, out knobs.Language)) throw new ArgumentException("no system language '" + lang + "'");
							break;
						case "--online": knobs.Online = true; break;
						case "--offline": knobs.Online = false; break;
						case "--profile": knobs.Profile = Next(); break;
						// A relative path is resolved against the working folder at start.
						case "--prefs": knobs.PrefsFile = Path.GetFullPath(Next()); break;
						// Later options win: "--memory --prefs x" keeps the file, and "--prefs x
						// --memory" keeps prefs in memory.
						case "--memory": knobs.PrefsFile = null; break;
						case "--fresh": fresh = true; break;
						case "--seed": knobs.Seed = int.Parse(Next()); break;
						case "--commands": commands = Next(); break;
						case "--help": case "-h":
							Console.WriteLine(Usage);
							Console.WriteLine(Commands.Help);
							return 0;
						default: throw new ArgumentException("unknown option " + a);
					}
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
			{
				Console.Error.WriteLine(e.Message);
				Console.Error.WriteLine(Usage);
				return 2;
			}

			// --fresh takes effect after all options are read, so its position does not matter.
			// With --memory there is no file, and nothing is deleted.
			if (fresh && knobs.PrefsFile != null && File.Exists(knobs.PrefsFile)) File.Delete(knobs.PrefsFile);
			// The found or new check runs after the deletion, so --fresh always reports "(new)".
			Console.WriteLine("== start: screen " + knobs.ScreenWidth + "x" + knobs.ScreenHeight + ", language " + knobs.Language
				+ ", " + (knobs.Online ? "online" : "offline") + ", profile " + knobs.Profile
				+ ", prefs " + (knobs.PrefsFile == null ? "in memory" : knobs.PrefsFile + (File.Exists(knobs.PrefsFile) ? " (found)" : " (new)")));

			// The scenes start before any command is read, so the first command already meets a
			// loaded game.
			Scenes.Start(knobs);
			// The commands file is opened only after start, and the reader is disposed when Run
			// returns.
			using (TextReader input = commands == null ? Console.In : new StreamReader(commands))
				return Commands.Run(input);
		}
	}
}
