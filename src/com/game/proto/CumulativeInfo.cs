using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Accumulated value of one operating activity type.
    /// </summary>
    [Serializable, ProtoContract(Name="CumulativeInfo")]
    public class CumulativeInfo : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private int _typeID;
        private long _pushValue2;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1, not the property name, identifies this field on the wire. Because DefaultValue is
        /// 0, a zero typeID is not written and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="typeID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int typeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        /// <summary>
        /// pushValue2 is a long while HInfo.pushValue3 is an int. Both are sent as varints, so
        /// widening an int field to long later keeps the wire form.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="pushValue2", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long pushValue2
        {
            get
            {
                return this._pushValue2;
            }
            set
            {
                this._pushValue2 = value;
            }
        }
    }
}
