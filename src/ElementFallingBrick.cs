/*
 * A brick that falls away; while active the ball cannot roll onto it or round it.
 */
public class ElementFallingBrick : LevelElementBase {

	public bool active;

	public bool isActive () 
	{
		return active;
	}
}
