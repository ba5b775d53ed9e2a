using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One entry of ResPlayerAttributeChangeMessage.ability. The client reads no field of it.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayerAttributeChanged")]
    public class PlayerAttributeChanged : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
