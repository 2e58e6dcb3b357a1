public enum MoveDirection
{
	left,
	right,
	leftRight,
	up,
	down,
	upDown,
	leftDown_RightUp,
	leftUp_RightDown
}
