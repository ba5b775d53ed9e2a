using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "auctions", id 131203 (Protos_Auction.ReqAuctions).
    /// Payload from tag 4: itemType1, itemType2, sortType, page, pageShow, orderby, keyword.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqAuctionsMessage")]
    public class ReqAuctionsMessage : IExtensible
    {
        /// <summary>
        /// Kept equal to DefaultValue(Protos_Auction.ReqAuctions). The id is then omitted from the
        /// wire, and a reader expecting a different default would see a different message id.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ReqAuctions;
        private long _sendFrom;
        private long _sendTo;
        private int _itemType1;
        private int _itemType2;
        private int _sortType;
        private int _page;
        private int _pageShow;
        private bool _orderby;
        /// <summary>
        /// Starts as "" to match DefaultValue(""), so an unset keyword costs no bytes on the wire.
        /// </summary>
        private string _keyword = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ReqAuctions)]
        public Protos_Auction msgID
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
        /// Payload tags start at 4 because 1-3 are the common msgID/sendFrom/sendTo header. The
        /// filter fields (4-6), paging (7-8) and ordering (9-10) must keep these tag numbers.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="itemType1", DataFormat=DataFormat.TwosComplement)]
        public int itemType1
        {
            get
            {
                return this._itemType1;
            }
            set
            {
                this._itemType1 = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="itemType2", DataFormat=DataFormat.TwosComplement)]
        public int itemType2
        {
            get
            {
                return this._itemType2;
            }
            set
            {
                this._itemType2 = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="sortType", DataFormat=DataFormat.TwosComplement)]
        public int sortType
        {
            get
            {
                return this._sortType;
            }
            set
            {
                this._sortType = value;
            }
        }

        /// <summary>
        /// No range is enforced here. A 0 is the default and is not sent. A negative page encodes
        /// as a 10-byte varint under TwosComplement.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
        public int page
        {
            get
            {
                return this._page;
            }
            set
            {
                this._page = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="pageShow", DataFormat=DataFormat.TwosComplement)]
        public int pageShow
        {
            get
            {
                return this._pageShow;
            }
            set
            {
                this._pageShow = value;
            }
        }

        /// <summary>
        /// TwosComplement on a bool writes a varint 0 or 1. False equals the default and is never
        /// written, so false and unset arrive the same.
        /// </summary>
        [DefaultValue(false), ProtoMember(9, IsRequired=false, Name="orderby", DataFormat=DataFormat.TwosComplement)]
        public bool orderby
        {
            get
            {
                return this._orderby;
            }
            set
            {
                this._orderby = value;
            }
        }

        [DefaultValue(""), ProtoMember(10, IsRequired=false, Name="keyword", DataFormat=DataFormat.Default)]
        public string keyword
        {
            get
            {
                return this._keyword;
            }
            set
            {
                this._keyword = value;
            }
        }

        /// <summary>
        /// Unknown tags are stored here and written back when this instance is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
