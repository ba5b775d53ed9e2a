/*
 * Serializes ExpectedType values: Read pulls from a ProtoReader, and Write pushes to a
 * ProtoWriter.
 */
namespace ProtoBuf.Serializers
{
	using System;

	internal interface IProtoSerializer
	{
		Type ExpectedType { get; }

		bool RequiresOldValue { get; }

		bool ReturnsValue { get; }

		object Read(object value, ProtoReader source);

		void Write(object value, ProtoWriter dest);
	}
}
