using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One extra attribute of an equipment, as strengthening or refining leaves it.
    /// </summary>
    [Serializable, ProtoContract(Name="UpAddonItem")]
    public class UpAddonItem : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// All eight fields default to 0, and zeros are not written. An item with only type 5 takes
        /// two bytes: one key byte and one value byte.
        /// </summary>
        private int _type;
        private int _flag;
        /// <summary>
        /// This class ties value1 to value3 and the three bounds to nothing. Nothing here keeps
        /// minvalue at or below maxvalue.
        /// </summary>
        private int _value1;
        private int _value2;
        private int _value3;
        /// <summary>
        /// Tags follow field order up to 8. A new field needs an unused tag, such as 9, for old
        /// data to stay readable.
        /// </summary>
        private int _minvalue;
        private int _maxvalue;
        private int _randMaxVal;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(2, IsRequired=false, Name="flag", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int flag
        {
            get
            {
                return this._flag;
            }
            set
            {
                this._flag = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="value1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int value1
        {
            get
            {
                return this._value1;
            }
            set
            {
                this._value1 = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="value2", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int value2
        {
            get
            {
                return this._value2;
            }
            set
            {
                this._value2 = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="value3", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int value3
        {
            get
            {
                return this._value3;
            }
            set
            {
                this._value3 = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="minvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int minvalue
        {
            get
            {
                return this._minvalue;
            }
            set
            {
                this._minvalue = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="maxvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int maxvalue
        {
            get
            {
                return this._maxvalue;
            }
            set
            {
                this._maxvalue = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="randMaxVal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int randMaxVal
        {
            get
            {
                return this._randMaxVal;
            }
            set
            {
                this._randMaxVal = value;
            }
        }
    }
}
