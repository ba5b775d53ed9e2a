using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: the mp of a player changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerMpChangeMessage")]
    public class ResPlayerMpChangeMessage : IExtensible
    {
        /// <summary>
        /// Holds fields this class does not declare so they round-trip. It stays null until
        /// protobuf-net asks with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID. A matching value is omitted, so the reader
        /// depends on this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerMpChange;
        private long _sendFrom;
        private long _sendTo;
        private long _personId;
        private int _currentMp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerMpChange)]
        public Protos_Data msgID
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

        /// <summary>
        /// Only tag 4 travels. The Name string and property name can change freely, but the number
        /// cannot.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="personId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long personId
        {
            get
            {
                return this._personId;
            }
            set
            {
                this._personId = value;
            }
        }

        /// <summary>
        /// Varint under tag byte 0x28. An mp of 1000 is sent as E8 07, three bytes with the tag,
        /// and a negative value takes ten.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="currentMp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int currentMp
        {
            get
            {
                return this._currentMp;
            }
            set
            {
                this._currentMp = value;
            }
        }
    }
}
