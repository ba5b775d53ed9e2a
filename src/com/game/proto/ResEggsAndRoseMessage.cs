using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// City-war response with the new egg or rose count.
    /// </summary>
    [Serializable, ProtoContract(Name="ResEggsAndRoseMessage")]
    public class ResEggsAndRoseMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue, so the ID is left off the wire and restored from here on
        /// receipt.
        /// </summary>
        private Protos_CityWar _msgID = Protos_CityWar.ResEggsAndRose;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Any value but 1 means roses, including the default 0. Since 0 is not sent, an omitted
        /// type reads as roses.
        /// </summary>
        private int _type;
        /// <summary>
        /// 0 is the default and is omitted, so a missing tag 5 reads as a count of 0.
        /// </summary>
        private int _number;

        /// <summary>
        /// Unknown tags land here and are written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResEggsAndRose)]
        public Protos_CityWar msgID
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
        /// 1 eggs, otherwise roses.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="number", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }
    }
}
