/*
 * Tells which game animation is playing now.
 */
using UnityEngine;

public class GameAnimationManager : MonoBehaviour {

	public GameAnimationType animationNowType = GameAnimationType.None;

	public GameAnimationType getAnimationNowType () 
	{
		return animationNowType;
	}
}
