/*
 * Protocol buffer wire types 0–5, plus None and SignedVariant, which fall outside that range.
 */
namespace ProtoBuf
{
	using System;

	public enum WireType
	{
		None = -1,
		Variant,
		Fixed64,
		String,
		StartGroup,
		EndGroup,
		Fixed32,
		SignedVariant = 8
	}
}
