// The levels: small boards written as rows of cells, turned into the objects LevelScript and the
// cubes look up (a "Level" with LevelScript, a "GameObjectHolder" whose children carry a Grid,
// "InterfaceElements", "StarIndication"), plus the prefabs LevelScript instantiates.
//
// A row is a list of cells, separated by spaces, top row first. A cell is a base, an occupant, or a
// base followed by an occupant; an occupant alone stands on floor.
//   bases:     .  floor            B G O P  goal of that colour (on floor)   _  nothing (a hole)
//              s  switch           d  door (open while the switch is pressed)
//              -  bridge, crossed left/right     |  bridge, crossed up/down
//              ~  crumble tile     w  crumble wall      @  portal (two per level)
//              k  colour changer (to the level's Changer colour)      x  stone (on floor)
//   occupants: b g o p  blue, green, orange, pink cube      e  the enemy (turns cubes to stone)
// The board command prints the same letters, and the state: S a pressed switch, / an open door,
// _ a crumbled tile, . a crumbled wall.
// A solution is the game's own format: "direction*x*y*moved|...", x and y the cube's cell before
// the swipe (0,0 = bottom left).
using System;
using System.Collections.Generic;
using UnityEngine;
using static Example.Build;

namespace Example
{
	/// <summary>
	/// One level's data, turned into objects by LevelScenes.Build.
	/// </summary>
	public class LevelDef
	{
		/// <summary>
		/// Also the text id of the level's title (see levelNamePrefab in Build).
		/// </summary>
		public string Name;
		public string Mechanic;
		/// <summary>
		/// Top row first. Each row's cells are separated by spaces.
		/// </summary>
		public string[] Rows;
		public string Solution;
		/// <summary>
		/// The colour a k cell changes cubes to. Green unless a level sets another.
		/// </summary>
		public string Changer = "Green";
		/// <summary>
		/// When set, Build adds the TutorialObject with its popup and hand.
		/// </summary>
		public bool Tutorial;
	}

	public static class LevelScenes
	{
		/// <summary>
		/// One cell's spacing in x and y, the side of a cube's hit box, and LevelScript's average
		/// tile sizes.
		/// </summary>
		public const float Tile = 100;

