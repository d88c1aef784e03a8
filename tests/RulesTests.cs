/*
 * Checks how the ball's surroundings are turned into positions, move types and jump types. Element
 * builds a level element with its collider switched off, and Around places such elements in an
 * array indexed by ElementsAround type, with unset slots left null as empty cells. Move and Jump
 * classify those arrays. Taken reports whether classification switched an element's collider back
 * on. Most tests start with EngineHost.Reset so engine state left by other tests does not leak in.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using T = ElementsAroundType;

public class RulesTests
{
	static LevelElementBase Element(LevelElementType type, bool active = false)
	{
		GameObject go = new GameObject(type.ToString());
		// The collider starts disabled so that Taken can see whether classifying a move or jump
		// enabled it.
		go.AddComponent<BoxCollider>().enabled = false;
		// Only FallingBrick gets the ElementFallingBrick subclass, which carries the active flag;
		// every other type uses the base component.
		LevelElementBase element = type == LevelElementType.FallingBrick ? go.AddComponent<ElementFallingBrick>() : go.AddComponent<LevelElementBase>();
		if (element is ElementFallingBrick falling)
			falling.active = active;
		element.elementType = type;
		return element;
	}

	static ElementsAround Around(params (T at, LevelElementBase element)[] cells)
	{
		// Slots left unset stay null and count as empty cells.
		LevelElementBase[] mass = new LevelElementBase[ElementsAround.getElementsCount()];
		foreach ((T at, LevelElementBase element) in cells)
			mass[(int)at] = element;
		return ElementsAround.getElementsAround(mass);
	}

	/// <summary>
	/// Passes false for the flag; the linked-element checks below show that false leaves
	/// getLinkedElement null.
	/// </summary>
	static BallMoveType Move(params (T, LevelElementBase)[] cells) => BallMoveParams.getParams(Around(cells), false).getMoveType();

	static BallJumpType Jump(params (T, LevelElementBase)[] cells) => BallJumpParams.getParams(Around(cells)).getJumpType();

	static bool Taken(LevelElementBase pill) => pill.GetComponent<BoxCollider>().enabled;

	[Fact]
	public void PositionsAroundFollowTheTransformsAxes()
	{
		EngineHost.Reset();
		Transform origin = new GameObject("Ball").transform;
		// With an untransformed origin, UpForwardNext sits at (0, 1, 2) and BottomLeft at (-1, -1,
		// 0).
		Assert.Equal("(0, 1, 2)", ElementsAround.getPositionAround(origin, T.UpForwardNext).ToString());
		Assert.Equal("(-1, -1, 0)", ElementsAround.getPositionAround(origin, T.BottomLeft).ToString());
		// After a 90 degree turn about y, forward points along +x, so ForwardDoubleNext lands at
		// (3, 0, 0).
		origin.Rotate(0, 90, 0);
		Assert.Equal("(3, 0, 0)", ElementsAround.getPositionAround(origin, T.ForwardDoubleNext).ToString());
	}

	[Fact]
	public void MovesAreClassifiedFromTheCellsAround()
	{
		EngineHost.Reset();
		LevelElementBase pill = Element(LevelElementType.Pill), brick = Element(LevelElementType.Brick);
		// A pill ahead with a brick under it still gives a simple move, and the move takes the
		// pill.
		Assert.Equal(BallMoveType.MoveSimple, Move((T.Forward, pill), (T.BottomForward, brick)));
		Assert.True(Taken(pill));
		// A brick only below, with nothing ahead, gives a move over the cube's outside edge.
		Assert.Equal(BallMoveType.MoveOnCubeOutside, Move((T.Bottom, brick)));
		Assert.Equal(BallMoveType.Impossible, Move((T.Bottom, brick), (T.BottomLeft, brick)));
		// An active falling brick blocks a move, whether it is below or ahead, while an inactive
		// one ahead gives an inside move.
		Assert.Equal(BallMoveType.Impossible, Move((T.Bottom, Element(LevelElementType.FallingBrick, true))));
		Assert.Equal(BallMoveType.MoveOnCubeInside, Move((T.Forward, Element(LevelElementType.FallingBrick))));
		Assert.Equal(BallMoveType.Impossible, Move((T.Forward, Element(LevelElementType.FallingBrick, true))));
		// No cells at all means nothing to roll on, so the move is impossible.
		Assert.Equal(BallMoveType.Impossible, Move());
		LevelElementBase below = Element(LevelElementType.MovingBrick);
		// With the flag true, the element below is linked, unless a brick lies below-forward,
		// which is linked instead.
		Assert.Same(below, BallMoveParams.getParams(Around((T.Bottom, below)), true).getLinkedElement());
		Assert.Same(brick, BallMoveParams.getParams(Around((T.Bottom, below), (T.BottomForward, brick)), true).getLinkedElement());
		Assert.Null(BallMoveParams.getParams(Around((T.Bottom, below), (T.BottomForward, brick)), false).getLinkedElement());
	}

	[Fact]
	public void JumpsAreClassifiedFromTheCellsAround()
	{
		EngineHost.Reset();
		LevelElementBase brick = Element(LevelElementType.Brick), moving = Element(LevelElementType.MovingBrick);
		// A brick ahead gives a jump in place, a moving brick ahead with a brick next gives a
		// short jump, and two moving bricks give a normal jump.
		Assert.Equal(BallJumpType.JumpOnPlace, Jump((T.Forward, brick)));
		Assert.Equal(BallJumpType.JumpShort, Jump((T.Forward, moving), (T.ForwardNext, brick)));
		Assert.Equal(BallJumpType.JumpNormal, Jump((T.Forward, moving), (T.ForwardNext, moving)));
		LevelElementBase pill = Element(LevelElementType.Pill), other = Element(LevelElementType.Pill);
		// A normal jump takes only the pill at ForwardNext, not the one at ForwardDoubleNext.
		Assert.Equal(BallJumpType.JumpNormal, Jump((T.ForwardNext, pill), (T.ForwardDoubleNext, other)));
		Assert.True(Taken(pill));
		Assert.False(Taken(other));
		// With the flag true, a brick ahead and a pill up-forward-next give a long jump, which
		// takes that pill.
		Assert.Equal(BallJumpType.JumpLong, BallJumpParams.getParams(Around((T.Forward, brick), (T.UpForwardNext, other)), true).getJumpType());
		Assert.True(Taken(other));
	}

	[Fact]
	public void CellsBehindAreThirtyRoundedPositionsAndHalvesRoundToEven()
	{
		EngineHost.Reset();
		Transform ball = new GameObject("Ball").transform;
		// x = 0.2 is off-grid, so the behind positions are rounded.
		ball.localPosition = new Vector3(0.2f, 0, 0);
		Vector3[] behind = ElementsBehind.getPositionsBehind(ball);
		// All thirty positions must be distinct.
		Assert.Equal(ElementsBehind.ELEMENTS_COUNT, behind.Select(p => p.ToString()).Distinct().Count());
		Assert.Equal("(-2, 0, -1)", behind[0].ToString());
		Assert.Equal("(2, 2, -2)", behind[29].ToString());
		// Halves go to the nearest even integer: 2.5 becomes 2, -0.5 becomes 0, and -1.5 becomes
		// -2.
		Assert.Equal("(2, 0, -2)", SimpleOperations.getRoundedVector(new Vector3(2.5f, -0.5f, -1.5f)).ToString());
	}
}
