/*
 * Holds a response for protobuf-net whose layout mirrors ReqZoneActivitiesMessage. Its msgID is
 * preset to Protos_Zone.ResZoneActivities and it carries the optional sendFrom and sendTo and a
 * required int activeModelID under tag 4. Only msgID's initializer and default distinguish it on
 * the wire. A reader that gets no tag 1 still marks the instance as ResZoneActivities.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResZoneActivitiesMessage")]
    public class ResZoneActivitiesMessage : IExtensible
    {

        public ResZoneActivitiesMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResZoneActivities;
        
        /// <summary>
        /// Tag 1 is skipped on write while msgID equals this default, so changing only the
        /// initializer without this attribute would make the two disagree for omitted fields.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResZoneActivities)]
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        public Protos_Zone msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _sendFrom = default(long);
        
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement)]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }
        private long _sendTo = default(long);
        
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        private int _activeModelID;
        
        /// <summary>
        /// Required, so activeModelID is always written; the value 150 encodes as 0x20 0x96 0x01.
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
