/*
 * Shows the match-progress panel for the chosen cup when the scene starts. Any other play mode
 * shows neither panel.
 */
using UnityEngine;

public class UIIngame : MonoBehaviour {

	public GameObject internationalBottomScore;
	public GameObject asianBottomScore;


	void Start() {
		SetBottomScore();
	}

	void SetBottomScore() {
		if (ModeSelection.chosenPlayMode == "International Cup") {
			internationalBottomScore.SetActive(true);
		} else if (ModeSelection.chosenPlayMode == "Cup of Asia") {
			asianBottomScore.SetActive(true);
		}
	} 
}
