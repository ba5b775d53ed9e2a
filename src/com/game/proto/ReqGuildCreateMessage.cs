using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild create", id 812202 (Protos_Chat.ReqGuildCreate).
    /// Payload from tag 4: Name.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildCreateMessage")]
    public class ReqGuildCreateMessage : IExtensible
    {
        /// <summary>
        /// Must equal msgID's DefaultValue. A member at its default is not written, so the reader
        /// relies on this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildCreate;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Starting at "" keeps Name non-null when the field is absent from the wire.
        /// </summary>
        private string _Name = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildCreate)]
        public Protos_Chat msgID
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
        /// An empty Name equals the default and is not written. Strings go as length-prefixed
        /// UTF-8, so the length counts bytes, not characters.
        /// </summary>
        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
