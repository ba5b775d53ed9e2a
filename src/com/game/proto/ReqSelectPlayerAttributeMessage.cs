using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "select player attribute", id 255209 (Protos_Data.ReqSelectPlayerAttribute).
    /// Payload from tag 4: playerID, playerName, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSelectPlayerAttributeMessage")]
    public class ReqSelectPlayerAttributeMessage : IExtensible
    {
        private Protos_Data _msgID = Protos_Data.ReqSelectPlayerAttribute;
        private long _sendFrom;
        private long _sendTo;
        private long _playerID;
        /// <summary>
        /// Initialized to "" to match DefaultValue(""). An empty playerName is never written, and a
        /// reader that sees no tag 5 gets "" rather than null.
        /// </summary>
        private string _playerName = "";
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqSelectPlayerAttribute)]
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

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// Strings use length-delimited wire type 2 whatever DataFormat says. The key byte is (5
        /// &lt;&lt; 3) | 2 = 42, followed by the UTF-8 byte length and then the bytes.
        /// </summary>
        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default)]
        public string playerName
        {
            get
            {
                return this._playerName;
            }
            set
            {
                // The setter accepts null. protobuf-net skips null strings when writing, so the
                // receiver reads "".
                this._playerName = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
