/*
 * Play directions valued -1, 0 and 1, so Toggle is the zero default.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward
	}
}
