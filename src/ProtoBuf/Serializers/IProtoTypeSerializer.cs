/*
 * Adds type-level work to IProtoSerializer: creating instances from a ProtoReader, and callbacks
 * chosen by TypeModel.CallbackType.
 */
namespace ProtoBuf.Serializers
{
	using ProtoBuf.Meta;

	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);

		bool CanCreateInstance();

		object CreateInstance(ProtoReader source);

		bool HasCallbacks(TypeModel.CallbackType callbackType);
	}
}
