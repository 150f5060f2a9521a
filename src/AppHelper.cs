/*
 * Static coroutines that wait a delay and then load a scene, by build index or by name, once it
 * can be streamed. If it can't be and no load is running, they log an error and stop. Callers run
 * them with StartCoroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public sealed class AppHelper : MonoBehaviour {

	public static IEnumerator LoadSceneWithTime(int level, float waitTime) {

		yield return new WaitForSeconds(waitTime);

		while (!Application.CanStreamedLevelBeLoaded (level)) {
			if (!Application.isLoadingLevel)
			{
				Debug.LogError ("You are lacking scenes in the settings!");
				yield break;
			}
			// Yielding a plain value resumes the loop on the next frame, not after waitTime.
			yield return waitTime;
		}

		Application.LoadLevel(level);
		yield break;
	}

	// Passing string values
	public static IEnumerator LoadSceneWithTime(string name, float waitTime) {
		yield return new WaitForSeconds(waitTime);
		
		while (!Application.CanStreamedLevelBeLoaded (name))
		{
			if (!Application.isLoadingLevel) {
				Debug.LogError ("You are lacking scenes in the settings!");
				yield break;
			}
			yield return waitTime;
		}
		
		Application.LoadLevel(name);
		yield break;
	}	
	
	public static void QuitApplication()
	{
		Application.Quit();
	}
}
