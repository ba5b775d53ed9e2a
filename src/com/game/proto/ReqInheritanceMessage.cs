using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "inheritance", id 660203 (Protos_Equipment.ReqInheritance).
    /// Payload from tag 4: goodsID1, goodsID2, costType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqInheritanceMessage")]
    public class ReqInheritanceMessage : IExtensible
    {
        /// <summary>
        /// Kept equal to the DefaultValue on msgID, since an equal value is omitted and the reader
        /// rebuilds the id from this initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqInheritance;
        private long _sendFrom;
        private long _sendTo;
        private long _goodsID1;
        private long _goodsID2;
        private int _costType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqInheritance)]
        public Protos_Equipment msgID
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
        /// Payload tags 4, 5 and 6 follow the shared header, and those numbers are the wire
        /// contract. A zero goodsID1 or goodsID2 is not sent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="goodsID1", DataFormat=DataFormat.TwosComplement)]
        public long goodsID1
        {
            get
            {
                return this._goodsID1;
            }
            set
            {
                this._goodsID1 = value;
            }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="goodsID2", DataFormat=DataFormat.TwosComplement)]
        public long goodsID2
        {
            get
            {
                return this._goodsID2;
            }
            set
            {
                this._goodsID2 = value;
            }
        }

        /// <summary>
        /// An int sent as TwosComplement: a negative costType is sign-extended to ten bytes, and
        /// zero, the default, is omitted.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="costType", DataFormat=DataFormat.TwosComplement)]
        public int costType
        {
            get
            {
                return this._costType;
            }
            set
            {
                this._costType = value;
            }
        }

        /// <summary>
        /// Holds unknown tags so they survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
