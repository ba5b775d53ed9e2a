/*
 * Defines a protobuf-net contract preset to Protos_Battle.ResEnterBattle, with optional sendFrom
 * and sendTo longs and one required int, battleModelid, under tag 4. It carries no battleId,
 * unlike ReqEnterBattleMessage. The properties only store values.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResEnterBattleMessage")]
    public class ResEnterBattleMessage : IExtensible
    {
        /// <summary>
        /// Equal to its DefaultValue, so tag 1 is not written unless the id is changed, and the
        /// receiver's initializer restores it.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ResEnterBattle;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResEnterBattle)]
        public Protos_Battle msgID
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

        private long _sendFrom;
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        private long _sendTo;
        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Required here although optional in ReqEnterBattleMessage, so a 0 is always written.
        /// </summary>
        private int _battleModelid;
        [ProtoMember(4, IsRequired=true, Name="battleModelid", DataFormat=DataFormat.TwosComplement)]
        public int battleModelid
        {
            get
            {
                return this._battleModelid;
            }
            set
            {
                this._battleModelid = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
