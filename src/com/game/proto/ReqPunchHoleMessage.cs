using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "punch hole", id 660221 (Protos_Equipment.ReqPunchHole).
    /// Payload from tag 4: type, ID, StoneID, HolePos.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqPunchHoleMessage")]
    public class ReqPunchHoleMessage : IExtensible
    {
        /// <summary>
        /// Equal to the DefaultValue on msgID. The serializer omits it, so the receiver's own
        /// initializer fills it in; keep both in step.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqPunchHole;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        private long _ID;
        private long _StoneID;
        private int _HolePos;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqPunchHole)]
        public Protos_Equipment msgID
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Tags 4 to 7 are fixed on the wire, and renumbering them or changing a DataFormat breaks
        /// existing peers. Each of type, ID, StoneID and HolePos is omitted at zero, so zero cannot
        /// be told apart from unset.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement)]
        public long ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="StoneID", DataFormat=DataFormat.TwosComplement)]
        public long StoneID
        {
            get
            {
                return this._StoneID;
            }
            set
            {
                this._StoneID = value;
            }
        }

        /// <summary>
        /// A HolePos of 2 encodes as 0x38 0x02. A negative position takes eleven bytes including
        /// the tag.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="HolePos", DataFormat=DataFormat.TwosComplement)]
        public int HolePos
        {
            get
            {
                return this._HolePos;
            }
            set
            {
                this._HolePos = value;
            }
        }

        /// <summary>
        /// Keeps fields with tags this class does not declare, so they survive re-encoding.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
