using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Glow effect on one equipment slot.
    /// </summary>
    [Serializable, ProtoContract(Name="LightingEffect")]
    public class LightingEffect : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private int _pos;
        private int _value;
        /// <summary>
        /// _tyep is spelled the same way in its contract Name, tag 3. Only the tag number is
        /// matched on the wire.
        /// </summary>
        private int _tyep;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// All three values default to 0 and are only written when non-zero.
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

        [ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="tyep", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int tyep
        {
            get
            {
                return this._tyep;
            }
            set
            {
                this._tyep = value;
            }
        }
    }
}
