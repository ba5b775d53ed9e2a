using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: the max mp of a player changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerMaxMpChangeMessage")]
    public class ResPlayerMaxMpChangeMessage : IExtensible
    {
        /// <summary>
        /// Stores fields this class does not declare so they round-trip. It stays null until asked
        /// for with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. Since a matching value is not sent, the receiver
        /// relies on this initializer to get it back.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerMaxMpChange;
        private long _sendFrom;
        private long _sendTo;
        private long _personId;
        private int _maxMp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerMaxMpChange)]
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
        /// The wire identity is tag 4, not the Name string. Renumbering breaks peers, renaming does
        /// not.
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
        /// Varint under tag byte 0x28. A maxMp of 300 goes out as AC 02, three bytes with the tag,
        /// and a negative value takes ten.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="maxMp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int maxMp
        {
            get
            {
                return this._maxMp;
            }
            set
            {
                this._maxMp = value;
            }
        }
    }
}
