using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Stars won in one zone.
    /// </summary>
    [Serializable, ProtoContract(Name="ZoneStarInfo")]
    public class ZoneStarInfo : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Tag 1, not the name zoneMoldeID, ties this field to the data.
        /// </summary>
        private int _zoneMoldeID;
        /// <summary>
        /// A zone with 0 stars writes no field 2, so it reads back as 0, the same as a zone never
        /// sent.
        /// </summary>
        private int _zoneStar;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="zoneMoldeID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int zoneMoldeID
        {
            get
            {
                return this._zoneMoldeID;
            }
            set
            {
                this._zoneMoldeID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="zoneStar", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int zoneStar
        {
            get
            {
                return this._zoneStar;
            }
            set
            {
                this._zoneStar = value;
            }
        }
    }
}
