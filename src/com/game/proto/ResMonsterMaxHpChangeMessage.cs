/*
 * Gives, in a protobuf-net response, a monster's id with its current and maximum HP, plus a
 * message-type tag and sender and receiver ids. Each property wraps one private field. Tags 4 to 6
 * are required, so they are always written, zeros included. Tags 1 to 3 are omitted when they
 * equal their defaults.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="ResMonsterMaxHpChangeMessage")]
    public class ResMonsterMaxHpChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;
        private int _currentHp;
        private int _maxHp;
        private IExtension extensionObject;
        /// <summary>
        /// Same as msgID's DefaultValue, so an unchanged value is skipped on write and comes back
        /// from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResMonsterMaxHpChange;

        /// <summary>
        /// Lazily creates storage for fields whose tags this contract does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResMonsterMaxHpChange)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get => 
                this._sendFrom;
            set => 
                this._sendFrom = value;
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        [ProtoMember(4, IsRequired=true, Name="monsterId", DataFormat=DataFormat.TwosComplement)]
        public long monsterId
        {
            get => 
                this._monsterId;
            set => 
                this._monsterId = value;
        }

        /// <summary>
        /// Nothing here relates currentHp to maxHp. Each is encoded on its own as a varint, and a
        /// negative value takes ten bytes.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="currentHp", DataFormat=DataFormat.TwosComplement)]
        public int currentHp
        {
            get => 
                this._currentHp;
            set => 
                this._currentHp = value;
        }

        [ProtoMember(6, IsRequired=true, Name="maxHp", DataFormat=DataFormat.TwosComplement)]
        public int maxHp
        {
            get => 
                this._maxHp;
            set => 
                this._maxHp = value;
        }
    }
}
