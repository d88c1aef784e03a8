/*
 * Classifies the ball's next roll from a snapshot of neighbouring cells and, when the ball is on a
 * moving brick, finds the block it will rest on afterwards. initialize first picks the move type.
 * It tries a plain roll forward, then a roll over the outer edge of the cube below, then a climb
 * onto the face of the block ahead, and finally Impossible. The first two also enable the collider
 * of a takeable element at the target cell. Only after the type is set does findLinkedElement
 * choose the supporting block for it.
 */
using UnityEngine;

public class BallMoveParams {

	ElementsAround elementsAround;
	BallMoveType moveType;
	LevelElementBase linkedElement;

	public static BallMoveParams getParams (ElementsAround elementsAround, bool onMovingBrick) 
	{
		BallMoveParams p = new BallMoveParams();
		p.initialize(elementsAround, onMovingBrick);
		
		return p;
	}

	public void initialize (ElementsAround elements, bool onMovingBrick) 
	{
		elementsAround = elements;
		moveType = findMoveType ();

		if (onMovingBrick) 
		{
			// Stays null when the ball is not on a moving brick, and findLinkedElement itself
			// returns null for the inside and impossible moves.
			linkedElement = findLinkedElement ();
		}
	}

	public BallMoveType getMoveType () 
	{
		return moveType;
	}

	public LevelElementBase getLinkedElement () 
	{
		return linkedElement;
	}


	BallMoveType findMoveType () 
	{
		// Worked case: a walkable block straight ahead fails both the plain roll and the outside
		// roll, so the move becomes MoveOnCubeInside, or Impossible if that block is an active
		// falling brick.
		if ( isCanMoveForward () ) 
		{
			checkCanTakeElementOnPosition(ElementsAroundType.Forward);
			return BallMoveType.MoveSimple;
		}
		else if ( isCanMoveOnCubeOutside () )
		{
			checkCanTakeElementOnPosition(ElementsAroundType.BottomForward);
			return BallMoveType.MoveOnCubeOutside;
		}
		else if ( isCanMoveOnCubeInside () )
		{
			return BallMoveType.MoveOnCubeInside;
		}

		return BallMoveType.Impossible;
	}

	LevelElementBase findLinkedElement () 
	{
		if (moveType == BallMoveType.MoveSimple) 
		{
			return elementsAround.getElement(ElementsAroundType.BottomForward);
		} 
		else if (moveType == BallMoveType.MoveOnCubeOutside) 
		{
			return elementsAround.getElement(ElementsAroundType.Bottom);
		}

		return null;
	}
	
	void checkCanTakeElementOnPosition (ElementsAroundType positionType) 
	{
		LevelElementBase element = elementsAround.getElement ( positionType );
		if (element != null && element.isCanTakeElement ()) 
		{
			element.setBoxColliderEnabled ( true );
		}
	}
	
	
	bool isCanMoveForward () 
	{
		LevelElementBase element = elementsAround.getElement ( ElementsAroundType.Forward );
		if (element != null && element.isCanMoveOnElement()) 
		{
			return false;
		}

		element = elementsAround.getElement ( ElementsAroundType.BottomForward );
		if (element != null && element.isCanMoveOnElement()) 
		{
			return true;
		}

		return false;
	}

	bool isCanMoveOnCubeOutside () 
	{
		// Wrapping round the edge is only chosen when none of these four cells holds a walkable
		// block.
		if ( isCanMoveOnPlace( ElementsAroundType.BottomForward ) 
		    	|| isCanMoveOnPlace( ElementsAroundType.Forward )
				|| isCanMoveOnPlace( ElementsAroundType.BottomLeft )
				|| isCanMoveOnPlace( ElementsAroundType.BottomRight ) )
		{
			return false;
		}

		LevelElementBase element = elementsAround.getElement ( ElementsAroundType.Bottom );
		if (element != null && element.isCanMoveOnElement()) 
		{
			if (element.getElementType () == LevelElementType.FallingBrick) 
			{
				ElementFallingBrick falling = (ElementFallingBrick)element;
				if (falling.isActive()) 
				{
					return false;
				}
			}

			return true;
		}

		return false;
	}

	bool isCanMoveOnCubeInside () 
	{
		LevelElementBase element = elementsAround.getElement ( ElementsAroundType.Forward );
		if (element != null && element.isCanMoveOnElement()) 
		{
			if (element.getElementType () == LevelElementType.FallingBrick) 
			{
				ElementFallingBrick falling = (ElementFallingBrick)element;
				if (falling.isActive()) 
				{
					return false;
				}
			}
			
			return true;
		}
		
		return false;
	}


	bool isCanMoveOnPlace (ElementsAroundType type) 
	{
		// An empty slot reports false here, which also keeps the getElement result below non-null.
		if ( elementsAround.isPlaceFree ( type ) ) 
		{
			return false;
		}

		LevelElementBase element = elementsAround.getElement ( type );
		if (element.isCanMoveOnElement ()) 
		{
			return true;
		}

		return false;
	}



}
