using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Task response with what an NPC says and offers.
    /// </summary>
    [Serializable, ProtoContract(Name="ResNpcServicesMessage")]
    public class ResNpcServicesMessage : IExtensible
    {
        /// <summary>
        /// Keeps fields whose tags this class does not declare, so they survive a read followed by
        /// a write. It is created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A value equal to the default is not written, and a
        /// reader then keeps this initializer.
        /// </summary>
        private Protos_Task _msgID = Protos_Task.ResNpcServices;
        private long _sendFrom;
        private long _sendTo;
        private long _npcId;
        private int _talkId;
        private readonly List<NpcService> _services = new List<NpcService>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ResNpcServices)]
        public Protos_Task msgID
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

        [ProtoMember(4, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long npcId
        {
            get
            {
                return this._npcId;
            }
            set
            {
                this._npcId = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="talkId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int talkId
        {
            get
            {
                return this._talkId;
            }
            set
            {
                this._talkId = value;
            }
        }

        /// <summary>
        /// Repeated field with no setter, so the reader appends into this list. It is never null,
        /// and an empty list writes no bytes. Reading into an instance that already holds entries
        /// adds to them.
        /// </summary>
        [ProtoMember(6, Name="services", DataFormat=DataFormat.Default)]
        public List<NpcService> services
        {
            get
            {
                return this._services;
            }
        }
    }
}