		/// <summary>
		/// The position in this array gives LevelScript.level: Level_1_4 is 4. In Level_1_1, "b . .
		/// B" puts the cube at 0,0 and the goal at 3,0, and the three rights move the cube from x
		/// 0, 1 and 2.
		/// </summary>
		public static readonly LevelDef[] Levels =
		{
			new LevelDef { Name = "Level_1_1", Mechanic = "tutorial: one blue cube to its goal", Tutorial = true,
				Rows = new[] { "b . . B" },
				Solution = "right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_2", Mechanic = "blue cubes move as a group",
				Rows = new[] { "b . B _", ". b . B" },
				Solution = "right*0*1*True|right*1*1*True" },
			new LevelDef { Name = "Level_1_3", Mechanic = "green cubes move as a group, the blue one alone",
				Rows = new[] { "_ g . G", "b . B _", "g . G _" },
				Solution = "right*1*2*True|right*2*2*True|right*0*1*True|right*1*1*True" },
			new LevelDef { Name = "Level_1_4", Mechanic = "orange pushes the cube in front of it",
				Rows = new[] { "o b O B" },
				Solution = "right*0*0*True|right*1*0*True" },
			new LevelDef { Name = "Level_1_5", Mechanic = "pink cubes mirror each other",
				Rows = new[] { "P . p . p . P" },
				Solution = "left*2*0*True|left*1*0*True" },
			new LevelDef { Name = "Level_1_6", Mechanic = "the enemy turns the green cube to stone",
				Rows = new[] { "e g . _", "b . . B" },
				Solution = "right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_7", Mechanic = "a bridge, crossed left to right",
				Rows = new[] { ". . .", "b - B" },
				Solution = "right*0*0*True|right*1*0*True" },
			new LevelDef { Name = "Level_1_8", Mechanic = "a switch opens the door",
				Rows = new[] { "g s .", "b . d B" },
				Solution = "right*0*1*True|right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_9", Mechanic = "a colour changer turns blue to green",
				Rows = new[] { "b k . G" }, Changer = "Green",
				Solution = "right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_10", Mechanic = "a crumble tile holds one visit",
				Rows = new[] { ". . .", "b ~ B" },
				Solution = "right*0*0*True|right*1*0*True" },
			new LevelDef { Name = "Level_1_11", Mechanic = "a crumble wall breaks when bumped",
				Rows = new[] { "b w B" },
				Solution = "right*0*0*False|right*0*0*True|right*1*0*True" },
			new LevelDef { Name = "Level_1_12", Mechanic = "two portals",
				Rows = new[] { "b @ _ _", "_ _ @ B" },
				Solution = "right*0*1*True|right*2*0*True" },
			// The rest of zone 1 mixes the mechanics.
			new LevelDef { Name = "Level_1_13", Mechanic = "a stone holds one cube of the group back",
				Rows = new[] { "b . B x", "b . . B" },
				Solution = "right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_14", Mechanic = "orange pushes a cube into a portal",
				Rows = new[] { "o b @ _ _", "_ _ _ @ B" },
				Solution = "right*0*1*True|right*3*0*True" },
			new LevelDef { Name = "Level_1_15", Mechanic = "pink mirror, the edge stops one",
				Rows = new[] { "P . p . . p P" },
				Solution = "left*2*0*True|left*1*0*True" },
			new LevelDef { Name = "Level_1_16", Mechanic = "a group cube holds the switch for the other",
				Rows = new[] { "b s . _", "b . d B" },
				Solution = "right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_17", Mechanic = "a bridge crossed top to bottom",
				Rows = new[] { "b _", "| _", ". B" },
				Solution = "down*0*2*True|down*0*1*True|right*0*0*True" },
			new LevelDef { Name = "Level_1_18", Mechanic = "a colour changer makes a pink, which mirrors the other",
				Rows = new[] { "b k . P", "P . p _" }, Changer = "Pink",
				Solution = "right*0*1*True|right*1*1*True|right*2*1*True" },
			new LevelDef { Name = "Level_1_19", Mechanic = "a group cube breaks the wall for itself",
				Rows = new[] { "b w B _", "b . . B" },
				Solution = "right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_20", Mechanic = "a group cube goes through the portals",
				Rows = new[] { "g @ _ _ _", "g . G @ G" },
				Solution = "right*0*0*True|right*1*0*True" },
			new LevelDef { Name = "Level_1_21", Mechanic = "orange pushes a cube onto the switch",
				Rows = new[] { "o g s _", "b . d B" },
				Solution = "right*0*1*True|right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_22", Mechanic = "the bridges let one cube of the group pass",
				Rows = new[] { "b - . B", "b . | ." },
				Solution = "right*0*1*True|right*1*1*True|right*2*1*True" },
			new LevelDef { Name = "Level_1_23", Mechanic = "a colour changer adds a cube to the blue group",
				Rows = new[] { "g k . B", "b . . B" }, Changer = "Blue",
				Solution = "right*0*1*True|right*0*0*True|right*1*0*True|right*2*0*True" },
			new LevelDef { Name = "Level_1_24", Mechanic = "a crumble tile, then the portals",
				Rows = new[] { "b ~ @ _ _", "_ _ _ @ B" },
				Solution = "right*0*1*True|right*1*1*True|right*3*0*True" },
		};

		/// <summary>
		/// Exact, case-sensitive name match; null when no level has that name.
		/// </summary>
		public static LevelDef Find(string name) => Array.Find(Levels, l => l.Name == name);

