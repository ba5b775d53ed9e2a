/*
 * Holds a nested protobuf-net record of two required ints, monstrmodid and monstrnum.
 * ResZoneTimerMessage sends a list of these under its tag 11, one length-prefixed entry per
 * record. Like the other records, it keeps unknown tags in its own extension object.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ZoneMonstrInfo")]
    public class ZoneMonstrInfo : IExtensible
    {

        public ZoneMonstrInfo() {}
        
        private int _monstrmodid;
        
        /// <summary>
        /// Required, so monstrmodid and monstrnum are always written; the values 5 and 3 encode as
        /// 0x08 0x05 0x10 0x03, four bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"monstrmodid", DataFormat = DataFormat.TwosComplement)]
        public int monstrmodid
        {
            get { return _monstrmodid; }
            set { _monstrmodid = value; }
        }
        private int _monstrnum;
        
        [ProtoMember(2, IsRequired = true, Name = @"monstrnum", DataFormat = DataFormat.TwosComplement)]
        public int monstrnum
        {
            get { return _monstrnum; }
            set { _monstrnum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
