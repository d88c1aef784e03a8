/*
 * What a level element is: bricks carry the ball, a pill is taken.
 */
public enum LevelElementType {
	Brick,
	MovingBrick,
	FallingBrick,
	Pill
}
