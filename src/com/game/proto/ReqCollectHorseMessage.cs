using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "collect horse", id 666207 (Protos_Equipment.ReqCollectHorse).
    /// Payload from tag 4: collectID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqCollectHorseMessage")]
    public class ReqCollectHorseMessage : IExtensible
    {
        /// <summary>
        /// Must match DefaultValue(Protos_Equipment.ReqCollectHorse). A value equal to the default
        /// is skipped, so both sides depend on the same initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqCollectHorse;
        private long _sendFrom;
        private long _sendTo;
        private int _collectID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqCollectHorse)]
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
        /// Payload tag 4 sits after the 1-3 header. A collectID of 0 is the default and is omitted,
        /// so the receiver sees 0 and unset alike.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="collectID", DataFormat=DataFormat.TwosComplement)]
        public int collectID
        {
            get
            {
                return this._collectID;
            }
            set
            {
                this._collectID = value;
            }
        }

        /// <summary>
        /// Holds fields with tags this class does not declare across decode and encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
