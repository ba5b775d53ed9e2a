using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// State of one world boss.
    /// </summary>
    [Serializable, ProtoContract(Name="BossInfo")]
    public class BossInfo : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields for a round trip.
        /// </summary>
        private IExtension extensionObject;
        private int _boosid;
        /// <summary>
        /// A state of 0 is never written, so the receiver cannot tell it from a missing state.
        /// </summary>
        private int _state;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="boosid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int boosid
        {
            get
            {
                return this._boosid;
            }
            set
            {
                this._boosid = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
    }
}
