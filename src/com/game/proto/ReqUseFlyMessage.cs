using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "use fly", id 115210 (Protos_Move.ReqUseFly).
    /// Payload from tag 4: mapId, costType, targetType, targetID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqUseFlyMessage")]
    public class ReqUseFlyMessage : IExtensible
    {
        /// <summary>
        /// Matches the msgID DefaultValue, so the id is not written while unchanged and decodes
        /// back to ReqUseFly.
        /// </summary>
        private Protos_Move _msgID = Protos_Move.ReqUseFly;
        private long _sendFrom;
        private long _sendTo;
        private int _mapId;
        private int _costType;
        private int _targetType;
        private int _targetID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ReqUseFly)]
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
        /// Payload tags 4 to 7 are mapId, costType, targetType and targetID. Each 0 is left out, so
        /// a ReqUseFly with every field at its default serializes to zero bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="mapId", DataFormat=DataFormat.TwosComplement)]
        public int mapId
        {
            get
            {
                return this._mapId;
            }
            set
            {
                this._mapId = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="costType", DataFormat=DataFormat.TwosComplement)]
        public int costType
        {
            get
            {
                return this._costType;
            }
            set
            {
                this._costType = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="targetType", DataFormat=DataFormat.TwosComplement)]
        public int targetType
        {
            get
            {
                return this._targetType;
            }
            set
            {
                this._targetType = value;
            }
        }

        /// <summary>
        /// targetID is an int here, while ReqUseSkillMessage carries its target id as a long. The
        /// range of this field is 32-bit.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="targetID", DataFormat=DataFormat.TwosComplement)]
        public int targetID
        {
            get
            {
                return this._targetID;
            }
            set
            {
                this._targetID = value;
            }
        }

        /// <summary>
        /// Holds unknown tags so they are written back unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
