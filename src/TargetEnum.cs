/// <summary>
/// Five adjustable values: height, distance, pan along X and Y, and pivot.
/// </summary>
public enum TargetEnum
{
	Height,
	Distance,
	PanX,
	PanY,
	Pivot
}
