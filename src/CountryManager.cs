/*
 * Picks textures, flags and team labels for the match screen from country names. Eight parallel
 * name lists hold the arranged matches. ModeSelection's static role and cup strings choose which
 * list pair is read, and one index picks the same match across the shooter and goalkeeper lists.
 * Skin textures come from membership in three region lists, checked by substring. Kit textures
 * load from Resources by country name, and flags are found in TeamManager's sprite arrays by name.
 * The private search helpers at the end back all these lookups.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class CountryManager : MonoBehaviour
{
	/// <summary>
	/// Entry i here and entry i in shooterAutoWorldCupNames form match i when the player shoots in
	/// the International Cup. The AsKeeper lists serve the Goalkeeper role, and the Asian lists
	/// serve the Cup of Asia.
	/// </summary>
	public List<string> goalkeeperAutoWorldCupNames;
	public List<string> shooterAutoWorldCupNames;
	public List<string> goalkeeperAutoWorldCupNamesAsKeeper;
	public List<string> shooterAutoWorldCupNamesAsKeeper;
	public List<string> goalkeeperAutoAsianCupNames;
	public List<string> shooterAutoAsianCupNames;
	public List<string> goalkeeperAutoAsianCupNamesAsKeeper;
	public List<string> shooterAutoAsianCupNamesAsKeeper;

	/// <summary>
	/// Region lists for skin selection. A team counts as a member when any entry contains its name
	/// as a substring.
	/// </summary>
	public List<string> africanTeams;
	public List<string> ChineseTeams;
	public List<string> latinTeams;

	/// <summary>
	/// Pool from which each hair draws a texture at random; it must be non-empty when
	/// SetHairColorTexture runs.
	/// </summary>
	public List<Texture> hairTextures;
	public Texture blackSkinTexture;
	public Texture asianSkinTexture;
	public Texture whiteSkinTexture;
    public Texture brownSkinTexture;

	/// <summary>
	/// UI targets written by SetOrderTeamFlag and SetTeamFlag; the left side always shows the role
	/// the player chose.
	/// </summary>
	public Image leftTeamFlag;
	public Image rightTeamFlag;

	public Text leftTeamName;
	public Text rightTeamName;
	public Text leftTeamPlayerMode;
	public Text rightTeamPlayerMode;

	/// <summary>
	/// Supplies the flag sprite arrays and team name arrays searched below.
	/// </summary>
	public TeamManager teamManager;

	/// <summary>
	/// The static loader runs on this component, so it stops if this object is destroyed or
	/// disabled during the 5 second wait. Otherwise it loads build index 0.
	/// </summary>
	public void GoToMainMenu()
	{
		StartCoroutine (AppHelper.LoadSceneWithTime (0, 5f));
	}
	/// <summary>
	/// Toggles hair visibility first, then gives each non-null hair its own random texture. The two
	/// draws are independent, so both hairs may get the same texture.
	/// </summary>
	public void SetHairColorTexture(GameObject shooterHair, GameObject goalkeeperHair)
	{
		RandomlySetHair (shooterHair, goalkeeperHair);

		if (shooterHair != null)
		{
			shooterHair.GetComponent<Renderer>().material.mainTexture = hairTextures[UnityEngine.Random.Range(0, hairTextures.Count)];
		}

		if (goalkeeperHair != null)
		{
			goalkeeperHair.GetComponent<Renderer>().material.mainTexture = hairTextures[UnityEngine.Random.Range(0, hairTextures.Count)];
		}
	}
	/// <summary>
	/// Changes at most one hair per call. Rolls 1-2 show the shooter's hair, 3 hides the
	/// goalkeeper's, 4-5 show the goalkeeper's and 6 hides the shooter's, so showing is twice as
	/// likely as hiding. A hair already in the target state is left alone.
	/// </summary>
	private void RandomlySetHair(GameObject shooterHair, GameObject goalkeeperHair)
	{
		// The upper bound is exclusive, so chance runs from 1 to 6.
		int chance = UnityEngine.Random.Range (1, 7);

		if (chance == 1 || chance == 2)
		{
			if (shooterHair != null && !shooterHair.activeInHierarchy)
				shooterHair.SetActive (true);
		}
		else if (chance == 3)
		{
			if (goalkeeperHair != null && goalkeeperHair.activeInHierarchy)
				goalkeeperHair.SetActive (false);
		}
		else if (chance == 4 || chance == 5)
		{
			if (goalkeeperHair != null && !goalkeeperHair.activeInHierarchy)
				goalkeeperHair.SetActive (true);
		}
		else if (chance == 6)
		{
			if (shooterHair != null && shooterHair.activeInHierarchy)
				shooterHair.SetActive (false);
		}
	}	

	/// <summary>
	/// Sets skin textures for both players of the match at index, from the chosen tournament's lists.
	/// </summary>
	public void SetSkinTexturesOnOrder(GameObject shooterSkinMat, GameObject goalkeeperSkinMat, int index)
    {
        // The region flags for both players are computed before any texture is set. Any play mode
        // other than International Cup reads the Asian lists, and index must be valid in the two
        // lists picked.
        if (ModeSelection.chosenPlayerMode == "Shooter")
        {
            bool isShooterContinentAfrica = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(africanTeams.ToArray(), shooterAutoWorldCupNames[index]) : this.StringInStringArray(africanTeams.ToArray(), shooterAutoAsianCupNames[index]);
            bool isGoalkeeperContinentAfrica = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(africanTeams.ToArray(), goalkeeperAutoWorldCupNames[index]) : this.StringInStringArray(africanTeams.ToArray(), goalkeeperAutoAsianCupNames[index]);
            bool isShooterContinentAsia = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(ChineseTeams.ToArray(), shooterAutoWorldCupNames[index]) : this.StringInStringArray(ChineseTeams.ToArray(), shooterAutoAsianCupNames[index]);
            bool isGoalkeeperContinentAsia = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(ChineseTeams.ToArray(), goalkeeperAutoWorldCupNames[index]) : this.StringInStringArray(ChineseTeams.ToArray(), goalkeeperAutoAsianCupNames[index]);
            bool isShooterContinentLatin = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(latinTeams.ToArray(), shooterAutoWorldCupNames[index]) : this.StringInStringArray(latinTeams.ToArray(), shooterAutoAsianCupNames[index]);
            bool isGoalkeeperContinentLatin = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(latinTeams.ToArray(), goalkeeperAutoWorldCupNames[index]) : this.StringInStringArray(latinTeams.ToArray(), goalkeeperAutoAsianCupNames[index]);

            // Checks run Africa, Asia, Latin, then default. A team found in several region lists
            // gets the first match, e.g. a name in both africanTeams and latinTeams gets
            // blackSkinTexture.
            if (isShooterContinentAfrica)
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = blackSkinTexture;    
            }
            else if (isShooterContinentAsia)
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = asianSkinTexture;
            }
            else if (isShooterContinentLatin)
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = brownSkinTexture;
            }
            else
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = whiteSkinTexture;
            }

            // The goalkeeper's skin uses the same priority, independently of the shooter's result.
            if (isGoalkeeperContinentAfrica)
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = blackSkinTexture;
            }
            else if (isGoalkeeperContinentAsia)
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = asianSkinTexture;
            }
            else if (isGoalkeeperContinentLatin)
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = brownSkinTexture;
            }
            else
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = whiteSkinTexture;
            }
        }
        else if (ModeSelection.chosenPlayerMode == "Goalkeeper")
        {
            // Same as the Shooter branch but reads the AsKeeper lists. Any other player mode
            // leaves both skins unchanged.
            bool isShooterContinentAfrica = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(africanTeams.ToArray(), shooterAutoWorldCupNamesAsKeeper[index]) : this.StringInStringArray(africanTeams.ToArray(), shooterAutoAsianCupNamesAsKeeper[index]);
            bool isGoalkeeperContinentAfrica = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(africanTeams.ToArray(), goalkeeperAutoWorldCupNamesAsKeeper[index]) : this.StringInStringArray(africanTeams.ToArray(), goalkeeperAutoAsianCupNamesAsKeeper[index]);
            bool isShooterContinentAsia = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(ChineseTeams.ToArray(), shooterAutoWorldCupNamesAsKeeper[index]) : this.StringInStringArray(ChineseTeams.ToArray(), shooterAutoAsianCupNamesAsKeeper[index]);
            bool isGoalkeeperContinentAsia = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(ChineseTeams.ToArray(), goalkeeperAutoWorldCupNamesAsKeeper[index]) : this.StringInStringArray(ChineseTeams.ToArray(), goalkeeperAutoAsianCupNamesAsKeeper[index]);
            bool isShooterContinentLatin = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(latinTeams.ToArray(), shooterAutoWorldCupNamesAsKeeper[index]) : this.StringInStringArray(latinTeams.ToArray(), shooterAutoAsianCupNamesAsKeeper[index]);
            bool isGoalkeeperContinentLatin = ModeSelection.chosenPlayMode == "International Cup" ? this.StringInStringArray(latinTeams.ToArray(), goalkeeperAutoWorldCupNamesAsKeeper[index]) : this.StringInStringArray(latinTeams.ToArray(), goalkeeperAutoAsianCupNamesAsKeeper[index]);

            if (isShooterContinentAfrica)
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = blackSkinTexture;
            }
            else if (isShooterContinentAsia)
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = asianSkinTexture;
            }
            else if (isShooterContinentLatin)
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = brownSkinTexture;
            }
            else
            {
                shooterSkinMat.GetComponent<Renderer>().material.mainTexture = whiteSkinTexture;
            }

            if (isGoalkeeperContinentAfrica)
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = blackSkinTexture;
            }
            else if (isGoalkeeperContinentAsia)
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = asianSkinTexture;
            }
            else if (isGoalkeeperContinentLatin)
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = brownSkinTexture;
            }
            else
            {
                goalkeeperSkinMat.GetComponent<Renderer>().material.mainTexture = whiteSkinTexture;
            }
        }
    }

	/// <summary>
	/// Variant keyed directly by one team name, with the same Africa, Asia, Latin, default
	/// priority. The numbers logged identify the branch taken.
	/// </summary>
	public void SetSkinTexturesOnNormal(GameObject skinMat, string teamName)
	{
		bool isAfricanContinent = this.StringInStringArray(africanTeams.ToArray(), teamName);
		bool isAsianContinent = this.StringInStringArray(ChineseTeams.ToArray(), teamName);
        bool isLatinContinent = this.StringInStringArray(latinTeams.ToArray(), teamName);

        if (isAfricanContinent)
        {
			skinMat.GetComponent<Renderer>().material.mainTexture = blackSkinTexture;
            Debug.Log(1);
        }
		else if (isAsianContinent)
        {
			skinMat.GetComponent<Renderer>().material.mainTexture = asianSkinTexture;
            Debug.Log(2);
        }
        else if (isLatinContinent)
        {
			skinMat.GetComponent<Renderer>().material.mainTexture = brownSkinTexture;
            Debug.Log(3);
        }
        else
        {
            skinMat.GetComponent<Renderer>().material.mainTexture = whiteSkinTexture;
        }
    }
	
	/// <summary>
	/// Unlike the skin method, the play mode must match exactly. Any other play or player mode
	/// loads nothing. shooterIndex only affects the shooter's texture path.
	/// </summary>
	public void SetOrderTextures(GameObject shooter, GameObject goalkeeper, int index, int shooterIndex)
	{
		//If I am the Shooter, I have to fetch the shooterNames/shooterIndex, as well
		//as the goalkeeperNames for the player goalies
		//otherwise I have to do the opposite
		if (ModeSelection.chosenPlayerMode == "Shooter")
		{
			if (ModeSelection.chosenPlayMode == "International Cup")
			{
				AssignTextureToGoalkeeper(goalkeeper, goalkeeperAutoWorldCupNames[index]);	
				AssignTextureToShooter(shooter, shooterAutoWorldCupNames[index], shooterIndex);
			}
			else if (ModeSelection.chosenPlayMode == "Cup of Asia")
			{
				AssignTextureToGoalkeeper(goalkeeper, goalkeeperAutoAsianCupNames[index]);	
				AssignTextureToShooter(shooter, shooterAutoAsianCupNames[index], shooterIndex);
			}
		}
		else if (ModeSelection.chosenPlayerMode == "Goalkeeper")
		{
			if (ModeSelection.chosenPlayMode == "International Cup")
			{
				AssignTextureToGoalkeeper(goalkeeper, goalkeeperAutoWorldCupNamesAsKeeper[index]);	
				AssignTextureToShooter(shooter, shooterAutoWorldCupNamesAsKeeper[index], shooterIndex);
			}
			else if (ModeSelection.chosenPlayMode == "Cup of Asia")
			{
				AssignTextureToGoalkeeper(goalkeeper, goalkeeperAutoAsianCupNamesAsKeeper[index]);	
				AssignTextureToShooter(shooter, shooterAutoAsianCupNamesAsKeeper[index], shooterIndex);	

			}
		}		
	}

	/// <summary>
	/// In Shooter mode the shooter list's team goes left and the goalkeeper list's team goes right;
	/// Goalkeeper mode reads the AsKeeper lists with the goalkeeper side on the left. If no mode or
	/// cup matches, the null locals are still written below, clearing both flags and names.
	/// </summary>
	public void SetOrderTeamFlag(int countryIndex)
	{
		Sprite teamLeftFlag = null, teamRightFlag = null;
		String teamLeftName = null, teamRightName = null;
		// Any player mode other than Goalkeeper, null included, labels the left side Shooter.
		String teamLeftMode = ModeSelection.chosenPlayerMode == "Goalkeeper" ? "Goalkeeper" : "Shooter";
		String teamRightMode = ModeSelection.chosenPlayerMode == "Goalkeeper" ? "Shooter" : "Goalkeeper";

		if (ModeSelection.chosenPlayerMode == "Shooter")
		{
			if (ModeSelection.chosenPlayMode == "International Cup")
			{
				// Finds the first flag whose sprite text contains the team name, then indexes the
				// flag array with that position.
				teamLeftFlag = teamManager.teamWorldCupFlags[this.FindStringInSpriteArray(teamManager.teamWorldCupFlags, shooterAutoWorldCupNames[countryIndex])]; 
				teamLeftName = shooterAutoWorldCupNames[countryIndex]; 
				teamRightFlag = teamManager.teamWorldCupFlags[this.FindStringInSpriteArray(teamManager.teamWorldCupFlags, goalkeeperAutoWorldCupNames[countryIndex])]; 
				teamRightName = goalkeeperAutoWorldCupNames[countryIndex]; 
			}
			else if (ModeSelection.chosenPlayMode == "Cup of Asia")
			{
				// Cup of Asia names are searched in teamAsianCupFlags, so both must spell each
				// team the same way.
				teamLeftFlag = teamManager.teamAsianCupFlags[this.FindStringInSpriteArray(teamManager.teamAsianCupFlags, shooterAutoAsianCupNames[countryIndex])]; 
				teamLeftName = shooterAutoAsianCupNames[countryIndex]; 
				teamRightFlag = teamManager.teamAsianCupFlags[this.FindStringInSpriteArray(teamManager.teamAsianCupFlags, goalkeeperAutoAsianCupNames[countryIndex])]; 
				teamRightName = goalkeeperAutoAsianCupNames[countryIndex]; 
			}
		}
		else if (ModeSelection.chosenPlayerMode == "Goalkeeper")
		{
			if (ModeSelection.chosenPlayMode == "International Cup")
			{
				teamLeftFlag = teamManager.teamWorldCupFlags[this.FindStringInSpriteArray(teamManager.teamWorldCupFlags, goalkeeperAutoWorldCupNamesAsKeeper[countryIndex])]; 
				teamLeftName = goalkeeperAutoWorldCupNamesAsKeeper[countryIndex]; 
				teamRightFlag = teamManager.teamWorldCupFlags[this.FindStringInSpriteArray(teamManager.teamWorldCupFlags, shooterAutoWorldCupNamesAsKeeper[countryIndex])]; 
				teamRightName = shooterAutoWorldCupNamesAsKeeper[countryIndex]; 
			}
			else if (ModeSelection.chosenPlayMode == "Cup of Asia")
			{
				teamLeftFlag = teamManager.teamAsianCupFlags[this.FindStringInSpriteArray(teamManager.teamAsianCupFlags, goalkeeperAutoAsianCupNamesAsKeeper[countryIndex])]; 
				teamLeftName = goalkeeperAutoAsianCupNamesAsKeeper[countryIndex]; 
				teamRightFlag = teamManager.teamAsianCupFlags[this.FindStringInSpriteArray(teamManager.teamAsianCupFlags, shooterAutoAsianCupNamesAsKeeper[countryIndex])]; 
				teamRightName = shooterAutoAsianCupNamesAsKeeper[countryIndex]; 
			}
		}

		// All six UI fields are written together, whichever branch ran.
		leftTeamFlag.sprite = teamLeftFlag;
		leftTeamName.text = teamLeftName; 
		leftTeamPlayerMode.text = teamLeftMode;
		rightTeamFlag.sprite = teamRightFlag;
		rightTeamName.text = teamRightName; 
		rightTeamPlayerMode.text = teamRightMode;
	}
	/// <summary>
	/// The player's team comes from TeamSelection.countryName, and the opponent comes from index
	/// into TeamManager's name and flag arrays, which must line up. Indices for both cups are
	/// computed, though only the chosen cup's is used.
	/// </summary>
	public void SetTeamFlag(int index)
	{
		String teamLeftMode = ModeSelection.chosenPlayerMode == "Goalkeeper" ? "Goalkeeper" : "Shooter";
		String teamRightMode = ModeSelection.chosenPlayerMode == "Goalkeeper" ? "Shooter" : "Goalkeeper";

		int worldCupIndex = this.GetIndexOfStringArray(teamManager.teamWorldCupNames, TeamSelection.countryName);
		// True only when worldCupIndex lies within the flag array. A name that isn't found gives
		// -1 and so false, which leaves both flags and names unchanged.
		bool worldCupHasFlag = this.SearchInSpriteArray(teamManager.teamWorldCupFlags, worldCupIndex);	

		int asianCupIndex = this.GetIndexOfStringArray(teamManager.teamAsianCupNames, TeamSelection.countryName);
		bool asianCupHasFlag = this.SearchInSpriteArray(teamManager.teamAsianCupFlags, asianCupIndex);	

		if (ModeSelection.chosenPlayMode == "International Cup")
		{
			if (worldCupHasFlag)
			{
				leftTeamFlag.sprite = teamManager.teamWorldCupFlags[worldCupIndex];
				leftTeamName.text = TeamSelection.countryName;
				rightTeamFlag.sprite = teamManager.teamWorldCupFlags[index];
				rightTeamName.text = teamManager.teamWorldCupNames[index];
			}
		}
		else if (ModeSelection.chosenPlayMode == "Cup of Asia")
		{
			if (asianCupHasFlag)
			{
				leftTeamFlag.sprite = teamManager.teamAsianCupFlags[asianCupIndex];
				leftTeamName.text = TeamSelection.countryName;
				rightTeamFlag.sprite = teamManager.teamAsianCupFlags[index];
				rightTeamName.text = teamManager.teamAsianCupNames[index];
			}
		}

		// Role labels are set even when the flag branch was skipped.
		leftTeamPlayerMode.text = teamLeftMode;
		rightTeamPlayerMode.text = teamRightMode;
	}

	/// <summary>
	/// Loads Resources/PlayerTextures/&lt;country&gt; &lt;index&gt;; "Japan" with 3 gives
	/// "PlayerTextures/Japan 3". It writes sharedMaterial, so every renderer sharing that material
	/// changes. A missing asset sets the texture to null, because Resources.Load returns null.
	/// </summary>
	public void AssignTextureToShooter(GameObject playerTexture, string shooterCountry, int index)
	{
		if (playerTexture != null)
		{
			string shooterTexturePath = "PlayerTextures/"+shooterCountry+" "+index.ToString();
			playerTexture.GetComponent<Renderer>().sharedMaterial.mainTexture = Resources.Load(shooterTexturePath) as Texture;
		}
	}

	/// <summary>
	/// Same pattern with no number, so "Japan" gives "GoalkeeperTextures/JapanG".
	/// </summary>
	public void AssignTextureToGoalkeeper(GameObject playerTexture, string goalkeeperCountry)
	{
		if (playerTexture != null)
		{
			string goalkeeperTexturePath = "GoalkeeperTextures/"+goalkeeperCountry+"G";
			playerTexture.GetComponent<Renderer>().sharedMaterial.mainTexture = Resources.Load(goalkeeperTexturePath) as Texture;
		}
	}

    /// <summary>
    /// True when any entry contains name as a substring, not only on equality, so an entry
    /// "Nigeria" matches the name "Niger". An empty array gives false.
    /// </summary>
    private bool StringInStringArray(string[] stringArray, string name) {
		for (int i = 0; i < stringArray.Length; i++)
		{
			if (stringArray[i].Contains(name))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns the first index whose entry contains name, or -1. It uses the same substring rule,
	/// so earlier entries win.
	/// </summary>
	public int GetIndexOfStringArray(string[] stringArray, string name) {
		for (int i = 0; i < stringArray.Length; i++)
		{
			if (stringArray[i].Contains(name))
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Only tests that intValue is a valid index and never reads the sprites. For length 5, values
	/// 0-4 give true and -1 or 5 give false.
	/// </summary>
	private bool SearchInSpriteArray(Sprite[] spriteArray, int intValue)
	{
		for (int i = 0; i < spriteArray.Length; i++)
		{
			if (i == intValue)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Matches on each sprite's ToString, which for a Unity object includes its name, so a sprite
	/// named "Japan" is found by "Japan". Returns the first hit or -1.
	/// </summary>
	private int FindStringInSpriteArray(Sprite[] spriteArray, string sValue)
	{
		for (int i = 0; i < spriteArray.Length; i++)
		{
			if (spriteArray[i].ToString().Contains(sValue))
			{
				return i;
			}
		}

		return -1;
	}
}
