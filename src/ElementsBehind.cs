/*
 * Lists the 30 rounded grid cells behind a transform, 2 deep, 5 wide and 3 high.
 */
using UnityEngine;

public class ElementsBehind : MonoBehaviour {

	public const int ELEMENTS_COUNT = 30;

	public static Vector3[] getPositionsBehind (Transform elementTransform)
	{
		Vector3[] positions = new Vector3[ELEMENTS_COUNT];

		Vector3 currentPosition = elementTransform.position;
		Vector3 forward = elementTransform.forward;
		Vector3 right = elementTransform.right;
		Vector3 up = elementTransform.up;

		int counter = 0;

		for (int p = 1; p <= 2; p++) 
		{
			for (int r = -2; r <= 2; r++) 
			{
				for (int u = 0; u <= 2; u++) 
				{
					// Order runs depth, then side, then height, so index 0 is one back, two left
					// and level, and index 29 is two back, two right and two up.
					Vector3 pos = currentPosition - p * forward + r * right + u * up;
					positions[counter] = SimpleOperations.getRoundedVector ( pos );
					counter ++;
				}
			}
		}

		
		return positions;
	}

}
