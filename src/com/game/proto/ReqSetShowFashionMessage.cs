using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "set show fashion", id 255225 (Protos_Data.ReqSetShowFashion).
    /// Payload from tag 4: showfashion.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSetShowFashionMessage")]
    public class ReqSetShowFashionMessage : IExtensible
    {
        private Protos_Data _msgID = Protos_Data.ReqSetShowFashion;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// showfashion 0 matches DefaultValue(0) and is not sent. Setting it back to 0 therefore
        /// arrives as an absent tag 4, which the reader turns into 0 again.
        /// </summary>
        private int _showfashion;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqSetShowFashion)]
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
        /// Declared as int, so any integer passes through unchanged. Values 0 to 127 take one byte
        /// after key byte 32.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="showfashion", DataFormat=DataFormat.TwosComplement)]
        public int showfashion
        {
            get
            {
                return this._showfashion;
            }
            set
            {
                this._showfashion = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
