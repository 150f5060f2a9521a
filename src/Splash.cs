/*
 * Starts AppHelper.LoadSceneWithTime(1, 5) whenever the object is enabled.
 */
using UnityEngine;

public class Splash : MonoBehaviour {
	
    void OnEnable() {

        StartCoroutine(AppHelper.LoadSceneWithTime(1, 5));
    }
}
