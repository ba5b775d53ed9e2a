using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a monster died.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMonsterDieMessage")]
    public class ResMonsterDieMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Fight _msgID = Protos_Fight.ResMonsterDie;
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;

        /// <summary>
        /// Fields with unknown tags are kept here for re-encoding. Nothing is allocated while
        /// createIfMissing is false.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Only tag numbers reach the binary form, so renumbering breaks the peer while renaming a
        /// member does not.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResMonsterDie)]
        public Protos_Fight msgID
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
        /// A monsterId of 0 is not sent, so the receiver sees 0 both when the id is 0 and when it
        /// is missing.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="monsterId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long monsterId
        {
            get
            {
                return this._monsterId;
            }
            set
            {
                this._monsterId = value;
            }
        }
    }
}
