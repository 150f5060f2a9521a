/*
 * Lets the player browse teams with arrow buttons and then start a match. The chosen country and
 * start mode are stored in static fields that Shooter reads later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelection : MonoBehaviour {

    public VideoAdManager _videoManager;
    public TeamManager teamManager;

    public GameObject loadingPanel;

	public Image playerImage;
	public Image flagImage;

	public Button rightArrow;
	public Button leftArrow;

	public Text flagName;

	public static string countryName;
	/// <summary>
	/// Stays -1 until StartGame or StartOrderGame sets it.
	/// </summary>
	public static int countryMode = -1;

	int index;

	void Awake () {
		
		// Starts at the last team slot. NextTeam clamps at 31 or 15, and PreviousTeam clamps at 0.
		index = ModeSelection.chosenPlayMode == "International Cup" ? 31 : 15;
		SetTeamProperties();
	}

	public void NextTeam() {

		index++;
		
		int totalIndex = ModeSelection.chosenPlayMode == "International Cup" ? 32 : 16;
		if (index >= totalIndex) {
			index = totalIndex - 1;
		}

		SetTeamProperties();
	}

	public void PreviousTeam() {
		
		index--;
		if (index <= 0) {
			index = 0;
		}

		SetTeamProperties();
	}

	public void StartGame() {

		countryMode = ModeSelection.CountryMode.NORMAL_START;
		// The displayed team name becomes the player's country for texture lookups.
		countryName = flagName.text;

		loadingPanel.SetActive(true);
        _videoManager.ShowVideoAd();
        StartCoroutine(AppHelper.LoadSceneWithTime(2, 2.5f));
	}

	public void StartOrderGame() {

		countryMode = ModeSelection.CountryMode.ORDER_START;

        loadingPanel.SetActive(true);
        _videoManager.ShowVideoAd();
        StartCoroutine(AppHelper.LoadSceneWithTime(2, 2.5f));
	}

	public void QuitGame() {
        AppHelper.QuitApplication();
	}

	void SetTeamProperties() {
		teamManager.SetPlayerChosenMode(playerImage, index);
		teamManager.SetActiveChosenMode(flagImage, flagName, index);
	}
}
