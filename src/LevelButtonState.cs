/*
 * How a level button shows its level: not yet reachable, the one to play next, or already played.
 */
public enum LevelButtonState {
	Locked,
	Current,
	Open
}
