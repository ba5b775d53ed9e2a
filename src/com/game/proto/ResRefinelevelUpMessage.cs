using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Equipment response to raising the refine level.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRefinelevelUpMessage")]
    public class ResRefinelevelUpMessage : IExtensible
    {
        /// <summary>
        /// Holds fields whose tags this class does not declare, so extra fields from a newer sender
        /// survive a read and a re-write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. A value equal to the default is not
        /// written, and a reader that gets no tag 1 keeps this initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResRefinelevelUp;
        private long _sendFrom;
        private long _sendTo;
        private long _ID;
        private int _UpLevel;
        private int _luckMax;
        private int _GemNums;
        /// <summary>
        /// Read-only and created here, so OldAddon and NewAddon are never null. On read, each
        /// repeated entry is appended to these lists, and an absent field leaves them empty.
        /// </summary>
        private readonly List<UpAddonItem> _OldAddon = new List<UpAddonItem>();
        private readonly List<UpAddonItem> _NewAddon = new List<UpAddonItem>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag numbers are the wire contract with the other side. Renumbering or reusing a tag
        /// breaks decoding in both directions.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResRefinelevelUp)]
        public Protos_Equipment msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get
            {
                return this._sendFrom;
            }
            set
            {
                this._sendFrom = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get
            {
                return this._sendTo;
            }
            set
            {
                this._sendTo = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long ID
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

        [ProtoMember(5, IsRequired=false, Name="UpLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UpLevel
        {
            get
            {
                return this._UpLevel;
            }
            set
            {
                this._UpLevel = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="luckMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int luckMax
        {
            get
            {
                return this._luckMax;
            }
            set
            {
                this._luckMax = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="GemNums", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int GemNums
        {
            get
            {
                return this._GemNums;
            }
            set
            {
                this._GemNums = value;
            }
        }

        /// <summary>
        /// A list has no DefaultValue. Each element is written as its own length-prefixed entry, in
        /// list order.
        /// </summary>
        [ProtoMember(8, Name="OldAddon", DataFormat=DataFormat.Default)]
        public List<UpAddonItem> OldAddon
        {
            get
            {
                return this._OldAddon;
            }
        }

        [ProtoMember(9, Name="NewAddon", DataFormat=DataFormat.Default)]
        public List<UpAddonItem> NewAddon
        {
            get
            {
                return this._NewAddon;
            }
        }
    }
}
