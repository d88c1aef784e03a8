/*
 * Scale animations of the ball's mesh, attached to the ball's MeshParent.
 */
using UnityEngine;

public class AnimBallScale : MonoBehaviour {

	public static AnimBallScale getAnimBallScale (GameObject meshParentGO) 
	{
		return meshParentGO.AddComponent<AnimBallScale> ();
	}
}
