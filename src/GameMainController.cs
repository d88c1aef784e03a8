/*
 * Knows which world and level this scene is. Start records them as the last played; setGameEnd
 * marks the return to the menu, opens the next level when this one was the newest open level, and
 * loads the GameComplete scene once the exit animation has played.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMainController : MonoBehaviour {

	public const int LEVELS_IN_WORLD = 31;

	public int World;
	public int Level;

	float exitAnimationTime = 5.5f;
	string gameCompleteSceneName = "GameComplete";

	void Start () 
	{
		GameSettings.lastPlayedWorld = World;
		GameSettings.lastPlayedLevel = Level;
	}

	public void setGameEnd () 
	{
		GameSettings.cameFromLevel = true;

		if (World == GameSettings.OpenWorlds && Level == GameSettings.OpenLevels) 
		{
			if (Level < LEVELS_IN_WORLD) 
			{
				GameSettings.OpenLevels = Level + 1;
			} 
			else 
			{
				GameSettings.OpenWorlds = World + 1;
				GameSettings.OpenLevels = 1;
			}
		}

		StartCoroutine (loadGameComplete ());
	}

	IEnumerator loadGameComplete () 
	{
		yield return new WaitForSeconds (exitAnimationTime);
		SceneManager.LoadScene (gameCompleteSceneName);
	}
}
