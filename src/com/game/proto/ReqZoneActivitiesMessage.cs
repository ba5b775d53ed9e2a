/*
 * Holds one request message for protobuf-net: a message-kind field preset to
 * Protos_Zone.ReqZoneActivities, the optional long routing pair sendFrom and sendTo, and a
 * required int activeModelID. The serializer reads and writes the properties by their ProtoMember
 * tags 1 to 4, so the tag numbers, not the property order, set the wire layout. A caller creates
 * the instance, sets activeModelID and the routing fields, and then serializes it. Fields met
 * while reading that have no tag here are kept in the extension object.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ReqZoneActivitiesMessage")]
    public class ReqZoneActivitiesMessage : IExtensible
    {

        public ReqZoneActivitiesMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ReqZoneActivities;
        
        /// <summary>
        /// The default matches the field initializer, so protobuf-net leaves tag 1 out while msgID
        /// is unchanged, and a reader that finds no tag 1 keeps ReqZoneActivities from the
        /// initializer.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ReqZoneActivities)]
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        public Protos_Zone msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _sendFrom = default(long);
        
        [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }
        private long _sendTo = default(long);
        
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        private int _activeModelID;
        
        /// <summary>
        /// Being required, tag 4 is written even when it is 0; key byte 0x20 plus a value byte of
        /// 0x00 costs two bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"activeModelID", DataFormat = DataFormat.TwosComplement)]
        public int activeModelID
        {
            get { return _activeModelID; }
            set { _activeModelID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
