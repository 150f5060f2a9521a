/*
 * Walks the menu flow from the splash screen through menu transitions, cup and role choice and
 * team browsing, up to loading the match. Game.Start or Game.ToTeams reaches a screen, and
 * Game.Play replays clicks and waits. Checks read animator bools, the static choices on
 * ModeSelection and TeamSelection, and Engine.log, where errors, ads and quitting are recorded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void SplashLoadsTheMenuFiveSecondsLater() {
		Game.Start();
		// The menu must still be absent at 4.9 seconds and present by 5.1.
		Game.Play("wait 4.9");
		Assert.Null(Object.FindObjectOfType<MainMenu>());
		Game.Play("wait 0.2");
		Assert.NotNull(Object.FindObjectOfType<MainMenu>());
	}

	[Fact]
	public void LoadingAMissingLevelLogsAnErrorAndLoadsNothing_ByIndexOrName() {
		Game.Start();
		Splash splash = Object.FindObjectOfType<Splash>();
		// Both scene index 7 and the name "Credits" are missing, so each logs the error once, two
		// in total, and the Splash scene stays loaded.
		splash.StartCoroutine(AppHelper.LoadSceneWithTime(7, 0));
		splash.StartCoroutine(AppHelper.LoadSceneWithTime("Credits", 0));
		Game.Play("wait 0.1");
		Assert.Equal(2, Engine.log.FindAll(l => l == "[error] You are lacking scenes in the settings!").Count);
		Assert.Same(splash, Object.FindObjectOfType<Splash>());

		// A scene that exists, loaded with a one second delay, brings up the menu.
		splash.StartCoroutine(AppHelper.LoadSceneWithTime("Menu", 1));
		Game.Play("wait 1");
		Assert.NotNull(Object.FindObjectOfType<MainMenu>());
	}

	[Fact]
	public void MenuTransitionsSetTheAnimatorBools() {
		Game.Start();
		// Waiting 5.1 seconds gets past the splash before the first click.
		Game.Play("wait 5.1", "click TransitionTo ToPlayMode");
		Animator menu = Object.FindObjectOfType<MainMenu>().GetComponent<Animator>();
		Assert.True(menu.GetBool("ToPlayMode"));
		Assert.False(menu.GetBool("IsEmpty"));

		Game.Play("click TransitionPlayMode");
		Assert.False(menu.GetBool("ToPlayMode"));
		Assert.True(menu.GetBool("ToPlayerMode"));

		// TransitionFrom clears ToPlayerMode at once, but IsEmpty turns true only between 0.9 and
		// 1.1 seconds later.
		Game.Play("click TransitionFrom ToPlayerMode", "wait 0.9");
		Assert.False(menu.GetBool("ToPlayerMode"));
		Assert.False(menu.GetBool("IsEmpty"));
		Game.Play("wait 0.2");
		Assert.True(menu.GetBool("IsEmpty"));

		Game.Play("click TransitionTeamSel");
		Assert.True(menu.GetBool("ToTeamSelection"));
	}

	[Fact]
	public void ChoosingCupAndRoleTakesTheLabelTextsAndTheCupsPicture() {
		Game.Start();
		// The choices are stored as the label texts, the image screen shows the chosen cup's
		// picture, and both role texts end up black.
		Game.Play("wait 5.1", "click AsianCupMode", "click GoalkeeperMode", "click ChooseImageScreen");
		ModeSelection mode = Object.FindObjectOfType<ModeSelection>();
		Assert.Equal("Cup of Asia", ModeSelection.chosenPlayMode);
		Assert.Equal("Goalkeeper", ModeSelection.chosenPlayerMode);
		Assert.Same(mode.cupOfAsiaScreen, mode.GetComponent<RawImage>().texture);
		Assert.Equal(Color.black, mode.goalkeeperText.color);
		Assert.Equal(Color.black, mode.shooterText.color);

		Game.Play("click WorldCupMode", "click ShooterMode", "click ChooseImageScreen");
		Assert.Equal("International Cup", ModeSelection.chosenPlayMode);
		Assert.Equal("Shooter", ModeSelection.chosenPlayerMode);
		Assert.Same(mode.worldCupScreen, mode.GetComponent<RawImage>().texture);
	}

	[Fact]
	public void TeamBrowsingOpensOnTheLastTeamAndClampsAtBothEnds() {
		// Browsing opens on the last team; NextTeam on the last team stays put, and 20
		// PreviousTeam clicks stop at the first team, Japan.
		Game.ToTeams("AsianCupMode", "GoalkeeperMode");
		TeamSelection selection = Object.FindObjectOfType<TeamSelection>();
		Assert.Equal("South Korea", selection.flagName.text);
		Assert.Equal("South Korea", selection.flagImage.sprite.name);
		Assert.Equal("South Korea goalkeeper", selection.playerImage.sprite.name);

		Game.Play("click NextTeam");
		Assert.Equal("South Korea", selection.flagName.text);
		for (int i = 0; i < 20; i++) {
			Game.Play("click PreviousTeam");
		}
		Assert.Equal("Japan", selection.flagName.text);
		Assert.Equal("Japan goalkeeper", selection.playerImage.sprite.name);
	}

	[Fact]
	public void StartGameShowsTheLoadingPanelAsksForAnAdAndLoadsTheMatchLater() {
		Game.ToTeams("WorldCupMode", "ShooterMode");
		// One step back from the last World Cup team selects Iran; a normal start sets countryMode
		// to 0, where the order start sets 1.
		Game.Play("click PreviousTeam", "click StartGame");
		Assert.True(Object.FindObjectOfType<TeamSelection>().loadingPanel.activeInHierarchy);
		Assert.Contains("[ad] a video ad played", Engine.log);
		Assert.Equal("Iran", TeamSelection.countryName);
		Assert.Equal(0, TeamSelection.countryMode);

		// The match scene loads between 2.4 and 2.6 seconds after StartGame.
		Game.Play("wait 2.4");
		Assert.Null(Object.FindObjectOfType<Shooter>());
		Game.Play("wait 0.2");
		Assert.NotNull(Object.FindObjectOfType<Shooter>());
	}

	[Fact]
	public void QuitGameEndsTheGame() {
		Game.ToTeams("WorldCupMode", "ShooterMode");
		// The quit flag is cleared first so the assertion reflects only this click.
		Engine.quit = false;
		Game.Play("click QuitGame");
		Assert.True(Engine.quit);
	}
}
