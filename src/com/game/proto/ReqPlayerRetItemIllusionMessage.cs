using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "player ret item illusion", id 255227 (Protos_Data.ReqPlayerRetItemIllusion).
    /// Payload from tag 4: equipItem1.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqPlayerRetItemIllusionMessage")]
    public class ReqPlayerRetItemIllusionMessage : IExtensible
    {
        /// <summary>
        /// Must match the DefaultValue on msgID. A value equal to that default is never written,
        /// and the receiver's initializer supplies it.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqPlayerRetItemIllusion;
        private long _sendFrom;
        private long _sendTo;
        private long _equipItem1;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqPlayerRetItemIllusion)]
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
        /// Zero equals the default and is omitted, so a payload without tag 4 leaves equipItem1 at
        /// zero. It is a plain varint, so a negative id takes ten bytes.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="equipItem1", DataFormat=DataFormat.TwosComplement)]
        public long equipItem1
        {
            get
            {
                return this._equipItem1;
            }
            set
            {
                this._equipItem1 = value;
            }
        }

        /// <summary>
        /// Storage for unrecognised fields, kept for round-tripping.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
