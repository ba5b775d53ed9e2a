/*
 * Holds a response for protobuf-net: msgID preset to Protos_Zone.ResCanEnterZone, optional
 * sendFrom and sendTo, and a required long zoneId. The serializer maps each property to its
 * ProtoMember tag, so renaming a property leaves the wire format alone, but changing a tag number
 * does not. Readers fill a new instance tag by tag, keeping unknown tags in the extension object.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResCanEnterZoneMessage")]
    public class ResCanEnterZoneMessage : IExtensible
    {

        public ResCanEnterZoneMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResCanEnterZone;
        
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResCanEnterZone)]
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
        
        /// <summary>
        /// The DefaultValue of 0 lets protobuf-net skip tag 3 when sendTo is 0, so a reader sees 0
        /// either way.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        private long _zoneId;
        
        /// <summary>
        /// zoneId is a long under a required tag, so 0 is still sent, and a large id such as 2^40
        /// takes six varint bytes after key 0x20.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"zoneId", DataFormat = DataFormat.TwosComplement)]
        public long zoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
