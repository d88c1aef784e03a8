/*
 * Marks the level's exit; the ball's pieces fall along its up axis.
 */
using UnityEngine;

public class ExitParts : MonoBehaviour {
}
