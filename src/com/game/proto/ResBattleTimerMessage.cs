/*
 * Defines a protobuf-net contract preset to Protos_Battle.ResBattleTimer, with optional sendFrom
 * and sendTo longs and three required fields: battleid (long, tag 4), battleModelid (int, tag 5)
 * and surplustime (int, tag 7). Tag 6 is not declared, so the numbering skips it. The properties
 * are plain accessors, and anything received under an undeclared tag is kept by the extension
 * object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [ProtoContract(Name="ResBattleTimerMessage"), Serializable]
    public class ResBattleTimerMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ResBattleTimer;
        [DefaultValue(Protos_Battle.ResBattleTimer), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Spelled battleid with a lowercase i; the Name value and the C# property follow that
        /// spelling. Required, so it is written even when 0.
        /// </summary>
        private long _battleid;
        [ProtoMember(4, IsRequired=true, Name="battleid", DataFormat=DataFormat.TwosComplement)]
        public long battleid
        {
            get
            {
                return this._battleid;
            }
            set
            {
                this._battleid = value;
            }
        }

        private int _battleModelid;
        [ProtoMember(5, IsRequired=true, Name="battleModelid", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Uses tag 7, not 6. If a peer sends a value under tag 6, no property receives it and it
        /// is only retained in the extension object. Required, so a 0 is still written.
        /// </summary>
        private int _surplustime;
        [ProtoMember(7, IsRequired=true, Name="surplustime", DataFormat=DataFormat.TwosComplement)]
        public int surplustime
        {
            get
            {
                return this._surplustime;
            }
            set
            {
                this._surplustime = value;
            }
        }

        /// <summary>
        /// Filled during deserialization only for unknown tags such as 6 above, and created only
        /// when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
