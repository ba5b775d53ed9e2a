using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// City-war response with the king board of a city.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAskKingBroadMessage")]
    public class ResAskKingBroadMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on tag 1, because the default id is not sent.
        /// </summary>
        private Protos_CityWar _msgID = Protos_CityWar.ResAskKingBroad;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A 64-bit varint, so the full long survives. Zero is omitted and reads back as 0.
        /// </summary>
        private long _tradeid;
        /// <summary>
        /// Zero is not written, so a text id of 0 and an absent field cannot be told apart.
        /// </summary>
        private int _cityname;
        /// <summary>
        /// Readonly and never null. Reading into an existing instance appends to it.
        /// </summary>
        private readonly List<KingBroadMemberInfo> _broadlist = new List<KingBroadMemberInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResAskKingBroad)]
        public Protos_CityWar msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get
            {
                return this._sendFrom;
            }
            set
            {
                this._sendFrom = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get
            {
                return this._sendTo;
            }
            set
            {
                this._sendTo = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="tradeid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long tradeid
        {
            get
            {
                return this._tradeid;
            }
            set
            {
                this._tradeid = value;
            }
        }

        /// <summary>
        /// Text id of the city name.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="cityname", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int cityname
        {
            get
            {
                return this._cityname;
            }
            set
            {
                this._cityname = value;
            }
        }

        /// <summary>
        /// No setter, so callers fill the list in place. Each member is its own tag-6 entry, in
        /// order, and an empty list sends nothing.
        /// </summary>
        [ProtoMember(6, Name="broadlist", DataFormat=DataFormat.Default)]
        public List<KingBroadMemberInfo> broadlist
        {
            get
            {
                return this._broadlist;
            }
        }
    }
}
