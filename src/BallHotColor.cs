/*
 * Tints the ball's mesh as it heats up: a hot time of 0 keeps its own colour, 1 turns it fully red.
 */
using UnityEngine;

public class BallHotColor : MonoBehaviour {

	Material material;
	Color startColor;

	public static BallHotColor getBallHotColor (GameObject ballMeshGO) 
	{
		return ballMeshGO.AddComponent<BallHotColor> ();
	}

	void Awake () 
	{
		material = GetComponent<Renderer> ().material;
		startColor = material.color;
	}

	public void setHotTime (float hotTime) 
	{
		float heat = Mathf.Clamp (hotTime, 0, 1);
		material.color = new Color (startColor.r + (1 - startColor.r) * heat, startColor.g * (1 - heat), startColor.b * (1 - heat));
	}
}
