using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Joined and maximum count of one activity (ResActivitiesCountsMessage.num).
    /// </summary>
    [Serializable, ProtoContract(Name="ActivitiesCount")]
    public class ActivitiesCount : IExtensible
    {
        /// <summary>
        /// Keeps fields this contract does not know, so they survive when a message is read and
        /// written again.
        /// </summary>
        private IExtension extensionObject;
        private int _activeModelID;
        private int _activeCount;
        private int _activeMaxCount;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The tag number, not the property name, identifies a field on the wire. A value equal to
        /// DefaultValue is not written, so a 0 arrives as an absent field and reads back as the
        /// initial 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="activeModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activeModelID
        {
            get
            {
                return this._activeModelID;
            }
            set
            {
                this._activeModelID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="activeCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activeCount
        {
            get
            {
                return this._activeCount;
            }
            set
            {
                this._activeCount = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="activeMaxCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activeMaxCount
        {
            get
            {
                return this._activeMaxCount;
            }
            set
            {
                this._activeMaxCount = value;
            }
        }
    }
}
