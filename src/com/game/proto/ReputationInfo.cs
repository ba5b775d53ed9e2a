using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// The player's standing with one reputation faction.
    /// </summary>
    [Serializable, ProtoContract(Name="ReputationInfo")]
    public class ReputationInfo : IExtensible
    {
        /// <summary>
        /// The extension object keeps undeclared tags through a round trip.
        /// </summary>
        private IExtension extensionObject;
        private int _rid;
        private int _goodsid;
        private int _goodsnum;
        private int _indexid;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// All four ints use plain varint. A negative value costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="rid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rid
        {
            get
            {
                return this._rid;
            }
            set
            {
                this._rid = value;
            }
        }

        /// <summary>
        /// A zero id or count equals its default and is omitted. A reader cannot tell "sent as 0"
        /// from "not sent".
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="goodsid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsid
        {
            get
            {
                return this._goodsid;
            }
            set
            {
                this._goodsid = value;
            }
        }

        /// <summary>
        /// Current reputation.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="goodsnum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsnum
        {
            get
            {
                return this._goodsnum;
            }
            set
            {
                this._goodsnum = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="indexid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int indexid
        {
            get
            {
                return this._indexid;
            }
            set
            {
                this._indexid = value;
            }
        }
    }
}
