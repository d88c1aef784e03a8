/*
 * Rounds each component of a Vector3 to the nearest whole number.
 */
using UnityEngine;


public class SimpleOperations : MonoBehaviour {
	
	/// <summary>
	/// Vector3 is a struct passed by value, so both branches return the same rounded values and the
	/// caller's vector is never changed; Mathf.Round sends halves to the even neighbour (2.5 gives
	/// 2).
	/// </summary>
	public static Vector3 getRoundedVector(Vector3 vector, bool createNew = false)
	{
		if (createNew) {
			vector.x = Mathf.Round (vector.x);
			vector.y = Mathf.Round (vector.y);
			vector.z = Mathf.Round (vector.z);

			return vector;
		} else {

			Vector3 _vector = new Vector3 (Mathf.Round (vector.x)
										  , Mathf.Round (vector.y)
										  , Mathf.Round (vector.z));
			
			return _vector;
		}
	}
}
