using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game from level 0 as example/ starts it, with the player's touches as input lines.</summary>
static class Game {

	public static void Start(int seed = 1) {
		Levels.Register();
		Engine.Seed(seed);
		Engine.log.Clear();
		Application.LoadLevel(0);
	}

	public static void Play(params string[] lines) {
		foreach (string line in lines) {
			Program.Do(line);
		}
	}

	/// <summary>Through the menu to the team screen of the chosen cup and role.</summary>
	public static void ToTeams(string cup, string role, int seed = 1) {
		Start(seed);
		Play("wait 5.1", "click " + cup, "click " + role, "click TransitionTeamSel", "wait 0.1");
	}

	/// <summary>Into a match, with the team that many steps back from the last one.</summary>
	public static Shooter Match(string cup, string role, int back = 0, string start = "StartGame", int seed = 1) {
		ToTeams(cup, role, seed);
		for (int i = 0; i < back; i++) {
			Play("click PreviousTeam");
		}
		Play("click " + start, "wait 2.6");
		return Object.FindObjectOfType<Shooter>();
	}

	public static Texture Skin(GameObject part) {
		return part.GetComponent<Renderer>().material.mainTexture;
	}
}
