/// <summary>
/// World curvature directions. Each bottom curve sits between its top curve and the other bottom
/// curve, so CurvatureController's ±1 step from a bottom curve always lands on a valid member.
/// </summary>
public enum CurveTypes
{
	RightTop,
	RightBottom,
	LeftBottom,
	LeftTop
}
