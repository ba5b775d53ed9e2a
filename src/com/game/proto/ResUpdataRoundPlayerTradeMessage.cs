using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push with the guild data of players around.
    /// </summary>
    [Serializable, ProtoContract(Name="ResUpdataRoundPlayerTradeMessage")]
    public class ResUpdataRoundPlayerTradeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID, since an equal value is left off the wire.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResUpdataRoundPlayerTrade;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and created with the object, so infolist is never null; decoding appends to
        /// this instance.
        /// </summary>
        private readonly List<RoundPlayerTradeInfo> _infolist = new List<RoundPlayerTradeInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResUpdataRoundPlayerTrade)]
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
        /// No setter, so the list is filled in place. An empty list writes nothing and decodes as
        /// an empty list, in wire order.
        /// </summary>
        [ProtoMember(4, Name="infolist", DataFormat=DataFormat.Default)]
        public List<RoundPlayerTradeInfo> infolist
        {
            get
            {
                return this._infolist;
            }
        }
    }
}
