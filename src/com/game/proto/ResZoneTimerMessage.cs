/*
 * Holds a response for protobuf-net: msgID preset to Protos_Zone.ResZoneTimer, optional sendFrom
 * and sendTo, then the payload. The payload is a required long zoneid, required ints zoneModelid,
 * monstrssum, monstrsnum, surplustime and status, an optional int deathnum, and a repeated list of
 * ZoneMonstrInfo. The caller sets the scalars and adds ZoneMonstrInfo entries through the list
 * getter before serializing. The reader rebuilds them tag by tag, appending list entries in order.
 * Any tag this contract does not declare is kept in the extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResZoneTimerMessage")]
    public class ResZoneTimerMessage : IExtensible
    {

        public ResZoneTimerMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResZoneTimer;
        
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResZoneTimer)]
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
        
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        private long _zoneid;
        
        /// <summary>
        /// zoneid is a long, unlike zoneModelid below, which is an int, so ids above int range fit
        /// only here.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"zoneid", DataFormat = DataFormat.TwosComplement)]
        public long zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private int _zoneModelid;
        
        [ProtoMember(5, IsRequired = true, Name = @"zoneModelid", DataFormat = DataFormat.TwosComplement)]
        public int zoneModelid
        {
            get { return _zoneModelid; }
            set { _zoneModelid = value; }
        }
        private int _monstrssum;
        
        /// <summary>
        /// Required, so monstrssum and monstrsnum are both sent on each message even when 0; each
        /// uses one key byte plus its varint.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"monstrssum", DataFormat = DataFormat.TwosComplement)]
        public int monstrssum
        {
            get { return _monstrssum; }
            set { _monstrssum = value; }
        }
        private int _monstrsnum;
        
        [ProtoMember(7, IsRequired = true, Name = @"monstrsnum", DataFormat = DataFormat.TwosComplement)]
        public int monstrsnum
        {
            get { return _monstrsnum; }
            set { _monstrsnum = value; }
        }
        private int _deathnum = default(int);
        
        /// <summary>
        /// The only optional payload field; deathnum 0 is left out, and a reader that finds no tag
        /// 8 keeps 0 from the initializer.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"deathnum", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int deathnum
        {
            get { return _deathnum; }
            set { _deathnum = value; }
        }
        private int _surplustime;
        
        [ProtoMember(9, IsRequired = true, Name = @"surplustime", DataFormat = DataFormat.TwosComplement)]
        public int surplustime
        {
            get { return _surplustime; }
            set { _surplustime = value; }
        }
        /// <summary>
        /// Required int under key 0x50, written whatever its value.
        /// </summary>
        private int _status;
        
        [ProtoMember(10, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Readonly and created up front, so the list is never null and entries are added rather
        /// than assigned.
        /// </summary>
        private readonly List<ZoneMonstrInfo> _zoenmonstrinfos = new List<ZoneMonstrInfo>();
        
        /// <summary>
        /// Each ZoneMonstrInfo gets key 0x5A and a length prefix; an entry with monstrmodid 5 and
        /// monstrnum 3 encodes as 0x5A 0x04 0x08 0x05 0x10 0x03.
        /// </summary>
        [ProtoMember(11, Name = @"zoenmonstrinfos", DataFormat = DataFormat.Default)]
        public List<ZoneMonstrInfo> zoenmonstrinfos
        {
            get { return _zoenmonstrinfos; }
        }
      
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
