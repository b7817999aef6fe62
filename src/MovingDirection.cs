public enum MovingDirection
{
	None,
	Left,
	Right
}
