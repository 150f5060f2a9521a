/*
 * Runs a penalty shootout on the ball object. In Shooter mode the player swipes to kick the ball,
 * and in Goalkeeper mode a click launches a randomized opponent kick. Every kick ends in
 * ReturnBall, which waits, resets the ball, counts the shot, colors a result marker and refreshes
 * player textures through CountryManager. Update reads the shared counters playerScore and
 * playerShootTimes every frame to decide whether the match is lost or, after five shots, whether
 * it is won or the run moves on to the next opponent. The trigger and collision callbacks feed
 * goals and sounds into those same counters and per-kick flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Shooter : MonoBehaviour {

	public CountryManager countryManager;
	public TeamManager teamManager;
	/// <summary>
	/// Five per-shot markers for the current match. ReturnBall shows and colors one for each shot,
	/// and every new match hides them all.
	/// </summary>
	public List<GameObject> scores = new List<GameObject>();
	/// <summary>
	/// One marker per match won, shown at index _gamesScored-1 in International Cup.
	/// asianGameScores plays the same role in Cup of Asia.
	/// </summary>
	public List<GameObject> gameScores;
	public List<GameObject> asianGameScores = new List<GameObject>();
	public GameObject baldShooterTexture;
    public GameObject baldGoalkeeperTexture;
	public GameObject shooterHairTexture;
	public GameObject goalkeeperHairTexture;
	public GameObject skinShooterTexture;
	public GameObject skinGoalkeeperTexture;
	public GameObject shooter;
    public GameObject goalkeeper;
	public GameObject goalpost;
	public AudioSource shootingAudio;
	public Animator gameOverAnim;
	public Texture greenBall;
	public Texture orangeBall;
	public Texture shooterTexture;
	public Text rounds;
	public Text goals;
	public Text title;
	public Text rounds1;
	public Text goals1;

	public float shootPower = 60.0f;
	/// <summary>
	/// Goals in the current match. In Shooter mode these are the player's goals; in Goalkeeper mode
	/// they are the opponent's.
	/// </summary>
	public int playerScore;
	/// <summary>
	/// Shots completed in the current match. It only goes up in ReturnBall and is reset to 0 when a
	/// new match starts.
	/// </summary>
	public int playerShootTimes = 0;

	public bool canShoot = true;
	/// <summary>
	/// Set half a second after a player kick, so that a Division trigger only counts as a miss
	/// after that point.
	/// </summary>
	public bool isKickedPlayer;

    /// <summary>
    /// Scales a swipe, measured as a fraction of screen height, into force direction units.
    /// </summary>
    float _factor = 34.0f;

    Vector3 _firstPos, _lastPos, _footballPos, _opponentKickDir;
    float _dragDistance;

	int _gamesScored;
	bool _triggered;
	bool _isGameOver;
	bool _playerScored;
	bool _hitOnce;

	bool _returned = true;
    /// <summary>
    /// Cycles from 0 to 4 across kicks and is passed to CountryManager to pick a shooter texture
    /// variant.
    /// </summary>
    int _textureCounter;
	/// <summary>
	/// In normal start, the index of the current opponent in the team name arrays. It counts down
	/// by one for each match won.
	/// </summary>
	int _textureCounterGoalkeeper;
	/// <summary>
	/// The opponent index for order start. It counts up from 0 with each match won.
	/// </summary>
	int _orderIndex;
	int _normalIndex;

	int _wins;
	int _totalGoals;
	int _totalMissed;

	void Start() {

		// Sets the global gravity for every rigidbody in the scene, not just the ball.
		Physics.gravity = new Vector3(0, -20.0f, 0);
		
		// The minimum swipe length is 20% of screen height, computed in integers: a screen 1080
		// pixels tall gives 216 pixels.
		_dragDistance = (Screen.height * 20) / 100;
		// The spot the ball is put back on after every kick.
		_footballPos = new Vector3(0.13f, 0.1f, -41.75f);

		// In Goalkeeper mode 75 is the base power, which DelayAdd raises to a random value of up
		// to 95.
		shootPower = ModeSelection.chosenPlayerMode == "Shooter" ? 65.0f : 75.0f;

		// control index of texture array with another variable
		_textureCounterGoalkeeper = ModeSelection.chosenPlayMode == "International Cup" ? 31 : 15;
		// Both opponent indices start at the last team slot (31 of 32, or 15 of 16), the same slot
		// TeamSelection starts on, and step backwards with each win.
		_normalIndex = ModeSelection.chosenPlayMode == "International Cup" ? 31 : 15;

		countryManager.SetHairColorTexture(shooterHairTexture, goalkeeperHairTexture);

		if (TeamSelection.countryMode == ModeSelection.CountryMode.NORMAL_START) {
			// Any play mode other than International Cup reads the Asian name list.
			string teamCountryName = ModeSelection.chosenPlayMode == "International Cup" ? 
				teamManager.teamWorldCupNames[_textureCounterGoalkeeper] : teamManager.teamAsianCupNames[_textureCounterGoalkeeper];
			
			if (ModeSelection.chosenPlayerMode == "Shooter") {
				// set skin textures
				countryManager.SetSkinTexturesOnNormal(skinShooterTexture, TeamSelection.countryName);
				countryManager.SetSkinTexturesOnNormal(skinGoalkeeperTexture, teamCountryName);
			} else if (ModeSelection.chosenPlayerMode == "Goalkeeper") {
				// set skin textures
				countryManager.SetSkinTexturesOnNormal(skinShooterTexture, teamCountryName);
				countryManager.SetSkinTexturesOnNormal(skinGoalkeeperTexture, TeamSelection.countryName);
			}
			
			countryManager.SetTeamFlag(_normalIndex);
			SetPlayerModeTexturesOnStart();
			
		} else if (TeamSelection.countryMode == ModeSelection.CountryMode.ORDER_START) {
			// Order start ignores the chosen country and uses _orderIndex, which is 0 here, for
			// the flag, skins and textures.
			countryManager.SetOrderTeamFlag(_orderIndex);			
			countryManager.SetSkinTexturesOnOrder(skinShooterTexture, skinGoalkeeperTexture, _orderIndex);
			countryManager.SetOrderTextures(baldShooterTexture, baldGoalkeeperTexture, _orderIndex, _textureCounter);
		}
	}
	
	void Update() {

		// A match is judged only once ReturnBall has counted the fifth shot. When the run
		// continues, the blocks below reset playerShootTimes to 0, so the Shooter miss check
		// further down then sees 0 > 0 and does nothing.
		if (playerShootTimes == 5) {
			// if shooter is winning
			if (playerScore == 5 && ModeSelection.chosenPlayerMode == "Shooter") {

				// This must rise before it is used as an index, because the marker shown is
				// _gamesScored-1.
				_gamesScored++;
				if (ModeSelection.chosenPlayMode == "International Cup") {
					gameScores[_gamesScored-1].SetActive(true);
				} else if (ModeSelection.chosenPlayMode == "Cup of Asia") {
					asianGameScores[_gamesScored-1].SetActive(true);
				}
				
				for (int i = 0; i < scores.Count; i++) {
					scores[i].SetActive(false);
				}

				countryManager.SetHairColorTexture(shooterHairTexture, goalkeeperHairTexture);

				// for player statistics
				_wins++;
				// Moves both opponent sequences on: forward for order start and backward for
				// normal start. Resetting _textureCounter restarts the shooter variant cycle.
				_orderIndex++;
				_normalIndex--;
				_textureCounterGoalkeeper--;
				_textureCounter = 0;

				//end of game if achieved international cup champions or cup of asia champions
				if (ModeSelection.chosenPlayMode == "International Cup" && _wins == 32) {
					
					// Disabling the component stops Update, so no further verdicts or input run.
					// Coroutines that have already started still finish.
					this.enabled = false;
                    canShoot = false;
                    _isGameOver = true;

					title.text = "Congratulations \nInternational Cup \nChampions!";

                    rounds1.text = "Matches Won: " + _wins.ToString();
					goals1.text = "Shoots Scored: " + _totalGoals.ToString();

                    // Celebration fires the champions animation trigger after two seconds.
                    StartCoroutine(Celebration());

				} else if (ModeSelection.chosenPlayMode == "Cup of Asia" && _wins == 16) {

					this.enabled = false;
                    canShoot = false;
                    _isGameOver = true;

					title.text = "Congratulations \nCup of Asia \nChampions!";
	
                    rounds1.text = "Matches Won: " + _wins.ToString();
					goals1.text = "Shoots Scored: " + _totalGoals.ToString();

                    StartCoroutine(Celebration());
				}

				// Runs only when the run continues. It applies the new opponent's flag, skin and
				// goalkeeper texture using the indices that were just moved.
				if (TeamSelection.countryMode == ModeSelection.CountryMode.NORMAL_START && !_isGameOver) {
					string countryTextureName = ModeSelection.chosenPlayMode == "International Cup" ? teamManager.teamWorldCupNames[_textureCounterGoalkeeper] : teamManager.teamAsianCupNames[_textureCounterGoalkeeper];
				
					countryManager.SetTeamFlag(_normalIndex);
					countryManager.SetSkinTexturesOnNormal(skinGoalkeeperTexture, countryTextureName);
					countryManager.AssignTextureToGoalkeeper(baldGoalkeeperTexture, countryTextureName);

				} else if (TeamSelection.countryMode == ModeSelection.CountryMode.ORDER_START && !_isGameOver) {
					countryManager.SetOrderTeamFlag(_orderIndex);			
					countryManager.SetSkinTexturesOnOrder(skinShooterTexture, skinGoalkeeperTexture, _orderIndex);
					countryManager.SetOrderTextures(baldShooterTexture, baldGoalkeeperTexture, _orderIndex, _textureCounter);
				}
				
				// reset globals
				playerScore = 0;
				playerShootTimes = 0;
			}

			// if goalkeeper is winning
			if (playerScore >= 3 && ModeSelection.chosenPlayerMode == "Goalkeeper") {

				// Reached in Goalkeeper mode when the opponent scored three or more of the five
				// shots, which ends the run. For example, 5 shots with 3 conceded adds 2 to the
				// saves total.
				this.enabled = false;
                canShoot = false;
                _isGameOver = true;

				_totalMissed += (playerShootTimes - playerScore);
                
                rounds.text = "Matches Won: " + _wins.ToString();
				goals.text = "Shoots Saved: " + _totalMissed.ToString();

                StartCoroutine(GameOver());
			}

			// reset globals & start new match
			else if (ModeSelection.chosenPlayerMode == "Goalkeeper") {

				// A Goalkeeper match won with at most two goals conceded. It follows the same
				// bookkeeping as a Shooter win, and the saves are added as well.
				_gamesScored++;
				if (ModeSelection.chosenPlayMode == "International Cup") {
					gameScores[_gamesScored-1].SetActive(true);
				} else if (ModeSelection.chosenPlayMode == "Cup of Asia") {
					asianGameScores[_gamesScored-1].SetActive(true);
				}
	
				for (int i = 0; i < scores.Count; i++) {
					scores[i].SetActive(false);
				}

				countryManager.SetHairColorTexture(shooterHairTexture, goalkeeperHairTexture);

				// for player statistics
				_wins++;
				// For example, 5 shots with 1 conceded adds 4 saves.
				_totalMissed += (playerShootTimes - playerScore);
				_orderIndex++;
				_normalIndex--;
				_textureCounterGoalkeeper--;
				_textureCounter = 0;

				//end of game if achieved international cup champions or cup of asia champions
				if (ModeSelection.chosenPlayMode == "International Cup" && _wins == 32) {

					this.enabled = false;
                    canShoot = false;
                    _isGameOver = true;

					title.text = "Congratulations \nInternational Cup \nChampions!";

                    rounds1.text = "Matches Won: " + _wins.ToString();
					goals1.text = "Shoots Saved: " + _totalMissed.ToString();

                    StartCoroutine(Celebration());
				} else if (ModeSelection.chosenPlayMode == "Cup of Asia" && _wins == 16) {

					this.enabled = false;
                    canShoot = false;
                    _isGameOver = true;

					title.text = "Congratulations \nCup of Asia \nChampions!";
					
                    rounds1.text = "Matches Won: " + _wins.ToString();
					goals1.text = "Shoots Saved: " + _totalMissed.ToString();

                    StartCoroutine(Celebration());
				}

				if (TeamSelection.countryMode == ModeSelection.CountryMode.NORMAL_START && !_isGameOver) {
					string countryTextureName = ModeSelection.chosenPlayMode == "International Cup" ? teamManager.teamWorldCupNames[_textureCounterGoalkeeper] : teamManager.teamAsianCupNames[_textureCounterGoalkeeper];
				
					countryManager.SetTeamFlag(_normalIndex);
					countryManager.SetSkinTexturesOnNormal(skinShooterTexture, countryTextureName);
					// The player's own country keeps the goalkeeper, while the new opponent
					// supplies the shooter's skin and texture.
					countryManager.AssignTextureToGoalkeeper(baldGoalkeeperTexture, TeamSelection.countryName);
					countryManager.AssignTextureToShooter(baldShooterTexture, countryTextureName, _textureCounter);

				} else if (TeamSelection.countryMode == ModeSelection.CountryMode.ORDER_START && !_isGameOver) {
					countryManager.SetOrderTeamFlag(_orderIndex);			
					countryManager.SetSkinTexturesOnOrder(skinShooterTexture, skinGoalkeeperTexture, _orderIndex);
					countryManager.SetOrderTextures(baldShooterTexture, baldGoalkeeperTexture, _orderIndex, _textureCounter);
				}

				playerScore = 0;
				playerShootTimes = 0;
			}
		}

		// Shooter mode ends at the first miss, because a counted kick without a goal leaves shots
		// greater than goals. For example, 3 shots with 2 goals ends the game.
		if (ModeSelection.chosenPlayerMode == "Shooter" && (playerShootTimes > playerScore)) {

			this.enabled = false;
            canShoot = false;
            _isGameOver = true;
            

			rounds.text = "Matches Won: " + _wins.ToString();
			goals.text = "Shoots Scored: " + _totalGoals.ToString();

            StartCoroutine(GameOver());
		}

		// _returned stays false from a kick until ReturnBall resets the ball, which blocks new
		// input meanwhile.
		if (_returned) {
			Shooting();
		}

	}

	void OnCollisionEnter(Collision other) {
		// The post sound plays at most once per kick, because ReturnBall clears _hitOnce.
		if (other.gameObject.tag == "Goalpost" && !_hitOnce) {
			GetComponent<AudioSource>().Play();
			_hitOnce = true;
		}
	}

	void OnTriggerEnter(Collider other) {

		// The bar sound comes from the goalpost's AudioSource and has no once-per-kick limit.
		if (other.gameObject.tag == "Bar") {
			goalpost.GetComponent<AudioSource>().Play();
		}

		if (!_triggered) {
			if (other.gameObject.name == "GoalLine") {

				// Crossing the goal line halves the ball's velocity, adds the goal to both the
				// match and the total counters, and flags the kick so that its marker turns green.
				GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x / 2, GetComponent<Rigidbody>().velocity.y / 2, GetComponent<Rigidbody>().velocity.z / 2);

				playerScore++; 
				_totalGoals++; 
				_playerScored = true;
				shooter.GetComponent<Animation>().CrossFade("happy");
			} else if (other.gameObject.tag == "NonZone" || (other.gameObject.tag == "Division" && isKickedPlayer)) {
				shooter.GetComponent<Animation>().CrossFade("sad");
			}
		}
	}

	void Shooting() {
		
		Vector3 touchPos = Input.mousePosition;

		switch (ModeSelection.chosenPlayerMode) {
			case "Shooter":
				// Pressing stores the start point. Releasing starts PlayerBallMovement, which
				// reads the release position itself.
				if (Input.GetMouseButtonDown(0)) {
					_firstPos = touchPos;
					_lastPos = touchPos;
				}
				
				if (Input.GetMouseButtonUp(0)) {
					StartCoroutine(PlayerBallMovement());
				}
                break;
            case "Goalkeeper":
				// canShoot blocks repeated clicks until ReturnBall restores it.
				if (Input.GetMouseButtonUp(0) && canShoot) {
					shooter.GetComponent<Animation>().CrossFade("shhoter");
					canShoot = false;
					StartCoroutine(DelayAdd());
				}
                break;
        }                 
	}

	IEnumerator PlayerBallMovement() {

		_lastPos = Input.mousePosition;

		float absXPos = Mathf.Abs(_lastPos.x - _firstPos.x);
		float absYPos = Mathf.Abs(_lastPos.y - _firstPos.y);

		// Shorter swipes do nothing and leave input open for another try.
		if (absXPos > _dragDistance || absYPos > _dragDistance) {
			shooter.GetComponent<Animation>().CrossFade("shhoter");
			// Set before the two-second wind-up so that Update stops calling Shooting during it.
			_returned = false;
			
			yield return new WaitForSeconds(2);

			// Normalized by screen height. For example, a 540-pixel rightward drag on a screen
			// 1080 pixels tall gives dirX = 0.5 × 34 = 17.
			float dirX = (_lastPos.x - _firstPos.x) / Screen.height * _factor;
			float dirY = (_lastPos.y - _firstPos.y) / Screen.height * _factor;			

			// A mostly sideways swipe adds a fixed lift and forward push, plus dirX sideways. A
			// mostly upward swipe adds dirY lift and a stronger forward push of 50. A mostly
			// downward swipe adds no force.
			if (absXPos > absYPos) {
				if (_lastPos.x > _firstPos.x && canShoot) {
					GetComponent<Rigidbody>().AddForce(new Vector3(dirX, 10, 15) * shootPower);
				} else {
					GetComponent<Rigidbody>().AddForce(new Vector3(dirX, 10, 15) * shootPower);
				}
			} else if (absXPos < absYPos) {
				if (_lastPos.y > _firstPos.y) {
					GetComponent<Rigidbody>().AddForce(new Vector3(dirX, dirY, 50) * shootPower);
				}
			} else {
				yield return false;
			}
			
			// Reached after every branch, so any swipe past the threshold is counted as a shot by
			// ReturnBall, even if no force was added.
			canShoot = false;
            _returned = false;

			StartCoroutine( SetKickedByPlayer() );
            StartCoroutine( ReturnBall() );
        }
    }

	IEnumerator DelayAdd() {
		
		yield return new WaitForSeconds(1.7f);
		shootingAudio.Play();

		// The opponent kick uses x from -6 to 8, y from 10 to 12 and z from 10 to 15, scaled by a
		// random power between shootPower and shootPower + 20.
		_opponentKickDir = new Vector3(Random.Range(-6.0f, 8.0f), Random.Range(10.0f, 12.0f), Random.Range(10.0f, 15.0f));
		GetComponent<Rigidbody>().AddForce(_opponentKickDir * Random.Range(shootPower, shootPower + 20.0f));

		_returned = false;
		StartCoroutine(ReturnBall());
    }

	IEnumerator SetKickedByPlayer() {

		yield return new WaitForSeconds(0.5f);

		// The half-second delay means a Division trigger at the moment of the kick is not treated
		// as a miss.
		isKickedPlayer = true;
	}

	IEnumerator ReturnBall() {

		GoalkeeperMovement goalkeeperMovement = goalkeeper.GetComponent<GoalkeeperMovement>();
		
		shootingAudio.Play();
    	// After five seconds the ball is put back on the spot, with its velocity, spin and
    	// rotation cleared so that it does not keep moving.
    	yield return new WaitForSeconds(5);

        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.position = _footballPos;

        // The goalkeeper is also put back for the next kick.
        goalkeeperMovement.SetGoalkeeperPosition();

        shooter.GetComponent<Animation>().CrossFade("idle");
		// A shot is counted only here, so Update's checks only see a kick after the ball has been
		// reset.
		playerShootTimes++;
		
		// Keeps SetColorScore's index, playerShootTimes - 1, within the five markers (0 to 4).
		if (!_isGameOver && playerShootTimes <= 5 && !_triggered) {
			if (_playerScored) {
				SetColorScore(greenBall);
			} else {
				SetColorScore(orangeBall);
			}
			_triggered = true;
		}
        
        // Reopens input and clears the per-kick flags for the next kick.
        canShoot = true;
		_returned = true;
        
		_triggered = false;
		_playerScored = false;
		_hitOnce = false;
        
		countryManager.SetHairColorTexture(shooterHairTexture, goalkeeperHairTexture);

		// Cycles through 0, 1, 2, 3, 4, 0 and so on.
		_textureCounter++;
		if (_textureCounter > 4) {
			_textureCounter = 0;
		}
		
		// Refreshes the shooter with the new variant. Shooter mode uses the player's country, and
		// Goalkeeper mode uses the current opponent.
		if (TeamSelection.countryMode == ModeSelection.CountryMode.NORMAL_START) {

			string opponent = ModeSelection.chosenPlayMode == "International Cup" ? teamManager.teamWorldCupNames[_textureCounterGoalkeeper] : teamManager.teamAsianCupNames[_textureCounterGoalkeeper];
			
			if (ModeSelection.chosenPlayerMode == "Shooter") {
				countryManager.AssignTextureToShooter(baldShooterTexture, TeamSelection.countryName, _textureCounter);
			} else if (ModeSelection.chosenPlayerMode == "Goalkeeper") {
				countryManager.AssignTextureToShooter(baldShooterTexture, opponent, _textureCounter);
			}
			
		} else if (TeamSelection.countryMode == ModeSelection.CountryMode.ORDER_START) {
			
			countryManager.SetOrderTextures(baldShooterTexture, baldGoalkeeperTexture, _orderIndex, _textureCounter);
		}
	}

	void SetColorScore(Texture colorBall) {

		// Requires playerShootTimes to be between 1 and 5.
		scores[playerShootTimes - 1].SetActive(true);
		RawImage colorScore = scores[playerShootTimes - 1].GetComponent<RawImage>();
		colorScore.texture = colorBall;
	}

	/// <summary>
	/// Used only for normal start. Depending on the player mode, the goalkeeper and the shooter
	/// each get either the opponent's country or the player's.
	/// </summary>
	void SetPlayerModeTexturesOnStart() {

		switch (ModeSelection.chosenPlayMode) {
			case "International Cup":
				if (ModeSelection.chosenPlayerMode == "Shooter") {
					countryManager.AssignTextureToGoalkeeper(baldGoalkeeperTexture, teamManager.teamWorldCupNames[_textureCounterGoalkeeper]);
					countryManager.AssignTextureToShooter(baldShooterTexture, TeamSelection.countryName, _textureCounter);
					Debug.Log(teamManager.teamWorldCupNames[_textureCounterGoalkeeper]);
				} else if (ModeSelection.chosenPlayerMode == "Goalkeeper") {
					countryManager.AssignTextureToGoalkeeper(baldGoalkeeperTexture, TeamSelection.countryName);
					countryManager.AssignTextureToShooter(baldShooterTexture, teamManager.teamWorldCupNames[_textureCounterGoalkeeper], _textureCounter);
				}
				break;
			case "Cup of Asia":
				if (ModeSelection.chosenPlayerMode == "Shooter") {
					countryManager.AssignTextureToGoalkeeper(baldGoalkeeperTexture, teamManager.teamAsianCupNames[_textureCounterGoalkeeper]);
					countryManager.AssignTextureToShooter(baldShooterTexture, TeamSelection.countryName, _textureCounter);
				} else if (ModeSelection.chosenPlayerMode == "Goalkeeper") {
					countryManager.AssignTextureToGoalkeeper(baldGoalkeeperTexture, TeamSelection.countryName);
					countryManager.AssignTextureToShooter(baldShooterTexture, teamManager.teamAsianCupNames[_textureCounterGoalkeeper], _textureCounter);
				}
				break;
		}
	}

    IEnumerator GameOver() {

        // Both end-of-game coroutines wait two seconds before firing their Animator trigger.
        yield return new WaitForSeconds(2);
        gameOverAnim.SetTrigger("IsGameOver");
    }

	IEnumerator Celebration() {

		yield return new WaitForSeconds(2);
		gameOverAnim.SetTrigger("IsCelebrations");
	}
}
