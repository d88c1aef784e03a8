/*
 * The four jump kinds that BallJumpParams picks between.
 */
public enum BallJumpType {
	JumpOnPlace,
	JumpShort,
	JumpNormal,
	JumpLong
}
