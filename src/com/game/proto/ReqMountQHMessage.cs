using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "mount qh", id 666203 (Protos_Equipment.ReqMountQH).
    /// Payload from tag 4: type1, type2, pos, useStone.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqMountQHMessage")]
    public class ReqMountQHMessage : IExtensible
    {
        /// <summary>
        /// Must match the msgID DefaultValue. A member equal to its DefaultValue is omitted on the
        /// wire, so a mismatch would silently change the bytes sent.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqMountQH;
        private long _sendFrom;
        private long _sendTo;
        private int _type1;
        private int _type2;
        private int _pos;
        private int _useStone;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqMountQH)]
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
        /// Fields are matched by tag number, not by name or declaration order. Tags 4 to 7 must
        /// stay unique and unchanged, because reusing one for another field misreads data from the
        /// peer.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type1", DataFormat=DataFormat.TwosComplement)]
        public int type1
        {
            get
            {
                return this._type1;
            }
            set
            {
                this._type1 = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="type2", DataFormat=DataFormat.TwosComplement)]
        public int type2
        {
            get
            {
                return this._type2;
            }
            set
            {
                this._type2 = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
        public int pos
        {
            get
            {
                return this._pos;
            }
            set
            {
                this._pos = value;
            }
        }

        /// <summary>
        /// useStone is an int, not a bool. Any nonzero value is sent, and 0 is omitted. Values from
        /// 1 to 127 take a single byte, and negative values take ten.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="useStone", DataFormat=DataFormat.TwosComplement)]
        public int useStone
        {
            get
            {
                return this._useStone;
            }
            set
            {
                this._useStone = value;
            }
        }

        /// <summary>
        /// Unknown tags are kept here so they survive re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
