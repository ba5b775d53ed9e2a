using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "strengthen up info", id 660201 (Protos_Equipment.ReqStrengthenUpInfo).
    /// Payload from tag 4: ID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqStrengthenUpInfoMessage")]
    public class ReqStrengthenUpInfoMessage : IExtensible
    {
        /// <summary>
        /// Equal to the DefaultValue on msgID, so the id is skipped on write and supplied by this
        /// initializer on read.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqStrengthenUpInfo;
        private long _sendFrom;
        private long _sendTo;
        private long _ID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqStrengthenUpInfo)]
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
        /// Tag 4 is the first payload tag after the shared header. An ID of 0 is not written, so it
        /// is indistinguishable from absent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Unknown fields are retained here between read and write. The store is created only on
        /// request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
