using ProtoBuf;
using System;

namespace com.game.proto
{
    /// <summary>
    /// A goods entry of a roll push (ResPushRollsMessage.equip). It travels with the field layout
    /// of ItemAttribute and declares no fields of its own: protobuf-net keeps every field it reads
    /// in the extension object, so nothing of the item is lost.
    /// </summary>
    [Serializable, ProtoContract(Name="Goods")]
    public class Goods : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Reads the same bytes as an ItemAttribute, so the client's Goods.SetBaseInfo can take a
        /// roll entry directly. A null entry gives null.
        /// </summary>
        public static implicit operator ItemAttribute(Goods goods)
        {
            if (goods == null)
            {
                return null;
            }
            return Serializer.ChangeType<Goods, ItemAttribute>(goods);
        }
    }
}
