/// <summary>
/// The axis RotationAnimation turns around.
/// </summary>
public enum AxisnType
{
	x,
	y,
	z
}
