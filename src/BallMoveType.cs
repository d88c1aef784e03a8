/*
 * The roll kinds that BallMoveParams picks between.
 */
public enum BallMoveType {
	MoveSimple,
	MoveOnCubeOutside,
	MoveOnCubeInside,
	Impossible
}
