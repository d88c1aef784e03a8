/*
 * The animation the level is playing now; a heat failure tints the ball's pieces red.
 */
public enum GameAnimationType {
	None,
	HotFail
}
