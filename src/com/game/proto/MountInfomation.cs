using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// The player's current mount and its star and strengthen progress.
    /// </summary>
    [Serializable, ProtoContract(Name="MountInfomation")]
    public class MountInfomation : IExtensible
    {
        /// <summary>
        /// Stores fields with numbers not declared here, so a newer sender's data is kept when this
        /// object is written back.
        /// </summary>
        private IExtension extensionObject;
        private int _ID;
        private int _modelID;
        private int _Starlevel;
        private int _Starvalue;
        private int _qhStarlevel;
        private int _qhStarvalue;
        private int _hLevel;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Every field is an int varint that defaults to zero and is omitted when zero, so a
        /// receiver cannot tell an unset value from 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="modelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int modelID
        {
            get
            {
                return this._modelID;
            }
            set
            {
                this._modelID = value;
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

        [ProtoMember(4, IsRequired=false, Name="Starvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Starvalue
        {
            get
            {
                return this._Starvalue;
            }
            set
            {
                this._Starvalue = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="qhStarlevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int qhStarlevel
        {
            get
            {
                return this._qhStarlevel;
            }
            set
            {
                this._qhStarlevel = value;
            }
        }

        /// <summary>
        /// A negative value, such as -1, encodes in 10 bytes because int varints are sign-extended
        /// to 64 bits.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="qhStarvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int qhStarvalue
        {
            get
            {
                return this._qhStarvalue;
            }
            set
            {
                this._qhStarvalue = value;
            }
        }

        /// <summary>
        /// hLevel is field 7 here but field 2 in MountEquipment. Numbers are scoped to each message
        /// and need not match across types.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="hLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}
