/*
 * Length-prefix styles, from no prefix to fixed 32-bit big-endian.
 */
namespace ProtoBuf
{
	public enum PrefixStyle
	{
		None,
		Base128,
		Fixed32,
		Fixed32BigEndian
	}
}
