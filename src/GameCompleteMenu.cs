/*
 * On OK, hides the menu elements, shows a loading view and loads the MainMenu scene asynchronously
 * while stretching a progress bar.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameCompleteMenu : MonoBehaviour {

	public GameObject Loading;
	public GameObject Elements;

	public Image LoadingProgress;

	string mainMenuSceneName = "MainMenu";

	public void OnOkButton()
	{		
		Elements.SetActive(false);
		Loading.SetActive(true);
		StartCoroutine(LoadLevel(mainMenuSceneName));
	}

	IEnumerator LoadLevel(string name){

		AsyncOperation ao = SceneManager.LoadSceneAsync(name);
		
		while (!ao.isDone) 
		{
			// Async progress stays at 0.9 until the scene activates, so dividing by 0.9 fills the
			// bar: 0.45 gives half width.
			LoadingProgress.transform.localScale = new Vector3 (ao.progress / 0.9f, 1, 1);
			yield return null;
		}
	}	
}
