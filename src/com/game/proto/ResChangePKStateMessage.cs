/*
 * Reports a PK state change for one person. personId at tag 4 names the person, pkState at tag 5
 * gives the new state as a long, and auto at tag 6 is an optional int. It uses the shared header
 * layout, with msgID, sendFrom and sendTo at tags 1 to 3.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResChangePKStateMessage")]
    public class ResChangePKStateMessage : IExtensible
    {
        private int _auto;
        private IExtension extensionObject;
        private long _personId;
        private long _pkState;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Set to ResChangePKState to match the DefaultValue on msgID, so an unchanged ID is not
        /// written and is restored from here on read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResChangePKState;
        
        /// <summary>
        /// Optional with default 0, so only a nonzero auto value is written.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="auto", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int auto
        {
            get
            {
                return this._auto;
            }
            set
            {
                this._auto = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// personId is required and always written, even when 0.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="personId", DataFormat=DataFormat.TwosComplement)]
        public long personId
        {
            get
            {
                return this._personId;
            }
            set
            {
                this._personId = value;
            }
        }
        
        /// <summary>
        /// pkState is a long written as a two's-complement varint, so a negative state still
        /// decodes but takes ten bytes.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="pkState", DataFormat=DataFormat.TwosComplement)]
        public long pkState
        {
            get
            {
                return this._pkState;
            }
            set
            {
                this._pkState = value;
            }
        }
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResChangePKState)]
        public Protos_Fight msgID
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
        
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
    }
}
