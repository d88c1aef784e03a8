/*
 * A brick that moves back and forth between its start position and start + moveOffset, taking
 * moveTime seconds each way. A ball linked to it is told after every move, so it can follow.
 */
using UnityEngine;

public class ElementMovingBrick : LevelElementBase {

	public Vector3 moveOffset;
	public float moveTime = 2.0f;

	Vector3 startPosition;
	float time;
	ElementBall ball;

	void Start () 
	{
		startPosition = transform.position;
	}

	void Update () 
	{
		time += Time.deltaTime;

		// 0 to 1 on the way out, 1 to 0 on the way back.
		float phase = (time / moveTime) % 2;
		float part = phase <= 1 ? phase : 2 - phase;
		transform.position = startPosition + moveOffset * part;

		if (ball != null) 
		{
			ball.onMovingBrickChangePosition ();
		}
	}

	public Transform getTransform () 
	{
		return transform;
	}

	public void setBall (ElementBall linkedBall) 
	{
		ball = linkedBall;
	}
}
