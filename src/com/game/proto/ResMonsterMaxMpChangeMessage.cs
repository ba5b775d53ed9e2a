/*
 * Gives, in a protobuf-net response, a monster's id with its current and maximum MP, plus a
 * message-type tag and sender and receiver ids. Properties wrap private fields one to one. The
 * three required members, tags 4 to 6, are always written, while tags 1 to 3 are dropped when they
 * equal their defaults.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResMonsterMaxMpChangeMessage"), Serializable]
    public class ResMonsterMaxMpChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;
        private int _currentMp;
        private int _maxMp;
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to msgID's DefaultValue, so a message that never sets msgID sends no tag 1
        /// and still reads back this value.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResMonsterMaxMpChange;

        /// <summary>
        /// Holds any tags this contract lacks, creating the store only when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResMonsterMaxMpChange)]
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
        /// Nothing here keeps currentMp at or below maxMp. Both go out as independent varints.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="currentMp", DataFormat=DataFormat.TwosComplement)]
        public int currentMp
        {
            get => 
                this._currentMp;
            set => 
                this._currentMp = value;
        }

        [ProtoMember(6, IsRequired=true, Name="maxMp", DataFormat=DataFormat.TwosComplement)]
        public int maxMp
        {
            get => 
                this._maxMp;
            set => 
                this._maxMp = value;
        }
    }
}
