using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Move push: a player was put at another point.
    /// </summary>
    [Serializable, ProtoContract(Name="ResChangePositionMessage")]
    public class ResChangePositionMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A skipped field 1 leaves this initializer in
        /// place.
        /// </summary>
        private Protos_Move _msgID = Protos_Move.ResChangePosition;
        private long _sendFrom;
        private long _sendTo;
        private long _personId;
        private int _reason;
        private float _x;
        private float _y;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ResChangePosition)]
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

        /// <summary>
        /// Fields 1 to 7 are the wire contract. A field number must not be renumbered or reused.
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
        /// 5 for a fly with the map progress window.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="reason", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int reason
        {
            get
            {
                return this._reason;
            }
            set
            {
                this._reason = value;
            }
        }

        /// <summary>
        /// FixedSize writes each float as four bytes. This message uses x and y, while
        /// ResChangeMapMessage uses x and z for its point.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        /// <summary>
        /// A y of 0 is left off the wire and reads back as 0 through DefaultValue(0f).
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="y", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }
    }
}
