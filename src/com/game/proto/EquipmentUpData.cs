using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Outcome of an equipment upgrade: what was done and the attributes it gives.
    /// </summary>
    [Serializable, ProtoContract(Name="EquipmentUpData")]
    public class EquipmentUpData : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private EquipmentUpType _type;
        /// <summary>
        /// The list is read-only and has no setter, so it is never null. The deserializer adds
        /// decoded items into it, which means reading into a reused instance appends rather than
        /// replaces.
        /// </summary>
        private readonly List<UpAddonItem> _updatalist = new List<UpAddonItem>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public EquipmentUpType type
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

        [ProtoMember(2, Name="updatalist", DataFormat=DataFormat.Default)]
        public List<UpAddonItem> updatalist
        {
            get
            {
                return this._updatalist;
            }
        }
    }
}
