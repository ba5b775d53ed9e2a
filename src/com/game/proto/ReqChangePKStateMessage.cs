using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "change pkstate", id 300204 (Protos_Fight.ReqChangePKState).
    /// Payload from tag 4: pkState.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqChangePKStateMessage")]
    public class ReqChangePKStateMessage : IExtensible
    {
        /// <summary>
        /// Must equal DefaultValue(Protos_Fight.ReqChangePKState). Matching values are skipped when
        /// writing, so the reader's initializer supplies the id.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ReqChangePKState;
        private long _sendFrom;
        private long _sendTo;
        private int _pkState;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ReqChangePKState)]
        public Protos_Fight msgID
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
        /// First payload tag after the 1-3 header. A pkState of 0 is the default and is never
        /// written, so 0 and unset arrive the same. No range is checked here.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="pkState", DataFormat=DataFormat.TwosComplement)]
        public int pkState
        {
            get
            {
                return this._pkState;
            }
            set
            {
                this._pkState = value;
            }
        }

        /// <summary>
        /// Holds fields with undeclared tags across decode and encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