		/// <summary>
		/// Builds one level scene: backdrop, the board under GameObjectHolder, the interface, the
		/// star row, the tutorial when asked for, and last the Level object with LevelScript and
		/// its prefabs.
		/// </summary>
		public static void Build(LevelDef def)
		{
			Add<CustomBackgroundResizeComponent>(Sprite("Background", (GameObject)null, 960, 540, 100).gameObject);
			Skeleton("LeavesLeftSkeletonAnimation", null, "idle", true, 100, 540, 50);
			Skeleton("LeavesRightSkeletonAnimation", null, "idle", true, 1820, 540, 50);

			// The cast picks between the Transform and GameObject overloads of Obj for a null
			// parent. The holder sits at 960,540, so cell 3,0 lands at world x 1260, y 540.
			var holder = Obj("GameObjectHolder", (Transform)null, 960, 540, 0);
			Board(def, holder);

			var ui = Obj("InterfaceElements", (Transform)null, 960, 80, -50);
			// In front of the pause overlay (z -250), so a tap on it resumes.
			var pause = Button("PauseButton", ui, -840, 0, -210, 120, 120);
			Sprite("PauseGraphic", pause.gameObject);
			Sprite("PlayGraphic", pause.gameObject);
			Add<PauseButtonBehaviour>(pause.gameObject);
			Add<ResizeComponent>(pause.gameObject, r => r.side = "left");
			var hint = Button("HintButton", ui, 840, 0, -1, 120, 120);
			var hintAmount = Text("HintAmount", hint.gameObject, 40, -40, -1);
			Add<HintButtonBehaviour>(hint.gameObject, h =>
			{
				h.hintShopMenuPrefab = MenuScenes.HintShopPrefab;
				h.amountText = hintAmount;
			});
			Add<ResizeComponent>(hint.gameObject, r => r.side = "right");

			var stars = Obj("StarIndication", (Transform)null, 960, 1000, -50);
			// Star1 to Star3 at local x -80, 0 and 80.
			for (int i = 0; i < 3; i++) Sprite("Star" + (i + 1), stars, -80 + 80 * i, 0, -1);
			Add<StarIndicationScript>(stars);

			if (def.Tutorial)
			{
				var tutorial = Obj("TutorialObject", (Transform)null, 960, 800, -100);
				var popup = Button("Popup", tutorial, 0, 0, -1, 800, 200);
				Text("PopupText", popup.gameObject, 0, 0, -1, "Swipe a cube to move it home.");
				Sprite("Hand", tutorial, 0, 0, -2);
				Add<TutorialObject>(tutorial);
			}

			var level = Obj("Level");
			Add<LevelScript>(level, l =>
			{
				l.levelSolution = def.Solution;
				// A level's number is its index in Levels plus one. A LevelDef that is not in
				// Levels gets 0.
				l.level = Array.IndexOf(Levels, def) + 1;
				l.avgTileImageWidth = l.avgTileWidth = Tile;
				l.avgTileImageHeight = l.avgTileHeight = Tile;
				// Cube and stone prefabs are built once and shared by every level.
				l.blueCube = Cached("CubeBlue", () => CubePrefab('b'));
				l.greedCube = Cached("CubeGreen", () => CubePrefab('g'));
				l.orangeCube = Cached("CubeOrange", () => CubePrefab('o'));
				l.pinkCube = Cached("CubePink", () => CubePrefab('p'));
				l.stoneCube = Cached("CubeStone", () => CubePrefab('e'));
				l.stone = Cached("Stone", () => { var p = Prefab("Stone"); Stone(p); return p; });
				// The key includes the level name because the prefab's text id differs per level.
				l.levelNamePrefab = Cached("LevelName_" + def.Name, () =>
				{
					var p = Prefab("LevelName");
					Add<tk2dTextMesh>(p);
					Add<SetTk2dText>(p, s => s.TextId = def.Name);
					return p;
				});
				l.achievementUnlockedPrefab = Cached("AchievementUnlocked", () =>
				{
					var p = Prefab("AchievementUnlocked");
					Add<tk2dSprite>(p);
					var title = Text("Title", p, 0, 0, -1);
					Add<AchievementUnlockedScript>(p, a => a.titleText = title);
					return p;
				});
				l.solutionTracePrefab = Cached("SolutionTrace", SolutionTracePrefab);
			});
		}

		// ---- the board ----

		static readonly Dictionary<char, string> Colours = new Dictionary<char, string>
		{
			{ 'b', "Blue" }, { 'g', "Green" }, { 'o', "Orange" }, { 'p', "Pink" },
			{ 'B', "Blue" }, { 'G', "Green" }, { 'O', "Orange" }, { 'P', "Pink" },
		};

