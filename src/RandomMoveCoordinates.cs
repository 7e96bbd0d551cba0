/// <summary>
/// Which axes a random move uses: none, one plane, or all three.
/// </summary>
public enum RandomMoveCoordinates
{
	None,
	XY,
	XZ,
	YZ,
	XYZ
}
