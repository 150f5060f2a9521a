/*
 * Maps a team index to flag, name and player sprites, choosing the World Cup or Asian Cup arrays
 * based on the play mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamManager : MonoBehaviour {
	
	public Sprite[] teamWorldCupShooters;
	public Sprite[] teamWorldCupGoalkeepers;
	public Sprite[] teamAsianCupShooters;
	public Sprite[] teamAsianCupGoalkeepers;
	public Sprite[] teamWorldCupFlags;
	public Sprite[] teamAsianCupFlags;
	public string[] teamWorldCupNames;
	public string[] teamAsianCupNames;

	/// <summary>
	/// Does nothing for a play mode other than the two named ones. The index must be in range for
	/// both the flag array and the name array.
	/// </summary>
	public void SetActiveChosenMode(Image mySprite, Text teamNames, int index) {

		switch (ModeSelection.chosenPlayMode) {
			case "International Cup":
				mySprite.sprite = teamWorldCupFlags[index];
				teamNames.text = teamWorldCupNames[index];
				break;
			case "Cup of Asia":
				mySprite.sprite = teamAsianCupFlags[index];
				teamNames.text = teamAsianCupNames[index];
				break;
		}
	}
	
	/// <summary>
	/// Any play mode other than International Cup falls back to the Asian arrays. An unknown player
	/// mode leaves the sprite unchanged.
	/// </summary>
	public void SetPlayerChosenMode(Image mySprite, int index) {

		switch (ModeSelection.chosenPlayerMode) {
			case "Goalkeeper":
				if (ModeSelection.chosenPlayMode == "International Cup") {
					mySprite.sprite = teamWorldCupGoalkeepers[index];
				} else {
					mySprite.sprite = teamAsianCupGoalkeepers[index];
				}
				break;
			case "Shooter":
				if (ModeSelection.chosenPlayMode == "International Cup") {
					mySprite.sprite = teamWorldCupShooters[index];
				} else {
					mySprite.sprite = teamAsianCupShooters[index];
				}
				break;
		}
	}
}
