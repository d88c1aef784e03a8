/*
 * Wraps an array of the level elements around a cell, indexed by ElementsAroundType. It also maps
 * each of those types to a world position relative to a transform's own axes, one unit per cell,
 * rounded to the grid.
 */
using UnityEngine;

public class ElementsAround {

	//
	// Fields
	//

	LevelElementBase[] _elementsAroundMass;

	//
	// Public methods
	//
	public ElementsAround (LevelElementBase[] elementsAroundMass) 
	{
		_elementsAroundMass = elementsAroundMass;
	}
	
	/// <summary>
	/// -1 marks the count as not yet computed; the enum is counted once and then cached.
	/// </summary>
	static int elementsCount = -1;

	public static int getElementsCount () 
	{
		if (elementsCount == -1) 
		{
			elementsCount = System.Enum.GetValues(typeof(ElementsAroundType)).Length;
		}

		return elementsCount;
	}

	public static ElementsAround getElementsAround (LevelElementBase[] elementsAroundMass) 
	{
		return new ElementsAround(elementsAroundMass);
	}

	public static Vector3 getPositionAround (Transform elementTransform, ElementsAroundType type) 
	{
		Vector3 p;
		
		// Offsets use the transform's local axes, so for an object at the origin facing +Z with +Y
		// up, UpForwardNext is (0, 1, 2) and BottomLeft is (-1, -1, 0).
		if (type == ElementsAroundType.Bottom) 
		{
			p = elementTransform.position - elementTransform.up;
		}
		else if (type == ElementsAroundType.BottomForward) 
		{
			p = elementTransform.position - elementTransform.up + elementTransform.forward;
		}
		else if (type == ElementsAroundType.BottomForwardNext) 
		{
			p = elementTransform.position - elementTransform.up + 2 * elementTransform.forward;
		}

		else if (type == ElementsAroundType.BottomLeft) 
		{
			p = elementTransform.position - elementTransform.up - elementTransform.right;
		}
		else if (type == ElementsAroundType.BottomRight) 
		{
			p = elementTransform.position - elementTransform.up + elementTransform.right;
		}
		
		else if (type == ElementsAroundType.Forward) 
		{
			p = elementTransform.position + elementTransform.forward;
		}
		else if (type == ElementsAroundType.ForwardNext) 
		{
			p = elementTransform.position + 2 * elementTransform.forward;
		}
		else if (type == ElementsAroundType.ForwardDoubleNext) 
		{
			p = elementTransform.position + 3 * elementTransform.forward;
		}
		
		
		else if (type == ElementsAroundType.Up) 
		{
			p = elementTransform.position + elementTransform.up;
		}
		else if (type == ElementsAroundType.UpForward) 
		{
			p = elementTransform.position + elementTransform.up + elementTransform.forward;
		}
		else if (type == ElementsAroundType.UpForwardNext) 
		{
			p = elementTransform.position + elementTransform.up + 2 * elementTransform.forward;
		}
		
		else 
		{
			// An unlisted type logs an error and falls back to the element's own rounded position.
			SLog.logError ("ElementsAround.getPositionAround(): unknown ElementsAroundType == " + type);
			
			p = elementTransform.position;
		}
		
		return SimpleOperations.getRoundedVector ( p );
	}

	public LevelElementBase getElement (ElementsAroundType type) 
	{
		// The array must be laid out in the enum's integer order, with a slot for each value
		// counted by getElementsCount.
		int id = (int)type;

		return _elementsAroundMass[id];
	}

	public bool isPlaceFree (ElementsAroundType type) 
	{
		int id = (int)type;

		// Only a null slot counts as free.
		if (_elementsAroundMass[id] != null) 
		{
			return false;
		}

		return true;
	}

}