		static void Board(LevelDef def, GameObject holder)
		{
			// The counts are shared across all rows, so names number each kind through the whole
			// level: Tile_1, Tile_2 and so on.
			var counts = new Dictionary<string, int>();
			for (int r = 0; r < def.Rows.Length; r++)
			{
				string[] cells = def.Rows[r].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				// The first row is the top one: with three rows, row 0 gets y 2 and the last row
				// gets y 0.
				int y = def.Rows.Length - 1 - r;
				for (int x = 0; x < cells.Length; x++)
				{
					string cell = cells[x];
					char first = cell[0];
					// A cell that starts with an occupant gets a plain floor tile under it; this
					// includes e, the enemy.
					bool occupantOnly = "bgope".IndexOf(first) != -1;
					if (occupantOnly) Piece('.', x, y, def, holder, counts);
					else Piece(first, x, y, def, holder, counts);
					// Only the second character of a cell can be an occupant; any further
					// characters are ignored.
					char occupant = occupantOnly ? first : cell.Length > 1 ? cell[1] : ' ';
					// Cubes sit at z 0, in front of goals at 10 and floor pieces at 20. A letter
					// that is neither e nor in Colours throws KeyNotFoundException.
					if (occupant != ' ') Cube(Named(holder, occupant == 'e' ? "CubeStone" : "Cube" + Colours[occupant], counts, x, y, 0), occupant);
				}
			}
		}

		// A board object at its cell; names are numbered per kind (CubeBlue_1, Tile_3, ...).
		static GameObject Named(GameObject holder, string kind, Dictionary<string, int> counts, int x, int y, float z)
		{
			// The first object of a kind gets number 1, since a missing count reads as 0.
			counts.TryGetValue(kind, out int n);
			counts[kind] = ++n;
			// The local position is the cell times Tile, so cell 2,1 is at 200,100 inside the
			// holder.
			var go = Obj(kind + "_" + n, holder, x * Tile, y * Tile, z);
			Add<Grid>(go);
			return go;
		}

		static void Piece(char c, int x, int y, LevelDef def, GameObject holder, Dictionary<string, int> counts)
		{
			switch (c)
			{
				// A hole creates no object at all, so no piece has a Grid there.
				case '_':
					return;
				case '.':
					Floor(Named(holder, "Tile", counts, x, y, 20), "Tile");
					return;
				// A goal cell is a plain tile plus a goal object at z 10, tagged with its colour,
				// for example "GoalBlue".
				case 'B': case 'G': case 'O': case 'P':
					Floor(Named(holder, "Tile", counts, x, y, 20), "Tile");
					var goal = Named(holder, "Goal" + Colours[c], counts, x, y, 10);
					goal.tag = "Goal" + Colours[c];
					Floor(goal, null);
					Sprite("BellyItem", goal, 0, 0, -1);
					Add<GoalBehaviour>(goal);
					return;
				case 's':
					Add<SwitchBehaviour>(Floor(Named(holder, "Switch", counts, x, y, 20), "Switch"));
					return;
				case 'd':
					var door = Floor(Named(holder, "Door", counts, x, y, 20), "Door");
					var closed = Sprite("DoorClosed", door, 0, 0, -1).gameObject;
					Add<DoorBehaviour>(door, d => d.closedGraphic = closed);
					return;
				case '-': case '|':
					Add<BridgeBehaviour>(Floor(Named(holder, "Bridge", counts, x, y, 20), "Bridge"), b => b.horizontal = c == '-');
					return;
				case '~':
					Add<CrumbleTileBehaviour>(Floor(Named(holder, "CrumbleTile", counts, x, y, 20), "CrumbleTile"));
					return;
				case 'w':
					var wall = Floor(Named(holder, "CrumbleWall", counts, x, y, 20), "CrumbleWall");
					var standing = Sprite("Wall", wall, 0, 0, -1).gameObject;
					Add<CrumbleWallBehaviour>(wall, w => w.wallGraphic = standing);
					return;
				case '@':
					Floor(Named(holder, "Portal", counts, x, y, 20), "Portal");
					return;
				case 'k':
					Add<ColorChangerBehaviour>(Floor(Named(holder, "ColorChanger", counts, x, y, 20), "ColorChangeTile"), k => k.color = def.Changer);
					return;
				// A stone cell is a plain tile plus a Stone tagged Environment, which the board
				// command prints as ".x".
				case 'x':
					Floor(Named(holder, "Tile", counts, x, y, 20), "Tile");
					Stone(Named(holder, "Stone", counts, x, y, 0));
					return;
				default:
					throw new ArgumentException("level " + def.Name + ": unknown cell '" + c + "'");
			}
		}

