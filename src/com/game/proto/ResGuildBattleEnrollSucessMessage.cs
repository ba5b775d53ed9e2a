using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response to enrolling for the guild war.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildBattleEnrollSucessMessage")]
    public class ResGuildBattleEnrollSucessMessage : IExtensible
    {
        /// <summary>
        /// Carries fields unknown to this class through a decode and encode round trip.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Tied to the DefaultValue on msgID; the two must stay equal.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildBattleEnrollSucess;
        private long _sendFrom;
        private long _sendTo;
        private int _retype;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildBattleEnrollSucess)]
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// The number 4 is the wire key, since Name is fixed in the attribute; renaming the
        /// property is harmless, renumbering breaks peers built against 4. A zero retype is never
        /// written.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="retype", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int retype
        {
            get
            {
                return this._retype;
            }
            set
            {
                this._retype = value;
            }
        }
    }
}
