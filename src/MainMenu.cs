/*
 * Drives a parent Animator's bool parameters to switch menu panels. It assumes Start has cached
 * the Animator before any transition call.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	Animator _anim;

	// Use this for initialization
	void Start () {
		_anim = GetComponentInParent<Animator>();
	}

	IEnumerator ToEmpty()
	{
		yield return new WaitForSeconds(1f);

		_anim.SetBool("IsEmpty", true);
	}

	public void TransitionTo(string name)
	{
		_anim.SetBool("IsEmpty", false);
		_anim.SetBool(name, true);
	}

	public void TransitionPlayMode()
	{
		_anim.SetBool("ToPlayMode", false);
		_anim.SetBool("ToPlayerMode", true);
	}

	public void TransitionTeamSel()
	{
		_anim.SetBool("ToPlayerMode", false);
		_anim.SetBool("ToTeamSelection", true);
	}
	
	/// <summary>
	/// Clears the panel's flag only if it is set. One second later ToEmpty sets IsEmpty, which
	/// TransitionTo clears again.
	/// </summary>
	public void TransitionFrom(string name)
	{
		if (_anim.GetBool(name)) {
			_anim.SetBool(name, false);
			StartCoroutine(ToEmpty());
		}
	}
}
