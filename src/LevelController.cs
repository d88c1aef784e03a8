/*
 * Runs a level scene: at Start it turns the Ball under StartObject into the player ball. Every
 * trigger contact of the ball comes here: a takeable element is taken (hidden), a pill also starts
 * the ball's pill animation, and the exit starts the exit animation.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public GameObject StartObject;

	ElementBall ball;

	void Start () 
	{
		ball = ElementBall.getElementBall (StartObject, this);
	}

	public void onBallCollision (Collider other) 
	{
		LevelElementBase element = other.GetComponent<LevelElementBase> ();

		if (element != null && element.isCanTakeElement ()) 
		{
			element.gameObject.SetActive (false);

			if (element.getElementType () == LevelElementType.Pill) 
			{
				ball.onPillRecieved ();
			}
		}
		else if (other.GetComponent<ExitParts> () != null) 
		{
			ball.partsHolder.ExitAnimation ();
		}
	}
}
