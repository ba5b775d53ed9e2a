using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Points spent on one peak-level property.
    /// </summary>
    [Serializable, ProtoContract(Name="PropertyInfo")]
    public class PropertyInfo : IExtensible
    {
        /// <summary>
        /// The extension object keeps undeclared tags when the message is read and written back.
        /// </summary>
        private IExtension extensionObject;
        private int _pType;
        private int _pBit;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A zero pType equals the default and is not sent. An absent tag reads back as 0, so the
        /// two cases cannot be told apart.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="pType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pType
        {
            get
            {
                return this._pType;
            }
            set
            {
                this._pType = value;
            }
        }

        /// <summary>
        /// Points put into that property.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="pBit", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pBit
        {
            get
            {
                return this._pBit;
            }
            set
            {
                this._pBit = value;
            }
        }
    }
}
