using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "get meditation raward", id 845203 (Protos_Meditation.ReqGetMeditationRaward).
    /// Payload from tag 4: type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGetMeditationRawardMessage")]
    public class ReqGetMeditationRawardMessage : IExtensible
    {
        /// <summary>
        /// Same value as msgID's DefaultValue. A member at its default is not written, so the
        /// reader relies on this initializer.
        /// </summary>
        private Protos_Meditation _msgID = Protos_Meditation.ReqGetMeditationRaward;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Meditation.ReqGetMeditationRaward)]
        public Protos_Meditation msgID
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
        /// Longs are plain varints: 300 takes 2 bytes, while any negative value takes 10.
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
        /// A type of 0 is never sent, and an absent field reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Holds unknown fields so they survive a deserialize and reserialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
