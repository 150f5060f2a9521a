/*
 * Registers the game's three levels with the engine and builds each one's objects by hand, filling
 * the public fields of the game's scripts as a scene would. Register sets the screen size, stores
 * a build delegate per level index and registers a blank texture per resource path; the engine
 * runs a delegate only when it loads that level. The static team arrays are shared by every build,
 * so TeamManager, CountryManager and the resource paths all see the same names in the same order.
 * Small helpers create named top-level objects: Add puts one component on a new object, Hidden
 * makes an inactive one, and Slots makes a numbered list of hidden raw images.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build settings and the scenes' part: each level's objects, wired as its scene would, with
/// the data the scenes held. Pictures and textures are blank placeholders named after what they show.
/// </summary>
public static class Levels {

	/// <summary>
	/// 32 names; their order is the index used by the flag, shooter and goalkeeper sprite arrays
	/// and the pairing lists, and it matches the 32 Match slots built below.
	/// </summary>
	public static readonly string[] worldCupTeams = {
		"Brazil", "Argentina", "Uruguay", "Mexico", "Colombia", "Chile", "Germany", "France",
		"Spain", "England", "Italy", "Netherlands", "Portugal", "Belgium", "Croatia", "Switzerland",
		"Sweden", "Denmark", "Russia", "United States", "Nigeria", "Cameroon", "Ghana", "Senegal",
		"Ivory Coast", "Egypt", "Morocco", "Japan", "South Korea", "Australia", "Iran", "Saudi Arabia" };
	/// <summary>
	/// 16 names, matching the 16 Asian match slots; five teams appear in both cups.
	/// </summary>
	public static readonly string[] asianCupTeams = {
		"Japan", "China", "Thailand", "Vietnam", "Australia", "Iran", "Saudi Arabia", "Qatar",
		"United Arab Emirates", "Iraq", "Uzbekistan", "Jordan", "Oman", "Syria", "Bahrain", "South Korea" };
	/// <summary>
	/// These three private subsets are copied into CountryManager's lists, and every name in them
	/// also appears in one of the cup arrays.
	/// </summary>
	static readonly string[] africanTeams = { "Nigeria", "Cameroon", "Ghana", "Senegal", "Ivory Coast", "Egypt", "Morocco" };
	static readonly string[] chineseTeams = { "Japan", "South Korea", "China", "Thailand", "Vietnam" };
	static readonly string[] latinTeams = { "Brazil", "Argentina", "Uruguay", "Mexico", "Colombia", "Chile" };

	public static void Register() {
		// Portrait, in pixels: Screen.width 1080, Screen.height 1920.
		Engine.SetScreen(1080, 1920);
		Engine.AddLevel(0, "Splash", () => new GameObject("Splash").AddComponent<Splash>());
		Engine.AddLevel(1, "Menu", BuildMenu);
		Engine.AddLevel(2, "Game", BuildGame);
		// For "Brazil" this registers "PlayerTextures/Brazil 0" to "Brazil 4" and
		// "GoalkeeperTextures/BrazilG"; a team in both cups, such as Japan, is registered twice,
		// and AddResource keeps one entry per path.
		foreach (string[] teams in new[] { worldCupTeams, asianCupTeams }) {
			foreach (string team in teams) {
				for (int i = 0; i <= 4; i++) {
					Engine.AddResource("PlayerTextures/" + team + " " + i, Blank(team + " " + i));
				}
				Engine.AddResource("GoalkeeperTextures/" + team + "G", Blank(team + "G"));
			}
		}
	}

	static void BuildMenu() {
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<Animator>();
		menu.AddComponent<MainMenu>();

		ModeSelection mode = Add<ModeSelection>("ModeScreen");
		mode.gameObject.AddComponent<RawImage>();
		mode.worldCupScreen = Blank("International Cup screen");
		mode.cupOfAsiaScreen = Blank("Cup of Asia screen");
		mode.worldcupText = Label("WorldCupLabel", "International Cup");
		mode.asiancupText = Label("AsianCupLabel", "Cup of Asia");
		mode.goalkeeperText = Label("GoalkeeperLabel", "Goalkeeper");
		mode.shooterText = Label("ShooterLabel", "Shooter");

		// TeamScreen starts inactive, so its scripts get no Awake or OnEnable when the level
		// loads, only once MenuAnimation shows it.
		GameObject teamScreen = Hidden("TeamScreen");
		TeamSelection selection = teamScreen.AddComponent<TeamSelection>();
		selection.teamManager = Teams(teamScreen);
		selection._videoManager = teamScreen.AddComponent<VideoAdManager>();
		selection.loadingPanel = Hidden("LoadingPanel");
		// These UI objects are separate top-level objects, not children of TeamScreen, so they
		// stay active while it is hidden.
		selection.playerImage = Add<Image>("PlayerImage");
		selection.flagImage = Add<Image>("FlagImage");
		selection.rightArrow = Add<Button>("RightArrow");
		selection.leftArrow = Add<Button>("LeftArrow");
		selection.flagName = Add<Text>("FlagName");

		// MenuAnimation must sit on the object that has the Animator, because it reads the
		// ToTeamSelection bool through its own GetComponent.
		menu.AddComponent<MenuAnimation>().teamScreen = teamScreen;
	}

	static void BuildGame() {
		// BallFlight is added to this same object below, so the messages it sends to the ball
		// reach Shooter too.
		GameObject ball = new GameObject("Ball") { tag = "Ball" };
		Shooter shooter = ball.AddComponent<Shooter>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		shooter.shootingAudio = Add<AudioSource>("Kick");
		// The out arguments fill Shooter's texture-holder fields directly, in bald, hair, skin
		// order.
		shooter.shooter = Player("Shooter", out shooter.baldShooterTexture, out shooter.shooterHairTexture, out shooter.skinShooterTexture);
		shooter.goalkeeper = Player("Keeper", out shooter.baldGoalkeeperTexture, out shooter.goalkeeperHairTexture, out shooter.skinGoalkeeperTexture);
		shooter.goalkeeper.AddComponent<AudioSource>();
		shooter.goalkeeper.AddComponent<GoalkeeperMovement>().playerShooter = shooter;

		// The rig's position is the shooter's plus (0, 1, 0), one unit above it.
		GameObject rig = new GameObject("Rig");
		rig.transform.parent = shooter.shooter.transform;
		rig.transform.localPosition = new Vector3(0, 1, 0);
		rig.AddComponent<RiggerFix>();

		shooter.goalpost = new GameObject("Goalpost") { tag = "Goalpost" };
		shooter.goalpost.AddComponent<AudioSource>();
		BallFlight flight = ball.AddComponent<BallFlight>();
		flight.keeper = shooter.goalkeeper;
		flight.goalpost = shooter.goalpost;
		// NonZone and Bar get tags below; GoalLine stays "Untagged".
		flight.goalLine = Add<Collider>("GoalLine");
		flight.nonZone = Add<Collider>("NonZone");
		flight.nonZone.gameObject.tag = "NonZone";
		flight.bar = Add<Collider>("Bar");
		flight.bar.gameObject.tag = "Bar";

		// All slots start hidden; the 5, 32 and 16 slots match the round count and the two cup
		// sizes.
		shooter.scores = Slots("Score", 5);
		shooter.gameScores = Slots("Match", 32);
		shooter.asianGameScores = Slots("Asian match", 16);
		shooter.greenBall = Blank("green ball");
		shooter.orangeBall = Blank("orange ball");
		shooter.rounds = Add<Text>("rounds");
		shooter.goals = Add<Text>("goals");
		shooter.title = Add<Text>("title");
		shooter.rounds1 = Add<Text>("rounds1");
		shooter.goals1 = Add<Text>("goals1");
		shooter.gameOverAnim = Add<Animator>("GameOver");

		CountryManager country = Add<CountryManager>("CountryManager");
		shooter.countryManager = country;
		// One TeamManager instance is shared by CountryManager and Shooter.
		shooter.teamManager = country.teamManager = Teams(country.gameObject);
		// Each list is a new copy, so editing one leaves the others and the static arrays as they
		// were; for the International Cup, index 0 is Brazil in the forward lists and Saudi Arabia
		// in the reversed ones.
		country.shooterAutoWorldCupNames = new List<string>(worldCupTeams);
		country.goalkeeperAutoWorldCupNames = Reversed(worldCupTeams);
		country.goalkeeperAutoWorldCupNamesAsKeeper = new List<string>(worldCupTeams);
		country.shooterAutoWorldCupNamesAsKeeper = Reversed(worldCupTeams);
		country.shooterAutoAsianCupNames = new List<string>(asianCupTeams);
		country.goalkeeperAutoAsianCupNames = Reversed(asianCupTeams);
		country.goalkeeperAutoAsianCupNamesAsKeeper = new List<string>(asianCupTeams);
		country.shooterAutoAsianCupNamesAsKeeper = Reversed(asianCupTeams);
		country.africanTeams = new List<string>(africanTeams);
		country.ChineseTeams = new List<string>(chineseTeams);
		country.latinTeams = new List<string>(latinTeams);
		// Hair colours in order black, brown, blond.
		country.hairTextures = new List<Texture> { Blank("black hair"), Blank("brown hair"), Blank("blond hair") };
		country.blackSkinTexture = Blank("black skin");
		country.asianSkinTexture = Blank("asian skin");
		country.whiteSkinTexture = Blank("white skin");
		country.brownSkinTexture = Blank("brown skin");
		country.leftTeamFlag = Add<Image>("leftTeamFlag");
		country.rightTeamFlag = Add<Image>("rightTeamFlag");
		country.leftTeamName = Add<Text>("leftTeamName");
		country.rightTeamName = Add<Text>("rightTeamName");
		country.leftTeamPlayerMode = Add<Text>("leftTeamPlayerMode");
		country.rightTeamPlayerMode = Add<Text>("rightTeamPlayerMode");

		UIIngame ui = Add<UIIngame>("UI");
		ui.internationalBottomScore = Hidden("International bottom score");
		ui.asianBottomScore = Hidden("Asian bottom score");
	}

	/// <summary>Team arrays of both cups; flags are named after their teams, so a flag is found by its name.</summary>
	static TeamManager Teams(GameObject on) {
		TeamManager teams = on.AddComponent<TeamManager>();
		// The name arrays are the static arrays themselves, not copies, so a write into one
		// reaches every later build; the sprite arrays are built fresh on each call.
		teams.teamWorldCupNames = worldCupTeams;
		teams.teamAsianCupNames = asianCupTeams;
		// An empty suffix names a flag "Brazil"; " shooter" gives "Brazil shooter".
		teams.teamWorldCupFlags = Sprites(worldCupTeams, "");
		teams.teamAsianCupFlags = Sprites(asianCupTeams, "");
		teams.teamWorldCupShooters = Sprites(worldCupTeams, " shooter");
		teams.teamAsianCupShooters = Sprites(asianCupTeams, " shooter");
		teams.teamWorldCupGoalkeepers = Sprites(worldCupTeams, " goalkeeper");
		teams.teamAsianCupGoalkeepers = Sprites(asianCupTeams, " goalkeeper");
		return teams;
	}

	/// <summary>A player with its animations and its bald, hair and skin parts.</summary>
	static GameObject Player(string name, out GameObject bald, out GameObject hair, out GameObject skin) {
		GameObject player = new GameObject(name);
		// BallFlight reads this Animation's playing clip on the keeper to decide a save.
		player.AddComponent<Animation>();
		bald = Part(player, name + " bald");
		hair = Part(player, name + " hair");
		skin = Part(player, name + " skin");
		return player;
	}

	static GameObject Part(GameObject player, string name) {
		GameObject part = new GameObject(name);
		part.transform.parent = player.transform;
		part.AddComponent<Renderer>();
		return part;
	}

	static List<GameObject> Slots(string name, int count) {
		List<GameObject> slots = new List<GameObject>();
		// Numbering starts at 1: Slots("Score", 5) gives "Score 1" to "Score 5".
		for (int i = 1; i <= count; i++) {
			GameObject slot = Hidden(name + " " + i);
			slot.AddComponent<RawImage>();
			slots.Add(slot);
		}
		return slots;
	}

	/// <summary>The pairing at i is the team at i against the team at the other end.</summary>
	static List<string> Reversed(string[] teams) {
		List<string> reversed = new List<string>(teams);
		reversed.Reverse();
		return reversed;
	}

	static Sprite[] Sprites(string[] teams, string suffix) {
		// ConvertAll keeps the order, so sprite i belongs to team i.
		return Array.ConvertAll(teams, team => new Sprite { name = team + suffix });
	}

	static Texture Blank(string name) {
		return new Texture { name = name };
	}

	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Hidden(string name) {
		GameObject o = new GameObject(name);
		// During a build the engine prints nothing, so this "[hide]" line appears only for objects
		// hidden after loading.
		o.SetActive(false);
		return o;
	}

	static Text Label(string name, string text) {
		Text label = Add<Text>(name);
		// Setting text prints a line, except while the level is being built.
		label.text = text;
		return label;
	}
}
