/*
 * The cells around the ball, named relative to its own axes. ElementsAround keeps its elements in
 * an array laid out in this order.
 */
public enum ElementsAroundType {
	Bottom,
	BottomForward,
	BottomForwardNext,
	BottomLeft,
	BottomRight,
	Forward,
	ForwardNext,
	ForwardDoubleNext,
	Up,
	UpForward,
	UpForwardNext
}