		// A flat board piece: a sprite with a Renderer, sorted once by depth.
		static GameObject Floor(GameObject go, string tag)
		{
			// Goals pass a null tag because Piece tags them itself. The sprite takes the object's
			// numbered name, such as "Tile_3".
			if (tag != null) go.tag = tag;
			Add<tk2dSprite>(go, s => s.spriteName = go.name);
			Add<TileDepthSorter>(go);
			return go;
		}

		// A cube: touchable (tk2dUIItem with a hit box), moved by MoveComponent, its look a Spine
		// skeleton in its first child.
		public static GameObject Cube(GameObject go, char colour)
		{
			// The object from Named already has a Grid; a prefab may not.
			if (go.GetComponent<Grid>() == null) Add<Grid>(go);
			go.tag = colour == 'e' ? "CubeStone" : "Cube" + Colours[colour];
			Add<MoveComponent>(go);
			switch (colour)
			{
				case 'b': Add<CubeBlueBehaviour>(go); break;
				case 'g': Add<CubeGreenBehaviour>(go); break;
				case 'o': Add<CubeOrangeBehaviour>(go); break;
				case 'p': Add<CubePinkBehaviour>(go); break;
				// The default case covers e, so the enemy gets EnemyBehaviour.
				default: Add<EnemyBehaviour>(go); break;
			}
			// The hit box is one cell square, Tile by Tile.
			Add<Collider>(go, c => c.size = new Vector3(Tile, Tile, 1));
			Add<tk2dUIItem>(go);
			Add<DepthSorter>(go);
			Add<AnimationComponent>(go);
			// The child is named "Skeleton" and starts with the "idle_sit" animation, looping by
			// default.
			Skeleton("Skeleton", go, "idle_sit");
			return go;
		}

		static GameObject CubePrefab(char colour)
		{
			// The prefab takes the same name that becomes the cube's tag, such as "CubeBlue" or
			// "CubeStone".
			var p = Prefab(colour == 'e' ? "CubeStone" : "Cube" + Colours[colour]);
			Add<Grid>(p);
			return Cube(p, colour);
		}

		// What the enemy leaves behind: an obstacle that bumps back.
		static GameObject Stone(GameObject go)
		{
			// Used both for stones placed on the board and for the Stone prefab.
			if (go.GetComponent<Grid>() == null) Add<Grid>(go);
			// Tagged Environment, so the board command prints it as an "x" occupant.
			go.tag = "Environment";
			Add<StoneEffectBehaviour>(go);
			Add<AnimationComponent>(go, a => a.defaultAnimation = new[] { "stone_idle" });
			Skeleton("Skeleton", go, "stone_idle");
			return go;
		}

		// The hint's hands, one per direction, shown by SolutionTraceScript.
		static GameObject SolutionTracePrefab()
		{
			var p = Prefab("SolutionTrace");
			var hands = new GameObject[4];
			// The order Left, Right, Up, Down matches the fields assigned below.
			string[] names = { "HandLeft", "HandRight", "HandUp", "HandDown" };
			for (int i = 0; i < 4; i++)
			{
				hands[i] = Skeleton(names[i], p, "hand").gameObject;
				// The hands start inactive.
				hands[i].SetActive(false);
			}
			Add<SolutionTraceScript>(p, s =>
			{
				s.tutorialAnimationLeft = hands[0];
				s.tutorialAnimationRight = hands[1];
				s.tutorialAnimationUp = hands[2];
				s.tutorialAnimationDown = hands[3];
			});
			return p;
		}
	}
}
