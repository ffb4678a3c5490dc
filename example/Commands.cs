// The command loop: one command a line from a TextReader (standard input for the program, a string
// for a test). Each command is echoed ("> tap PlayButton"); lines starting with # are printed as
// they are. The game's own output (logs, committed texts, sounds, dialogs, URLs) comes from the
// stand-ins; the builders print "== scene: <name>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TouchScript.Gestures;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Static command interpreter. Run reads lines and hands each one to Execute, which dispatches
	/// on the first word to a private handler. The handlers drive the game through Host (pointer,
	/// keys, dialogs, frame steps) and find objects by name, by board cell or by hit test. The
	/// input handlers end by stepping a frame, so the game has seen the effect before the next
	/// command is read.
	/// </summary>
	public static class Commands
	{
		/// <summary>
		/// Printed by the help command and by Program's --help. A new case in Execute's switch
		/// needs a line here by hand. The alias "wait" for run is accepted but not listed.
		/// </summary>
		public const string Help =
@"commands (one a line; # starts a comment):
  run [seconds]            run frames for some seconds (default 1; 60 frames a second)
  frames <n>               run n frames
  tap <name|path>          tap an active object: its tk2dUIItem, else the TapGesture it lies under
  swipe <cube|x,y> <dir>   swipe a cube (by name or board cell) left, right, up or down
  click <x> <y>            mouse down and up at a screen point; hits the front item or gesture there
  drag <x1> <y1> <x2> <y2> [seconds]   press, move, release (page drags on the level select)
  key <KeyCode>            press a key for one frame (e.g. key S)
  answer [button]          answer the open dialog: a button index or its text (default 0)
  dialogs                  list the open dialogs
  dismiss                  close the interstitial ad on screen (Chartboost)
  focus on|off             the app gains or loses focus
  pause on|off             the app is paused (sent to the background) or resumed
  quit                     quit the app (OnApplicationQuit) and end
  load <scene>             go to a scene through the game's scene loading (as a level button does)
  scene                    the loaded scene
  board                    the level's board as cells (legend in example/Scenes/LevelScenes.cs)
  solve                    play the level's solution, a swipe every 0.6 s
  levels                   the level select's buttons: stars, open or locked
  prefs                    the saved progress (PlayerPrefs)
  tree [name|path]         the active objects (all scene roots, or one object), with components
  help                     this text";

		/// <summary>
		/// Thrown by handlers for usage problems. Execute catches it apart from other exceptions
		/// and prints "! message" instead of reporting it to Host, so it never counts toward the
		/// exit code.
		/// </summary>
		sealed class CommandError : Exception
		{
			public CommandError(string message) : base(message) { }
		}

		/// <summary>
		/// Numbers are parsed and printed in the invariant culture, so "0.5" means one half
		/// whatever the machine's locale is.
		/// </summary>
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		// Runs every command of input; answers 0 when no exception was reported, else 1.
		public static int Run(TextReader input)
		{
			string line;
			// The loop stops at the end of input, when Execute returns false (the quit command),
			// or when the game itself asked to quit while a command ran.
			while ((line = input.ReadLine()) != null)
			{
				// Trimming comes before the tests, so indented comments and lines of only spaces
				// are handled like unindented ones.
				line = line.Trim();
				if (line.Length == 0) continue;
				// Comment lines are printed unchanged, so a transcript keeps the session's notes
				// between the echoed commands.
				if (line.StartsWith("#")) { Console.WriteLine(line); continue; }
				Console.WriteLine("> " + line);
				if (!Execute(line)) break;
				// This is checked after every command, because the game may request a quit during
				// any command and not only through quit.
				if (Host.QuitRequested) { Console.WriteLine("== the app quit"); break; }
			}
			Console.WriteLine("== end: " + Host.FrameCount + " frames, scene " + Application.loadedLevelName + ", " + Host.Exceptions.Count + " exceptions");
			// The exit code covers the whole run: 0 when Host recorded no exceptions, 1 otherwise.
			// Usage errors printed with "!" do not count.
			return Host.Exceptions.Count == 0 ? 0 : 1;
		}

		// One command; false ends the loop (quit). Usage errors print "! ..."; exceptions the game
		// throws inside a command are reported as the host reports them.
		public static bool Execute(string line)
		{
			// Runs of spaces and tabs separate words and empty entries are dropped. Run never
			// passes a blank line, so a[0] exists when called from there.
			string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// Only the command word is made case-insensitive; arguments keep their case for
				// object names and button texts.
				switch (a[0].ToLowerInvariant())
				{
					case "help": Console.WriteLine(Help); break;
					// With no argument, one second is run; the argument may be fractional, for
					// example "run 0.5".
					case "run": case "wait": Host.RunSeconds(a.Length > 1 ? Num(a[1]) : 1f); break;
					case "frames": Host.RunFrames((int)Num(Arg(a, 1, "frames <n>"))); break;
					case "tap": Tap(Rest(a, 1, "tap <name|path>")); break;
					case "swipe": Swipe(Arg(a, 1, "swipe <cube|x,y> <dir>"), Arg(a, 2, "swipe <cube|x,y> <dir>")); break;
					case "click": Click(Num(Arg(a, 1, "click <x> <y>")), Num(Arg(a, 2, "click <x> <y>"))); break;
					case "drag":
						const string dragUsage = "drag <x1> <y1> <x2> <y2> [seconds]";
						// A missing fifth number makes the drag last 0.3 s.
						Drag(Num(Arg(a, 1, dragUsage)), Num(Arg(a, 2, dragUsage)), Num(Arg(a, 3, dragUsage)), Num(Arg(a, 4, dragUsage)), a.Length > 5 ? Num(a[5]) : 0.3f);
						break;
					case "key": Key(Arg(a, 1, "key <KeyCode>")); break;
					// With no argument, button 0 is answered. The rest of the line is joined
					// again, so a button text with spaces can be named.
					case "answer": Answer(a.Length > 1 ? Rest(a, 1, "") : "0"); break;
					// DismissInterstitial answers false when no interstitial ad is shown. That
					// case becomes a usage error, not a game exception.
					case "dismiss": if (!Chartboost.CBManager.DismissInterstitial()) throw new CommandError("no interstitial is shown"); Host.Step(); break;
					case "dialogs": Dialogs(); break;
					case "focus": Host.SendFocus(OnOff(a)); Host.Step(); break;
					case "pause": Host.SendPause(OnOff(a)); Host.Step(); break;
					// Returning false here ends Run at once, without the QuitRequested check.
					case "quit": Host.Quit(); Console.WriteLine("== the app quit"); return false;
					case "load": Load(Arg(a, 1, "load <scene>")); break;
					case "scene": Console.WriteLine("scene: " + Application.loadedLevelName + (Application.isLoadingLevel ? " (loading)" : "")); break;
					case "board": Board(); break;
					case "solve": Solve(); break;
					case "levels": Levels(); break;
					case "prefs": Prefs(); break;
					case "tree": Tree(a.Length > 1 ? Rest(a, 1, "") : null); break;
					default: throw new CommandError("unknown command '" + a[0] + "' (help lists them)");
				}
			}
			catch (CommandError e) { Console.WriteLine("! " + e.Message); }
			catch (Exception e) { Host.ReportException(e); }
			// Every path except quit returns true, so neither a usage error nor a game exception
			// ends the session.
			return true;
		}

		/// <summary>
		/// Returns the word at index i, or throws the usage text when the line has too few words.
		/// </summary>
		static string Arg(string[] a, int i, string usage) => i < a.Length ? a[i] : throw new CommandError("usage: " + usage);
		/// <summary>
		/// Joins all words from i on with single spaces, so tabs and runs of spaces inside a name
		/// collapse. It throws the usage text when nothing is left.
		/// </summary>
		static string Rest(string[] a, int i, string usage) => string.Join(" ", a.Skip(i)) is var s && s.Length > 0 ? s : throw new CommandError("usage: " + usage);
		/// <summary>
		/// NumberStyles.Float accepts a sign, a decimal point and an exponent, so "1e2" gives 100.
		/// Anything else is a usage error.
		/// </summary>
		static float Num(string s) => float.TryParse(s, NumberStyles.Float, Inv, out float f) ? f : throw new CommandError("not a number: " + s);
		/// <summary>
		/// Accepts on, true or 1 and off, false or 0, in any case. The error names the command word
		/// as typed, for example "pause on|off".
		/// </summary>
		static bool OnOff(string[] a)
		{
			string v = Arg(a, 1, a[0] + " on|off").ToLowerInvariant();
			if (v == "on" || v == "true" || v == "1") return true;
			if (v == "off" || v == "false" || v == "0") return false;
			throw new CommandError(a[0] + " on|off");
		}

		// ---- finding things ----

		static GameObject FindActive(string nameOrPath)
		{
			// GameObject.Find returns only active objects. The two checks below only choose a
			// clearer message when it fails.
			var go = GameObject.Find(nameOrPath);
			if (go != null) return go;
			// The object exists but is inactive.
			if (Host.FindObject(nameOrPath) != null) throw new CommandError(nameOrPath + " is not active now");
			// A locked level-select button carries the suffix "_locked" (Levels strips it), so
			// "tap Level_1_5" on a locked level reports "locked".
			if (GameObject.Find(nameOrPath + "_locked") != null) throw new CommandError(nameOrPath + " is locked");
			throw new CommandError("no object '" + nameOrPath + "' in scene " + Application.loadedLevelName);
		}

		/// <summary>
		/// Only x and y are passed on; z is dropped.
		/// </summary>
		static void MouseAt(Vector3 p) => Host.SetMousePosition(p.x, p.y);

		// The TapGesture on the object or on the nearest parent that has one.
		static TapGesture GestureFor(GameObject go)
		{
			// The search starts at the object itself and walks up through its parents. A disabled
			// gesture is skipped, so an enabled one higher up still wins.
			for (var t = go.transform; t != null; t = t.parent)
			{
				var g = t.GetComponent<TapGesture>();
				if (g != null && g.enabled) return g;
			}
			return null;
		}

		// The front-most (lowest z) active object under a point with an enabled hit box and a
		// tk2dUIItem or TapGesture.
		static GameObject HitTest(float x, float y)
		{
			// Every object in Host.AllObjects is checked, active or not, with the filters below.
			GameObject best = null;
			foreach (var go in Host.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				var col = go.GetComponent<Collider>();
				if (col == null || !col.enabled) continue;
				var item = go.GetComponent<tk2dUIItem>();
				var gesture = go.GetComponent<TapGesture>();
				// The object needs an enabled tk2dUIItem or an enabled TapGesture on itself;
				// parents are not searched here.
				if ((item == null || !item.enabled) && (gesture == null || !gesture.enabled)) continue;
				var b = col.bounds;
				// The bounds test uses only x and y and includes the edges.
				if (x < b.min.x || x > b.max.x || y < b.min.y || y > b.max.y) continue;
				// World z decides the winner, lower being in front. The strict comparison keeps
				// the first object found when two share a z.
				if (best == null || go.transform.position.z < best.transform.position.z) best = go;
			}
			return best;
		}

		// ---- input ----

		static void Tap(string target)
		{
			var go = FindActive(target);
			var item = go.GetComponent<tk2dUIItem>();
			// An enabled tk2dUIItem takes precedence over any gesture. The pointer is moved onto
			// the object first, so code that reads the mouse sees it there.
			if (item != null && item.enabled)
			{
				MouseAt(go.transform.position);
				// SimulateClick answers false when the item refuses the touch, and that becomes a
				// usage error.
				if (!item.SimulateClick()) throw new CommandError(target + " can't be touched now");
				Host.Step();
				return;
			}
			// Without an item, the tap goes to the nearest enabled TapGesture on the object or on
			// one of its ancestors.
			var gesture = GestureFor(go);
			if (gesture == null) throw new CommandError(target + " has no tk2dUIItem and lies under no TapGesture");
			// A finger on the object: the press and lift also reach code that reads the mouse.
			MouseAt(go.transform.position);
			// Three frames in order: the mouse is down for one frame before the press, it is up
			// for one frame before the lift, and one frame follows the lift.
			Host.MouseDown();
			Host.Step();
			if (!gesture.SimulatePress()) throw new CommandError(target + " can't be touched now");
			Host.MouseUp();
			Host.Step();
			gesture.SimulateLift();
			Host.Step();
		}

		static void Click(float x, float y)
		{
			// The mouse goes down and a frame runs before the hit test, so that frame sees the
			// press even when nothing lies under the point.
			Host.SetMousePosition(x, y);
			Host.MouseDown();
			Host.Step();
			var hit = HitTest(x, y);
			var item = hit == null ? null : hit.GetComponent<tk2dUIItem>();
			// A gesture is used only when the hit object has no tk2dUIItem, matching Tap's
			// precedence. HitTest has already made sure the object carries one or the other.
			var gesture = hit == null || item != null ? null : hit.GetComponent<TapGesture>();
			Console.WriteLine("click " + x.ToString(Inv) + "," + y.ToString(Inv) + ": " + (hit == null ? "no item or gesture there" : hit.name));
			// These flags record whether the press was taken, so that the release or lift below
			// goes only to something that accepted it.
			bool down = item != null && item.SimulateDown();
			bool pressed = gesture != null && gesture.SimulatePress();
			Host.MouseUp();
			Host.Step();
			// The pointer never moved, so the release counts as one over the item.
			if (down) item.SimulateRelease(true);
			if (pressed) gesture.SimulateLift();
			Host.Step();
		}

		static void Drag(float x1, float y1, float x2, float y2, float seconds)
		{
			Host.SetMousePosition(x1, y1);
			Host.MouseDown();
			Host.Step();
			// The hit test uses the start point. Only a tk2dUIItem there is pressed; gestures are
			// ignored by drag.
			var hit = HitTest(x1, y1);
			var item = hit == null ? null : hit.GetComponent<tk2dUIItem>();
			bool down = item != null && item.SimulateDown();
			// The number of moves is the duration divided by the frame time, rounded, with at
			// least 2. For example, 0.3 s at 1/60 s a frame gives 18 moves with one frame each.
			int steps = Math.Max(2, (int)Math.Round(seconds / Host.DeltaTime));
			for (int i = 1; i <= steps; i++)
			{
				// t runs from 1/steps up to exactly 1, so the last move lands on x2,y2 and the
				// start point is not sent again.
				float t = i / (float)steps;
				Host.SetMousePosition(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
				Host.Step();
			}
			Host.MouseUp();
			Host.Step();
			if (down)
			{
				// The release counts as inside only when the end point lies within the pressed
				// object's collider bounds. A page drag that began on a button and ends off it
				// therefore passes false.
				var b = hit.GetComponent<Collider>().bounds;
				item.SimulateRelease(x2 >= b.min.x && x2 <= b.max.x && y2 >= b.min.y && y2 <= b.max.y);
			}
			Host.Step();
		}

		// Press the cube, move the finger 60 px in the direction, lift it away from the cube.
		public static void Swipe(string cube, string direction)
		{
			var go = FindCube(cube);
			// Positive y is up. A cube's hit box is Tile (100) wide, so a point 60 px from its
			// centre lies 10 px past its edge.
			float dx = 0, dy = 0;
			switch (direction.ToLowerInvariant())
			{
				case "left": case "l": dx = -60; break;
				case "right": case "r": dx = 60; break;
				case "up": case "u": dy = 60; break;
				case "down": case "d": dy = -60; break;
				default: throw new CommandError("a direction is left, right, up or down");
			}
			var item = go.GetComponent<tk2dUIItem>();
			var p = go.transform.position;
			MouseAt(p);
			// The pointer is placed on the cube before SimulateDown. A cube without a tk2dUIItem,
			// or one that refuses the press, is a usage error.
			if (item == null || !item.SimulateDown()) throw new CommandError(go.name + " can't be touched now");
			Host.Step();
			Host.SetMousePosition(p.x + dx, p.y + dy);
			Host.Step();
			// False tells the item the finger was lifted off it, after one frame with the pointer
			// 60 px away.
			item.SimulateRelease(false);
			Host.Step();
		}

		// A cube by name, or by its board cell "x,y".
		static GameObject FindCube(string target)
		{
			string[] xy = target.Split(',');
			// Only a pair of two numbers counts as a cell, for example "2,0". Anything else,
			// including a name, falls through to the name lookup.
			if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, Inv, out float x) && float.TryParse(xy[1], NumberStyles.Float, Inv, out float y))
			{
				foreach (var piece in BoardPieces())
				{
					var c = piece.GetComponent<CubeDefault>();
					var g = piece.GetComponent<Grid>();
					// Only a piece with a CubeDefault whose cubeDestroyed is false matches. The
					// cell numbers are compared with Grid's gridX and gridY.
					if (c != null && !c.cubeDestroyed && g.gridX == x && g.gridY == y) return piece;
				}
				throw new CommandError("no cube on cell " + target);
			}
			var go = FindActive(target);
			// An object found by name must also carry a CubeDefault.
			if (go.GetComponent<CubeDefault>() == null) throw new CommandError(target + " is not a cube");
			return go;
		}

		static void Key(string name)
		{
			// Enum.TryParse ignores case here, so "escape" gives KeyCode.Escape. A numeric string
			// also parses, as the enum value with that number.
			if (!Enum.TryParse(name, true, out KeyCode key)) throw new CommandError("no key '" + name + "'");
			Host.KeyDown(key);
			Host.Step();
		}

		static void Answer(string button)
		{
			if (Host.OpenDialogs.Count == 0) throw new CommandError("no dialog is open");
			// A number is taken as the button index as it stands. Button text is matched, ignoring
			// case, against the buttons of the first dialog in the list.
			if (!int.TryParse(button, NumberStyles.Integer, Inv, out int index))
			{
				index = Array.FindIndex(Host.OpenDialogs[0].Buttons, b => string.Equals(b, button, StringComparison.OrdinalIgnoreCase));
				if (index < 0) throw new CommandError("the dialog has no button '" + button + "'");
			}
			// An index passed as a number is not range-checked here.
			Host.AnswerDialog(index);
			Host.Step();
		}

		static void Dialogs()
		{
			// Each dialog prints as "dialog: title | message" followed by its buttons as
			// "[index:text]", the indices that answer takes.
			if (Host.OpenDialogs.Count == 0) Console.WriteLine("dialogs: none open");
			foreach (var d in Host.OpenDialogs)
				Console.WriteLine("dialog: " + d.Title + " | " + d.Message + " " + string.Join(" ", d.Buttons.Select((b, i) => "[" + i + ":" + b + "]")));
		}

		static void Load(string scene)
		{
			// The error lists every scene name from Scenes.Names, so a typo shows the choices.
			if (!Host.HasScene(scene)) throw new CommandError("no scene '" + scene + "'; scenes: " + string.Join(", ", Scenes.Names));
			// GameSettings and its scene loader exist only after the game has started, which needs
			// at least one frame.
			if (GameSettings.Instance == null || GameSettings.Instance.sceneLoadingManager == null) throw new CommandError("the game has not started yet (run a frame)");
			// A level is started as the level select starts it, so its analytics entry exists.
			GameSettings.Instance.TrackLevelStart(scene, Application.loadedLevelName);
			// LoadNewScene is called with false as its second argument, and one frame follows.
			GameSettings.Instance.sceneLoadingManager.LoadNewScene(scene, false);
			Host.Step();
		}

		// ---- the level ----

		static IEnumerable<GameObject> BoardPieces()
		{
			// Only direct children of GameObjectHolder that are active and carry a Grid count. The
			// list is built eagerly, so a missing holder throws at the call rather than during
			// enumeration.
			var holder = GameObject.Find("GameObjectHolder");
			if (holder == null) throw new CommandError("no board in scene " + Application.loadedLevelName);
			var list = new List<GameObject>();
			foreach (Transform t in holder.transform)
				if (t.gameObject.activeInHierarchy && t.GetComponent<Grid>() != null) list.Add(t.gameObject);
			return list;
		}

		static void Board()
		{
			// Each cell keeps a floor letter and an occupant letter, so several pieces on one cell
			// merge into one entry.
			var cells = new Dictionary<(int, int), (string floor, string on)>();
			int maxX = 0, maxY = 0;
			foreach (var go in BoardPieces())
			{
				var g = go.GetComponent<Grid>();
				// Grid coordinates are truncated to int. The size starts at 0, so columns and rows
				// are counted from 0 even when a cell is empty.
				int x = (int)g.gridX, y = (int)g.gridY;
				maxX = Math.Max(maxX, x);
				maxY = Math.Max(maxY, y);
				// For a new cell, TryGetValue leaves both letters null.
				cells.TryGetValue((x, y), out var cell);
				string tag = go.tag;
				var cube = go.GetComponent<CubeDefault>();
				if (cube != null)
				{
					// A destroyed cube leaves the cell empty. The occupant is "e" for CubeStone;
					// otherwise it is the tag's fifth character in lower case, so "CubeBlue" gives
					// "b".
					if (!cube.cubeDestroyed) cell.on = tag == "CubeStone" ? "e" : tag.Substring(4, 1).ToLowerInvariant();
				}
				else if (tag.StartsWith("Goal")) cell.floor = tag.Substring(4, 1);
				else if (tag == "Environment") cell.on = "x";
				else if (cell.floor == null || cell.floor == ".") cell.floor = FloorChar(go);
				cells[(x, y)] = cell;
			}
			var level = GameObject.Find("Level")?.GetComponent<LevelScript>();
			var settings = GameSettings.Instance;
			var sb = new StringBuilder("board " + Application.loadedLevelName);
			// The move counts are added only when both the level script and GameSettings are
			// present.
			if (level != null && settings != null)
				sb.Append(": " + settings.GetMoveAmount() + " moves made, solution " + settings.GetSolutionCleanMoveAmount(Application.loadedLevelName) + " moves");
			// Rows run from maxY down to 0, so the top row prints first, as in a level's Rows. An
			// unused cell prints "_", and every cell is padded to two characters.
			for (int y = maxY; y >= 0; y--)
			{
				sb.Append("\n  y" + y + " |");
				for (int x = 0; x <= maxX; x++)
				{
					cells.TryGetValue((x, y), out var c);
					// A cell with an occupant but no floor prints just the occupant. A cell with
					// neither prints "_".
					string s = (c.floor ?? (c.on == null ? "_" : "")) + (c.on ?? "");
					sb.Append(' ').Append(s.PadRight(2));
				}
			}
			Console.WriteLine(sb.ToString());
		}

		/// <summary>
		/// The letters follow the level legend in LevelScenes. State changes the letter: S for a
		/// pressed switch, / for an open door, _ for a crumbled tile and . for a crumbled wall. An
		/// unknown tag prints "?".
		/// </summary>
		static string FloorChar(GameObject go)
		{
			switch (go.tag)
			{
				case "Tile": return ".";
				case "Switch": return go.GetComponent<SwitchBehaviour>().pressed ? "S" : "s";
				case "Door": return go.GetComponent<DoorBehaviour>().open ? "/" : "d";
				case "Bridge": return go.GetComponent<BridgeBehaviour>().horizontal ? "-" : "|";
				case "CrumbleTile": return go.GetComponent<CrumbleTileBehaviour>().crumbled ? "_" : "~";
				case "CrumbleWall": return go.GetComponent<CrumbleWallBehaviour>().crumbled ? "." : "w";
				case "Portal": return "@";
				case "ColorChangeTile": return "k";
				default: return "?";
			}
		}

		static void Solve()
		{
			var level = GameObject.Find("Level")?.GetComponent<LevelScript>();
			if (level == null) throw new CommandError("no level in scene " + Application.loadedLevelName);
			// Each move's cell and direction become a swipe; "right*0*0*True" is played as "swipe
			// 0,0 right". A failed swipe throws CommandError, which stops the remaining moves.
			foreach (var move in GameSettings.Instance.StringToMoveList(level.levelSolution))
			{
				string cell = move.gridX.ToString(Inv) + "," + move.gridY.ToString(Inv);
				Console.WriteLine("> swipe " + cell + " " + move.direction);
				Swipe(cell, move.direction);
				// 0.6 s (36 frames at 60 a second) runs after each swipe before the next one.
				Host.RunSeconds(0.6f);
			}
		}

		// ---- inspection ----

		static void Levels()
		{
			var holder = GameObject.Find("LevelsHolder");
			// Without a LevelsHolder, the stars GameSettings keeps are listed for every level in
			// LevelScenes.Levels.
			if (holder == null)
			{
				// Outside the level select: the stars GameSettings keeps.
				var sb = new StringBuilder("level stars:");
				foreach (var l in LevelScenes.Levels) sb.Append(' ').Append(l.Name).Append('=').Append(GameSettings.Instance.GetLevelStars(l.Name));
				Console.WriteLine(sb.ToString());
				return;
			}
			// Each child of LevelsHolder is a page, printed as one line.
			foreach (Transform page in holder.transform)
			{
				var parts = new List<string>();
				string lockedFrom = null, lockedTo = null;
				// Collapses a run of consecutive locked buttons into one entry: Level_1_5 to
				// Level_1_8 gives "Level_1_5..Level_1_8 locked", and a lone one gives "Level_1_5
				// locked".
				void Flush()
				{
					if (lockedFrom == null) return;
					parts.Add(lockedFrom == lockedTo ? lockedFrom + " locked" : lockedFrom + ".." + lockedTo + " locked");
					lockedFrom = null;
				}
				bool zoneLocked = false;
				var buttons = new List<Transform>();
				foreach (Transform b in page)
				{
					// A PackLock child marks the whole page's zone as locked. Children named
					// otherwise are ignored.
					if (b.name.StartsWith("PackLock")) zoneLocked = true;
					else if (b.name.StartsWith("Level_")) buttons.Add(b);
				}
				// By level number (a zone opened here puts its new first button last).
				buttons.Sort((x, y) => LevelNumber(x.name).CompareTo(LevelNumber(y.name)));
				foreach (var b in buttons)
				{
					if (b.name.EndsWith("_locked"))
					{
						// 7 is the length of "_locked", so "Level_1_5_locked" becomes "Level_1_5".
						string n = b.name.Substring(0, b.name.Length - 7);
						lockedFrom = lockedFrom ?? n;
						lockedTo = n;
						continue;
					}
					Flush();
					int stars = 0;
					// Stars are children Star0 to Star2 of the button with an enabled Renderer. A
					// button with none prints "open".
					for (int k = 0; k < 3; k++)
					{
						var s = b.Find("Star" + k);
						if (s != null && s.GetComponent<Renderer>() != null && s.GetComponent<Renderer>().enabled) stars++;
					}
					parts.Add(b.name + (stars > 0 ? " " + new string('*', stars) : " open"));
				}
				Flush();
				// A page with no level buttons prints nothing.
				if (parts.Count == 0) continue;
				Console.WriteLine(page.name + (zoneLocked ? " (zone locked)" : "") + ": " + string.Join(", ", parts));
			}
			var total = GameObject.Find("StarTotal");
			// The total is read from the StarTotal text mesh as the game shows it.
			if (total != null) Console.WriteLine("star total: " + total.GetComponent<tk2dTextMesh>().text);
		}

		/// <summary>
		/// Takes the third underscore-separated part: "Level_1_12" and "Level_1_12_locked" both
		/// give 12. A name with fewer parts throws.
		/// </summary>
		static int LevelNumber(string buttonName) => int.Parse(buttonName.Split('_')[2], Inv);

		/// <summary>
		/// Only these keys are printed, in this order. Other keys in PlayerPrefs are not shown.
		/// </summary>
		static readonly string[] PrefKeys = { "LevelStars", "Hints", "Keys", "Achievements", "Audio", "Session", "Language", "Rated", "Liked" };

		static void Prefs()
		{
			// A null path means the prefs live only in memory.
			Console.WriteLine("prefs file: " + (Host.PlayerPrefsPath ?? "(in memory)"));
			foreach (var k in PrefKeys)
				if (PlayerPrefs.HasKey(k))
					Console.WriteLine("  " + k + " = " + (k == "Session" ? PlayerPrefs.GetInt(k).ToString(Inv) : k == "Achievements" ? ShortIds(PlayerPrefs.GetString(k)) : PlayerPrefs.GetString(k)));
		}

		// "<prefix>.mover1=3|..." as "mover1=3 ..." (the id's last segment is its text key).
		static string ShortIds(string achievements) =>
			string.Join(" ", achievements.Split('|').Select(e => e.Substring(e.LastIndexOf('.', e.IndexOf('=') < 0 ? e.Length - 1 : e.IndexOf('=')) + 1)));

		static void Tree(string target)
		{
			var roots = new List<GameObject>();
			// A named root must be active. Without a name, every active object with no parent is a
			// root, in Host.AllObjects order.
			if (target != null) roots.Add(FindActive(target));
			else foreach (var go in Host.AllObjects) if (go.transform.parent == null && go.activeInHierarchy) roots.Add(go);
			var sb = new StringBuilder();
			foreach (var r in roots) TreeLine(sb, r, 0);
			Console.Write(sb.ToString());
		}

		static void TreeLine(StringBuilder sb, GameObject go, int depth)
		{
			// An inactive object and its whole subtree are skipped.
			if (!go.activeInHierarchy) return;
			var p = go.transform.position;
			// Transform is left out, since every object has one.
			var comps = go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
			sb.Append(new string(' ', depth * 2)).Append(go.name);
			if (go.tag != "Untagged") sb.Append(" [").Append(go.tag).Append(']');
			sb.Append(" (").Append(string.Join(", ", comps)).Append(") @ ")
				.Append(p.x.ToString("0.#", Inv)).Append(',').Append(p.y.ToString("0.#", Inv)).Append(',').Append(p.z.ToString("0.#", Inv)).Append('\n');
			foreach (Transform c in go.transform) TreeLine(sb, c.gameObject, depth + 1);
		}
	}
}
