using System.Collections;
using UnityEngine;

/// <summary>
/// The menu Animator's part: the team screen shows while the ToTeamSelection bool is set.
/// </summary>
public class MenuAnimation : MonoBehaviour {

	public GameObject teamScreen;

	void Update() {
		bool show = GetComponent<Animator>().GetBool("ToTeamSelection");
		if (show != teamScreen.activeInHierarchy) {
			teamScreen.SetActive(show);
		}
	}
}

/// <summary>
/// The physics engine's part, one plain rule instead of a simulation: 1 s after the ball gets a
/// velocity v, an off-target ball (|v.x| > v.z or v.y > v.z) strikes the bar (v.y the reason) or
/// the post when within 1.2 v.z, then enters NonZone; else its side is left below -0.2 v.z, right
/// above 0.2 v.z, middle between, and the keeper's clip covers left (Left...Dive), right
/// (Right...Dive) or the middle (any other): covered, the keeper is touched; not, a goal.
/// </summary>
public class BallFlight : MonoBehaviour {

	public GameObject keeper;
	public GameObject goalpost;
	public Collider goalLine;
	public Collider nonZone;
	public Collider bar;

	bool _flying;

	void Update() {
		if (GetComponent<Rigidbody>().velocity.Equals(Vector3.zero)) {
			_flying = false;
		} else if (!_flying) {
			_flying = true;
			StartCoroutine(Land());
		}
	}

	IEnumerator Land() {
		yield return new WaitForSeconds(1);
		Vector3 v = GetComponent<Rigidbody>().velocity;

		if (Mathf.Abs(v.x) > v.z || v.y > v.z) {
			if (Mathf.Abs(v.x) <= 1.2f * v.z && v.y <= 1.2f * v.z) {
				if (v.y > v.z) {
					gameObject.SendMessage("OnTriggerEnter", bar);
				} else {
					gameObject.SendMessage("OnCollisionEnter", new Collision(goalpost));
				}
			}
			gameObject.SendMessage("OnTriggerEnter", nonZone);
			yield break;
		}

		int side = v.x < -0.2f * v.z ? -1 : v.x > 0.2f * v.z ? 1 : 0;
		string clip = keeper.GetComponent<Animation>().playing ?? "";
		int covered = !clip.EndsWith("Dive") ? 0 : clip.StartsWith("Left") ? -1 : clip.StartsWith("Right") ? 1 : 0;
		if (covered == side) {
			keeper.SendMessage("OnCollisionEnter", new Collision(gameObject));
		} else {
			gameObject.SendMessage("OnTriggerEnter", goalLine);
		}
	}
}
