/*
 * Holds a response for protobuf-net: msgID preset to Protos_Zone.ResZoneTimeLife, optional
 * sendFrom and sendTo, and two required ints, zoneModelid and surplusTime. The caller sets both
 * ints and serializes. Because both are required, they appear on the wire even when they are 0,
 * while the header fields are dropped at their default values. Unknown tags read from the wire go
 * into the extension object.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResZoneTimeLifeMessage")]
    public class ResZoneTimeLifeMessage : IExtensible
    {

        public ResZoneTimeLifeMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResZoneTimeLife;
        
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResZoneTimeLife)]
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
        private int _zoneModelid;
        
        /// <summary>
        /// Required int under key 0x20, written even when 0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"zoneModelid", DataFormat = DataFormat.TwosComplement)]
        public int zoneModelid
        {
            get { return _zoneModelid; }
            set { _zoneModelid = value; }
        }
        private int _surplusTime;
        
        /// <summary>
        /// Key 0x28; surplusTime 3600 encodes as 0x28 0x90 0x1C, and a negative value would take
        /// ten bytes because int varints are sign-extended.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"surplusTime", DataFormat = DataFormat.TwosComplement)]
        public int surplusTime
        {
            get { return _surplusTime; }
            set { _surplusTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
