/*
 * Drives match scenes through the Game helper, which starts a match for a cup and a role and
 * replays scripted input such as swipes, clicks and waits. The tests then check the Shooter's
 * fields, the CountryManager's labels and textures, and the lines gathered in Engine.log. Several
 * tests skip the kicks by writing playerScore and playerShootTimes directly and waiting 0.02
 * seconds, which lets the match's end-of-match handling run on those values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests {

	/// <summary>
	/// KickUpLeft scores under seed 14, and KickWide misses the goal.
	/// </summary>
	const string KickUpLeft = "swipe 800 300 100 1200";
	const string KickWide = "swipe 540 300 1540 400";
	/// <summary>
	/// Tap starts and ends at the same point; in goalkeeper mode the tests use it to start the
	/// opponent's shot.
	/// </summary>
	const string Tap = "swipe 540 900 540 900";

	[Fact]
	public void MatchSetUpShowsBothTeamsTheirSkinsAndTexturesAndTheCupsScoreRow() {
		Shooter shooter = Game.Match("WorldCupMode", "ShooterMode", back: 31);
		CountryManager country = shooter.countryManager;
		Assert.Equal("Brazil", country.leftTeamName.text);
		Assert.Equal("Brazil", country.leftTeamFlag.sprite.name);
		Assert.Equal("Shooter", country.leftTeamPlayerMode.text);
		Assert.Equal("Saudi Arabia", country.rightTeamName.text);
		Assert.Equal("Saudi Arabia", country.rightTeamFlag.sprite.name);
		Assert.Equal("Goalkeeper", country.rightTeamPlayerMode.text);
		// Brazil's shooter is expected to get the brown skin and Saudi Arabia's keeper the white
		// one.
		Assert.Same(country.brownSkinTexture, Game.Skin(shooter.skinShooterTexture));
		Assert.Same(country.whiteSkinTexture, Game.Skin(shooter.skinGoalkeeperTexture));
		// Bald textures come from Resources by team name, with " 0" appended for a shooter and "G"
		// for a goalkeeper.
		Assert.Same(Resources.Load("PlayerTextures/Brazil 0"), Game.Skin(shooter.baldShooterTexture));
		Assert.Same(Resources.Load("GoalkeeperTextures/Saudi ArabiaG"), Game.Skin(shooter.baldGoalkeeperTexture));
		// A World Cup match shows the international score row and keeps the Asian row hidden.
		UIIngame ui = Object.FindObjectOfType<UIIngame>();
		Assert.True(ui.internationalBottomScore.activeInHierarchy);
		Assert.False(ui.asianBottomScore.activeInHierarchy);
	}

	[Fact]
	public void OrderModeShowsThePairingsFlagsNamesAndTextures() {
		Shooter shooter = Game.Match("WorldCupMode", "GoalkeeperMode", start: "StartOrderGame");
		CountryManager country = shooter.countryManager;
		// Starting through StartOrderGame sets countryMode to 1 and swaps the roles, so the left
		// team is now the goalkeeper.
		Assert.Equal(1, TeamSelection.countryMode);
		Assert.Equal("Brazil", country.leftTeamName.text);
		Assert.Equal("Brazil", country.leftTeamFlag.sprite.name);
		Assert.Equal("Goalkeeper", country.leftTeamPlayerMode.text);
		Assert.Equal("Saudi Arabia", country.rightTeamName.text);
		Assert.Equal("Saudi Arabia", country.rightTeamFlag.sprite.name);
		Assert.Equal("Shooter", country.rightTeamPlayerMode.text);
		Assert.Same(Resources.Load("GoalkeeperTextures/BrazilG"), Game.Skin(shooter.baldGoalkeeperTexture));
		Assert.Same(Resources.Load("PlayerTextures/Saudi Arabia 0"), Game.Skin(shooter.baldShooterTexture));
	}

	[Fact]
	public void FiveGoalsWinTheMatchAndLoadTheNextOpponent() {
		Shooter shooter = Game.Match("WorldCupMode", "ShooterMode", seed: 14);  // under this seed the keeper guesses wrong five times
		// The second swipe lands half a second later while the ball is still in flight, and the
		// counter below stays at 1, so that swipe does not count as a kick.
		Game.Play(KickUpLeft, "wait 0.5", KickUpLeft, "wait 7");
		Assert.Equal(1, shooter.playerShootTimes);
		// A goal paints the first kick marker with the green ball.
		Assert.Same(shooter.greenBall, shooter.scores[0].GetComponent<RawImage>().texture);
		for (int i = 1; i < 5; i++) {
			Game.Play(KickUpLeft, "wait 7.5");
		}
		// After five goals the first match marker shows, the per-kick markers are cleared, and the
		// next opponent, Iran, takes the right side.
		Assert.True(shooter.gameScores[0].activeInHierarchy);
		Assert.False(shooter.scores[0].activeInHierarchy);
		Assert.Equal("Iran", shooter.countryManager.rightTeamName.text);
		Assert.Equal("Iran", shooter.countryManager.rightTeamFlag.sprite.name);
		Assert.Same(Resources.Load("GoalkeeperTextures/IranG"), Game.Skin(shooter.baldGoalkeeperTexture));
	}

	[Fact]
	public void AMissEndsTheRunWithTheGameOverScreen() {
		Shooter shooter = Game.Match("WorldCupMode", "ShooterMode");
		Game.Play(KickWide, "wait 7.5");
		// A miss paints the marker orange, and no match has been won yet.
		Assert.Same(shooter.orangeBall, shooter.scores[0].GetComponent<RawImage>().texture);
		Assert.Equal("Matches Won: 0", shooter.rounds.text);
		// The game-over animator bool is set only after a further two seconds.
		Game.Play("wait 2");
		Assert.Contains("[animator] GameOver: IsGameOver", Engine.log);
	}

	[Fact]
	public void ASwipeUnderTheThresholdDoesNotKick() {
		Shooter shooter = Game.Match("WorldCupMode", "ShooterMode");
		// A swipe that moves 350 units along y and not at all along x stays under the kick
		// threshold, so no kick is counted and the shooter clip, whose name is checked as it
		// stands, never plays.
		Game.Play("swipe 540 300 540 650", "wait 8");
		Assert.Equal(0, shooter.playerShootTimes);
		Assert.DoesNotContain("[animation] Shooter: shhoter", Engine.log);
	}

	[Fact]
	public void AsGoalkeeperThreeGoalsEndTheRunWithTheSavesShownAndNoMatchWon() {
		Shooter shooter = Game.Match("WorldCupMode", "GoalkeeperMode");  // under seed 1 the opponent scores 3 of 5
		// The leftward swipe picks the keeper's dive and Tap starts the shot; 1.06 seconds later
		// the dive clip has played but the kick sound has not yet been logged.
		Game.Play("swipe 540 900 300 900", "wait 0.5", Tap, "wait 1.06");
		Assert.Contains("[animation] Keeper: LeftMiddleDive", Engine.log);
		Assert.DoesNotContain("[sound] Kick", Engine.log);
		Game.Play("wait 5.8");
		Assert.Equal(1, shooter.playerShootTimes);
		for (int i = 1; i < 5; i++) {
			Game.Play(Tap, "wait 7");
		}
		Game.Play("wait 2");
		Assert.Equal("Matches Won: 0", shooter.rounds.text);
		// Three goals out of five leave two saves.
		Assert.Equal("Shoots Saved: 2", shooter.goals.text);
		Assert.Contains("[animator] GameOver: IsGameOver", Engine.log);
		Assert.DoesNotContain("[animator] GameOver: IsCelebrations", Engine.log);
		// No match marker is shown because the match was lost.
		Assert.False(shooter.gameScores[0].activeInHierarchy);
	}

	[Fact]
	public void AsGoalkeeperFewerThanThreeGoalsWinTheMatchAndTheNextOneStarts() {
		Shooter shooter = Game.Match("WorldCupMode", "GoalkeeperMode");
		// Two goals conceded after five shots count as a won match for the keeper, once a 0.02
		// second wait lets the match resolve.
		shooter.playerScore = 2;
		shooter.playerShootTimes = 5;
		Game.Play("wait 0.02");
		Assert.True(shooter.gameScores[0].activeInHierarchy);
		// The shot counter resets for the next match, and Iran becomes the shooting opponent.
		Assert.Equal(0, shooter.playerShootTimes);
		Assert.Equal("Iran", shooter.countryManager.rightTeamName.text);
		Assert.Same(Resources.Load("PlayerTextures/Iran 0"), Game.Skin(shooter.baldShooterTexture));
		Assert.Same(Resources.Load("GoalkeeperTextures/Saudi ArabiaG"), Game.Skin(shooter.baldGoalkeeperTexture));
	}

	[Theory]
	[InlineData("AsianCupMode", "Cup of Asia", 16)]
	[InlineData("WorldCupMode", "International Cup", 32)]
	public void WinningTheLastMatchOfTheCupShowsTheChampionsAndTheirTotals(string mode, string cup, int matches) {
		Shooter shooter = Game.Match(mode, "ShooterMode");
		// Each pass forces a five-out-of-five win; the Asian cup ends after 16 matches and the
		// World Cup after 32.
		for (int i = 0; i < matches; i++) {
			shooter.playerScore = 5;
			shooter.playerShootTimes = 5;
			Game.Play("wait 0.02");
		}
		// The title puts " \n" between its three parts.
		Assert.Equal("Congratulations \n" + cup + " \nChampions!", shooter.title.text);
		Assert.Equal("Matches Won: " + matches, shooter.rounds1.text);
		// The final marker sits at index matches - 1 in the row for that cup: asianGameScores for
		// 16, gameScores for 32.
		Assert.True((matches == 16 ? shooter.asianGameScores : shooter.gameScores)[matches - 1].activeInHierarchy);
		Game.Play("wait 2");
		Assert.Contains("[animator] GameOver: IsCelebrations", Engine.log);
	}

	[Fact]
	public void TheKickThePostOnceAShotTheBarAndTheKeeperSound() {
		Shooter shooter = Game.Match("WorldCupMode", "GoalkeeperMode");
		// The kick sound is absent at 1.6 seconds after Tap and present by 1.8 seconds.
		Game.Play(Tap, "wait 1.6");
		Assert.DoesNotContain("[sound] Kick", Engine.log);
		Game.Play("wait 0.2");
		Assert.Contains("[sound] Kick", Engine.log);

		GameObject ball = shooter.gameObject;
		// Two goalpost collisions in a row must log the Ball sound only once.
		ball.SendMessage("OnCollisionEnter", new Collision(shooter.goalpost));
		ball.SendMessage("OnCollisionEnter", new Collision(shooter.goalpost));
		Assert.Single(Engine.log.FindAll(l => l == "[sound] Ball"));
		// The bar trigger and the keeper's collision with the ball must together log both the
		// Goalpost and the Keeper sounds.
		ball.SendMessage("OnTriggerEnter", ball.GetComponent<BallFlight>().bar);
		shooter.goalkeeper.SendMessage("OnCollisionEnter", new Collision(ball));
		Assert.Contains("[sound] Goalpost", Engine.log);
		Assert.Contains("[sound] Keeper", Engine.log);
	}

	[Fact]
	public void GoToMainMenuLoadsLevelZeroFiveSecondsLater() {
		Game.Match("WorldCupMode", "ShooterMode");
		// Going to the main menu brings back the Splash scene between 4.9 and 5.1 seconds after
		// the click.
		Game.Play("click GoToMainMenu", "wait 4.9");
		Assert.Null(Object.FindObjectOfType<Splash>());
		Game.Play("wait 0.2");
		Assert.NotNull(Object.FindObjectOfType<Splash>());
	}

	[Fact]
	public void TheRigSitsAtItsParentsOriginUnrotatedAfterAFrame() {
		Game.Match("WorldCupMode", "ShooterMode");
		// After the match loads, the RiggerFix object must rest at its parent's origin with no
		// rotation.
		Transform rig = Object.FindObjectOfType<RiggerFix>().transform;
		Assert.Equal(Vector3.zero, rig.localPosition);
		Assert.Equal(Quaternion.identity, rig.localRotation);
	}

	[Theory]
	[InlineData("ShooterMode")]
	[InlineData("GoalkeeperMode")]
	public void AnAsianOrderMatchOfChineseTeamsGetsTheAsianSkinOnBothPlayers(string role) {
		// In an Asian order match both players get asianSkinTexture, whichever role is chosen.
		Shooter shooter = Game.Match("AsianCupMode", role, start: "StartOrderGame");
		Texture asian = shooter.countryManager.asianSkinTexture;
		Assert.Same(asian, Game.Skin(shooter.skinShooterTexture));
		Assert.Same(asian, Game.Skin(shooter.skinGoalkeeperTexture));
	}

	[Fact]
	public void RandomHairHidesTheShootersHairSometimesAndSkipsAMissingOne() {
		Shooter shooter = Game.Match("WorldCupMode", "ShooterMode");
		bool hidden = false;
		// Across 40 tries the shooter's hair must be hidden at least once.
		for (int i = 0; i < 40; i++) {
			shooter.countryManager.SetHairColorTexture(shooter.shooterHairTexture, shooter.goalkeeperHairTexture);
			hidden |= !shooter.shooterHairTexture.activeInHierarchy;
			// Passing null for the shooter's hair must be skipped without throwing.
			shooter.countryManager.SetHairColorTexture(null, shooter.goalkeeperHairTexture);
		}
		Assert.True(hidden);
	}

	[Fact]
	public void TheOpponentKeeperPlaysEachOfItsNineClips() {
		Shooter shooter = Game.Match("WorldCupMode", "ShooterMode");
		Animation keeper = shooter.goalkeeper.GetComponent<Animation>();
		HashSet<string> clips = new HashSet<string>();
		// Setting isKickedPlayer each frame makes the keeper start a clip, and over 200 frames
		// exactly nine distinct clip names must appear.
		for (int i = 0; i < 200; i++) {
			shooter.isKickedPlayer = true;
			Game.Play("wait 0.02");
			clips.Add(keeper.playing);
		}
		Assert.Equal(9, clips.Count);
	}
}
