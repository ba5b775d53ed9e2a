using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "create character", id 100206 (Protos_Login.ReqCreateCharacter).
    /// Payload from tag 4: icon, stature, characterModelId, sex, country, job, name, createroleModel.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqCreateCharacterMessage")]
    public class ReqCreateCharacterMessage : IExtensible
    {
        /// <summary>
        /// Must match the msgID DefaultValue, because an omitted tag 1 decodes to whatever this
        /// initializer holds.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ReqCreateCharacter;
        private long _sendFrom;
        private long _sendTo;
        private int _icon;
        private int _stature;
        private int _characterModelId;
        /// <summary>
        /// sex and job are sbyte, limited to -128..127. Under TwosComplement a negative value is
        /// sign-extended and costs a ten-byte varint.
        /// </summary>
        private sbyte _sex;
        private int _country;
        private sbyte _job;
        /// <summary>
        /// Starts as "" to match its DefaultValue, so a message without tag 10 decodes to an empty
        /// name rather than null.
        /// </summary>
        private string _name = "";
        private int _createroleModel;
        private IExtension extensionObject;

        /// <summary>
        /// Equal to its DefaultValue, so this is never written. Tags 1 to 3 form the header shared
        /// by every request.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ReqCreateCharacter)]
        public Protos_Login msgID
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
        /// Tags 4 to 11 carry the payload. A tag number is the field's identity on the wire, so
        /// renumbering or reusing one breaks the peer's decoding. A zero value is not sent and
        /// reads back as zero.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                this._icon = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="stature", DataFormat=DataFormat.TwosComplement)]
        public int stature
        {
            get
            {
                return this._stature;
            }
            set
            {
                this._stature = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="characterModelId", DataFormat=DataFormat.TwosComplement)]
        public int characterModelId
        {
            get
            {
                return this._characterModelId;
            }
            set
            {
                this._characterModelId = value;
            }
        }

        [DefaultValue((sbyte)0), ProtoMember(7, IsRequired=false, Name="sex", DataFormat=DataFormat.TwosComplement)]
        public sbyte sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="country", DataFormat=DataFormat.TwosComplement)]
        public int country
        {
            get
            {
                return this._country;
            }
            set
            {
                this._country = value;
            }
        }

        [DefaultValue((sbyte)0), ProtoMember(9, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement)]
        public sbyte job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        [DefaultValue(""), ProtoMember(10, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [DefaultValue(0), ProtoMember(11, IsRequired=false, Name="createroleModel", DataFormat=DataFormat.TwosComplement)]
        public int createroleModel
        {
            get
            {
                return this._createroleModel;
            }
            set
            {
                this._createroleModel = value;
            }
        }

        /// <summary>
        /// Unknown tags are kept here and written back on re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
