/*
 * Stores the chosen role and cup in static strings that other scripts compare against. The stored
 * values come from the label texts, so labels must read exactly "International Cup", "Cup of
 * Asia", "Shooter" or "Goalkeeper".
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour {

	public Texture worldCupScreen;
	public Texture cupOfAsiaScreen;

	public Text worldcupText;
	public Text asiancupText;

	public Text goalkeeperText;
	public Text shooterText;

	public static string chosenPlayerMode = null;
	public static string chosenPlayMode;

	public static class CountryMode
    {
		public const int NORMAL_START = 0;
		public const int ORDER_START = 1;
    }
	
	/// <summary>
	/// Resets both role labels to black, then shows the chosen cup's background. A null texture or
	/// any other cup leaves the image as it was.
	/// </summary>
	public void ChooseImageScreen()
	{
		RawImage getRaw = gameObject.GetComponent<RawImage>();
		goalkeeperText.color = Color.black;
		shooterText.color = Color.black;

		if (ModeSelection.chosenPlayMode == "International Cup")
		{
			if (worldCupScreen != null)
			{
				getRaw.texture = worldCupScreen;
			}
		}
		else if (ModeSelection.chosenPlayMode == "Cup of Asia")
		{
			if (cupOfAsiaScreen != null)
			{
				getRaw.texture = cupOfAsiaScreen;
			}
		}
	}

	public void GoalkeeperMode()
	{
		ChosenPlayerMode(goalkeeperText.text);
	}
	
	public void ShooterMode()
	{
		ChosenPlayerMode(shooterText.text);
	}

	public void WorldCupMode()
	{
		ChosenPlayMode(worldcupText.text);
	}
	
	public void AsianCupMode()
	{
		ChosenPlayMode(asiancupText.text);
	}

	private void ChosenPlayerMode(string value)
	{
		chosenPlayerMode = value;
	}

	private void ChosenPlayMode(string value)
	{
		chosenPlayMode = value;
	}
}
