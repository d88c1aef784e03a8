/*
 * Base of every level element. Its type is set in the inspector: bricks of every kind carry the
 * ball, and a pill is taken when the ball reaches it, through its box collider.
 */
using UnityEngine;

public class LevelElementBase : MonoBehaviour {

	public LevelElementType elementType;

	public LevelElementType getElementType () 
	{
		return elementType;
	}

	public bool isCanMoveOnElement () 
	{
		return elementType != LevelElementType.Pill;
	}

	public bool isCanTakeElement () 
	{
		return elementType == LevelElementType.Pill;
	}

	public void setBoxColliderEnabled (bool enabled) 
	{
		GetComponent<BoxCollider> ().enabled = enabled;
	}
}
