using UnityEngine;

public class GoalkeeperMovement : MonoBehaviour {

	public Shooter playerShooter;

	private Vector3 _firstPos;
	private Vector3 _lastPos;
	private float _dragDistance;

	private bool _isKicked;

	// Use this for initialization
	void Start () {
		// The swipe threshold is 5% of the screen width in pixels, using integer arithmetic; for
		// example 1080 * 5 / 100 gives 54.
		_dragDistance = Screen.width * 5 / 100;
	}
	
	// Update is called once per frame
	void Update () {
		// The kick flag is copied each frame. The opponent branch clears it after one dive, so the
		// keeper dives only once per kick.
		_isKicked = playerShooter.isKickedPlayer;

		switch(ModeSelection.chosenPlayerMode)
		{
			case "Goalkeeper":
				playerGoalie();
				break;
			case "Shooter":
				opponentGoalie();
				break;
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Ball")
		{
			GetComponent<AudioSource>().Play();
		}
	}	

	private void opponentGoalie()
	{
		if (_isKicked)
		{
			//random number generator
			int dive = Random.Range(1, 10);
			switch (dive) {
				case 1:
					GetComponent<Animation>().CrossFade("LeftCornerDive");
					break;
				case 2:
					GetComponent<Animation>().CrossFade("LeftMiddleDive");
					break;
				case 3:
					GetComponent<Animation>().CrossFade("LeftTopDive");
					break;
				case 4:
					GetComponent<Animation>().CrossFade("RightCornerDive");
					break;
				case 5:
					GetComponent<Animation>().CrossFade("RightMiddleDive");
					break;
				case 6:
					GetComponent<Animation>().CrossFade("RightTopDive");
					break;
				case 7:
					GetComponent<Animation>().CrossFade("LeftShift");
					break;
				case 8:
					GetComponent<Animation>().CrossFade("RightShift");
					break;
				case 9:
					GetComponent<Animation>().CrossFade("TopJump");
					break;
				}
				Debug.Log(dive.ToString());
				playerShooter.isKickedPlayer = false; // no more dive
			}
	}

	public void SetGoalkeeperPosition()
	{
		// Resets the keeper to a fixed point and returns it to the idle animation between kicks.
		transform.position = new Vector3(0, 0, -210);	
		transform.GetComponent<Animation>().CrossFade("idle");
	}

	//player controlled goalie for dive die
	private void playerGoalie()
	{
		Vector3 pos = Input.mousePosition;

		if (Input.GetMouseButtonDown(0))
		{
			_firstPos = pos;
			_lastPos = pos;
		}

		if(Input.GetMouseButtonUp(0))
		{
			Defend();
		}
	}

	private void Defend()
	{
		//get the distance you drag with finger
		_lastPos = Input.mousePosition;

		float posX = Mathf.Abs(_firstPos.x - _lastPos.x); // dragging on x-axis
		float posY = Mathf.Abs(_firstPos.y - _lastPos.y); // dragging on y-axis

		//It prevents weird diving
		if (posX > _dragDistance || posY > _dragDistance) // building the threshold for dragging to start
		{
			if (posX > posY) // left or right dive?
			{
				// A swipe toward lower x plays LeftMiddleDive.
				if (_firstPos.x > _lastPos.x) // point X increases drag
				{
					GetComponent<Animation>().Play("LeftMiddleDive");
				}
				else if (_firstPos.x < _lastPos.x) // point X decreases
				{
					GetComponent<Animation>().Play("RightMiddleDive");
				}
			}
			else // upper defend
			{
				// Only an upward swipe jumps. A downward swipe that is mostly vertical does
				// nothing.
				if (_firstPos.y < _lastPos.y) // drag on y-axis decreases
				{
					GetComponent<Animation>().Play("TopJump");
				}
			}
		}
	}
}
