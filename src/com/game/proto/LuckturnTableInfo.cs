using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// The lucky wheel of the original-business reply (ResGetOriginalBusinessInfosMessage.LuckturnInfo):
    /// the draw counts, the two rings of goods shown on the wheel and the goods recently won.
    /// </summary>
    [Serializable, ProtoContract(Name="LuckturnTableInfo")]
    public class LuckturnTableInfo : IExtensible
    {
        /// <summary>
        /// All four lists are read-only and never null. The deserializer appends decoded entries,
        /// so reading into a reused instance adds to the old contents.
        /// </summary>
        private readonly List<LuckturnCountInfo> _counts = new List<LuckturnCountInfo>();
        private readonly List<LuckturnGoodsInfo> _goodsInfos1 = new List<LuckturnGoodsInfo>();
        private readonly List<LuckturnGoodsInfo> _goodsInfos2 = new List<LuckturnGoodsInfo>();
        private readonly List<LuckturnGoodsInfo> _goodsInfoGets = new List<LuckturnGoodsInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="counts", DataFormat=DataFormat.Default)]
        public List<LuckturnCountInfo> counts
        {
            get
            {
                return this._counts;
            }
        }

        /// <summary>
        /// goodsInfos1 and goodsInfos2 are separate repeated fields, tags 2 and 3. An empty list
        /// writes nothing, so an empty ring and an absent one decode alike.
        /// </summary>
        [ProtoMember(2, Name="goodsInfos1", DataFormat=DataFormat.Default)]
        public List<LuckturnGoodsInfo> goodsInfos1
        {
            get
            {
                return this._goodsInfos1;
            }
        }

        [ProtoMember(3, Name="goodsInfos2", DataFormat=DataFormat.Default)]
        public List<LuckturnGoodsInfo> goodsInfos2
        {
            get
            {
                return this._goodsInfos2;
            }
        }

        /// <summary>
        /// goodsInfoGets uses the same entry type as the rings but is its own field, tag 4.
        /// </summary>
        [ProtoMember(4, Name="goodsInfoGets", DataFormat=DataFormat.Default)]
        public List<LuckturnGoodsInfo> goodsInfoGets
        {
            get
            {
                return this._goodsInfoGets;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
