/*
 * Decides which of four jump kinds the ball makes from the blocks around it, and readies any
 * pickable element on the jump's path. getParams builds an instance and calls initialize.
 * initialize stores the neighbour snapshot and picks the jump type; a springboard always forces a
 * long jump. It then switches on the box colliders of takeable elements at the cells that jump
 * type passes or lands on. Callers read the result through getJumpType.
 */
using UnityEngine;

public class BallJumpParams {

	//
	// Fields
	//

	ElementsAround elementsAround;
	BallJumpType jumpType;

	//
	// Public methods
	//

	public static BallJumpParams getParams (ElementsAround elementsAround) 
	{
		return BallJumpParams.getParams (elementsAround, false);
	}

	public static BallJumpParams getParams (ElementsAround elementsAround, bool springboardJump) 
	{
		BallJumpParams p = new BallJumpParams();
		p.initialize(elementsAround, springboardJump);
		
		return p;
	}


	public void initialize (ElementsAround elements, bool springboardJump) 
	{
		elementsAround = elements;

		if (springboardJump) 
		{
			jumpType = BallJumpType.JumpLong;
		} 
		else 
		{
			jumpType =  findJumpType ();
		}

		// Must run after jumpType is set, because the cells it checks depend on the jump type.
		checkTakeElement ();
	}

	public BallJumpType getJumpType () 
	{
		return jumpType;
	}

	//
	// Private methods
	//

	BallJumpType findJumpType () 
	{
		// Tested nearest first: a walkable block directly ahead gives a jump on the spot, one two
		// cells ahead gives a short jump, and anything else is a normal jump.
		if ( isJumpOnPlace () )
		{
			return BallJumpType.JumpOnPlace;
		}
		else if ( isJumpShort () ) 
		{
			return BallJumpType.JumpShort;
		}

		return BallJumpType.JumpNormal;
	}

	void checkTakeElement () 
	{
		if (jumpType == BallJumpType.JumpOnPlace) 
		{
			checkCanTakeElementOnPosition ( ElementsAroundType.Up );
		} 
		else if (jumpType == BallJumpType.JumpShort) 
		{
			checkCanTakeElementOnPosition ( ElementsAroundType.Forward );
			checkCanTakeElementOnPosition ( ElementsAroundType.UpForward );
		} 
		else if (jumpType == BallJumpType.JumpNormal) 
		{
			checkCanTakeElementOnPosition ( ElementsAroundType.ForwardNext );
			checkCanTakeElementOnPosition ( ElementsAroundType.UpForward );
		} 
		else if (jumpType == BallJumpType.JumpLong) 
		{
			checkCanTakeElementOnPosition ( ElementsAroundType.ForwardDoubleNext );
			checkCanTakeElementOnPosition ( ElementsAroundType.UpForward );
			checkCanTakeElementOnPosition ( ElementsAroundType.UpForwardNext );
		}
	}
	
	void checkCanTakeElementOnPosition (ElementsAroundType positionType) 
	{
		LevelElementBase element = elementsAround.getElement ( positionType );
		if (element != null && element.isCanTakeElement ()) 
		{
			element.setBoxColliderEnabled ( true );
		}
	}

	bool isJumpOnPlace () {
		
		LevelElementBase element = elementsAround.getElement ( ElementsAroundType.Forward );
		if (element != null && element.isCanMoveOnElement()) 
		{
			// A moving brick ahead does not count, so the choice falls through to the next,
			// farther test.
			if (element.getElementType () != LevelElementType.MovingBrick) 
			{
				return true;
			}
		}
		
		return false;
	}
	
	bool isJumpShort () 
	{
		LevelElementBase element = elementsAround.getElement ( ElementsAroundType.ForwardNext );
		if (element != null && element.isCanMoveOnElement()) 
		{
			if (element.getElementType () != LevelElementType.MovingBrick) 
			{
				return true;
			}
		}

		return false;
	}

}
