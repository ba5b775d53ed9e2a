using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Bag response to putting on or taking off equipment.
    /// </summary>
    [Serializable, ProtoContract(Name="ResEquipmentGoodMessage")]
    public class ResEquipmentGoodMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue, so msgID is skipped when sending and restored from here when
        /// reading.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResEquipmentGood;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// EquipID is a long, so ids beyond int range survive. 0 is the default and is not written.
        /// </summary>
        private long _EquipID;
        private int _EquipPosType;
        /// <summary>
        /// 1 or 2 means put on, and 3 means taken off. The default 0 matches none of them and is
        /// not sent, so an absent Status means neither.
        /// </summary>
        private int _Status;
        private int _AddBackPackPos;
        /// <summary>
        /// 0 is the default and is omitted, so a receiver cannot tell slot 0 from an unset field.
        /// -1 is written as a ten-byte varint under TwosComplement.
        /// </summary>
        private int _RemoveBackPackPos;

        /// <summary>
        /// Keeps fields with undeclared tags through a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResEquipmentGood)]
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
        /// Tags 4 to 8 bind these fields to the sender's schema. Changing a number breaks peers.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="EquipID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long EquipID
        {
            get
            {
                return this._EquipID;
            }
            set
            {
                this._EquipID = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="EquipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int EquipPosType
        {
            get
            {
                return this._EquipPosType;
            }
            set
            {
                this._EquipPosType = value;
            }
        }

        /// <summary>
        /// 1 or 2 put on, 3 taken off.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="Status", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="AddBackPackPos", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int AddBackPackPos
        {
            get
            {
                return this._AddBackPackPos;
            }
            set
            {
                this._AddBackPackPos = value;
            }
        }

        /// <summary>
        /// -1 when the item does not go back to the bag.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="RemoveBackPackPos", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RemoveBackPackPos
        {
            get
            {
                return this._RemoveBackPackPos;
            }
            set
            {
                this._RemoveBackPackPos = value;
            }
        }
    }
}
