/*
 * At startup, clears the rate-prompt flag, adds one to the stored launch count that MainMenu
 * reads, enables multi-touch and keeps the screen awake. After two seconds it loads the scene at
 * build index 1.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	float lifeTime = 2f;
	int menuSceneIndex = 1;

	void Start () {
		PlayerPrefs.SetInt ("RateShown", 0);
		int launchCount = PlayerPrefs.GetInt ("LaunchCount", 0);
		PlayerPrefs.SetInt ("LaunchCount", launchCount + 1);

		Input.multiTouchEnabled = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		StartCoroutine (loadMainMenu ());
	}

	IEnumerator loadMainMenu(){

		yield return new WaitForSeconds(lifeTime);		
		SceneManager.LoadScene (menuSceneIndex);	
	}	
}
