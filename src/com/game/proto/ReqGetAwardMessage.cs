using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "get award", id 881203 (Protos_Business.ReqGetAward).
    /// Payload from tag 4: hID, param1.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGetAwardMessage")]
    public class ReqGetAwardMessage : IExtensible
    {
        /// <summary>
        /// Keep this in step with msgID's DefaultValue. A value equal to the default is not
        /// written, so the receiver falls back on this initializer.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ReqGetAward;
        private long _sendFrom;
        private long _sendTo;
        private int _hID;
        private int _param1;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ReqGetAward)]
        public Protos_Business msgID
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

        /// <summary>
        /// Tags 1 to 3 form the header shared by every request. Changing a tag number breaks the
        /// wire format; renaming the property does not.
        /// </summary>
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
        /// Zero equals the default and is not sent, so the receiver cannot tell 0 from an absent
        /// hID.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="hID", DataFormat=DataFormat.TwosComplement)]
        public int hID
        {
            get
            {
                return this._hID;
            }
            set
            {
                this._hID = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="param1", DataFormat=DataFormat.TwosComplement)]
        public int param1
        {
            get
            {
                return this._param1;
            }
            set
            {
                this._param1 = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
