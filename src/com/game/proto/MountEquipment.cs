using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One mount equipment slot and its level.
    /// </summary>
    [Serializable, ProtoContract(Name="MountEquipment")]
    public class MountEquipment : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from the wire so they survive a read and rewrite.
        /// </summary>
        private IExtension extensionObject;
        private int _pos;
        private int _hLevel;
        private int _Starlevel;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// All three fields default to zero and are skipped when zero, so a slot at pos 0 with no
        /// levels serializes to no bytes at all.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pos
        {
            get
            {
                return this._pos;
            }
            set
            {
                this._pos = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="hLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hLevel
        {
            get
            {
                return this._hLevel;
            }
            set
            {
                this._hLevel = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="Starlevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Starlevel
        {
            get
            {
                return this._Starlevel;
            }
            set
            {
                this._Starlevel = value;
            }
        }
    }
}
