using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Move push: a player turned.
    /// </summary>
    [Serializable, ProtoContract(Name="ResChangeDirMessage")]
    public class ResChangeDirMessage : IExtensible
    {
        /// <summary>
        /// Holds fields this class does not declare, so a message from a newer schema keeps them
        /// when it is read and written back.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Starts at this message's own ID, the same value as the DefaultValue on msgID, so
        /// protobuf-net leaves field 1 off the wire unless it is changed.
        /// </summary>
        private Protos_Move _msgID = Protos_Move.ResChangeDir;
        private long _sendFrom;
        private long _sendTo;
        private long _targetID;
        private int _dir;
        private int _costTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field numbers 1 to 6 are the wire contract with the peer. Renumbering or reusing one
        /// breaks decoding on the other side.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ResChangeDir)]
        public Protos_Move msgID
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

        [ProtoMember(4, IsRequired=false, Name="targetID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long targetID
        {
            get
            {
                return this._targetID;
            }
            set
            {
                this._targetID = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="dir", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dir
        {
            get
            {
                return this._dir;
            }
            set
            {
                this._dir = value;
            }
        }

        /// <summary>
        /// TwosComplement is a plain varint, so a negative value costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="costTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int costTime
        {
            get
            {
                return this._costTime;
            }
            set
            {
                this._costTime = value;
            }
        }
    }
}
