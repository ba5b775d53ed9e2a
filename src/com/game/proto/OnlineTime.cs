using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// State of one welfare reward step (online time, seven days, thirty days).
    /// </summary>
    [Serializable, ProtoContract(Name="OnlineTime")]
    public class OnlineTime : IExtensible
    {
        private IExtension extensionObject;
        private int _dayID;
        private int _dayvalue;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="dayID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dayID
        {
            get
            {
                return this._dayID;
            }
            set
            {
                this._dayID = value;
            }
        }

        /// <summary>
        /// State of the reward of that day or step.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="dayvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dayvalue
        {
            get
            {
                return this._dayvalue;
            }
            set
            {
                this._dayvalue = value;
            }
        }
    }
}
