/*
 * Reports a model change for a target. tragtype and tragid at tags 4 and 5 identify the target,
 * modelid at tag 6 gives the model, and isDelete at tag 7 is an optional int flag. Header fields
 * at tags 1–3 match the other fight messages, and every property only stores its value.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResChangeModelMessage")]
    public class ResChangeModelMessage : IExtensible
    {
        private int _isDelete;
        private int _modelid;
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        private int _tragtype;
        private long _tragid;
        /// <summary>
        /// Matches the ResChangeModel DefaultValue, so an unchanged msgID is left off the wire and
        /// comes back from this initializer.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResChangeModel;
        
        /// <summary>
        /// isDelete is an int, not a bool, and defaults to 0. A value of 0 is left off the wire,
        /// and only nonzero values are sent.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="isDelete", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int isDelete
        {
            get
            {
                return this._isDelete;
            }
            set
            {
                this._isDelete = value;
            }
        }
        
        /// <summary>
        /// Required, so modelid is written even when it is 0, unlike isDelete.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="modelid", DataFormat=DataFormat.TwosComplement)]
        public int modelid
        {
            get
            {
                return this._modelid;
            }
            set
            {
                this._modelid = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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
        
        /// <summary>
        /// tragtype is an int and tragid a long. The pair sits at tags 4 and 5, ahead of modelid on
        /// the wire, although modelid is declared first.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="tragtype", DataFormat=DataFormat.TwosComplement)]
        public int tragtype
        {
            get
            {
                return this._tragtype;
            }
            set
            {
                this._tragtype = value;
            }
        }
        
        [ProtoMember(5, IsRequired=true, Name="tragid", DataFormat=DataFormat.TwosComplement)]
        public long tragid
        {
            get
            {
                return this._tragid;
            }
            set
            {
                this._tragid = value;
            }
        }
        
        [DefaultValue(Protos_Fight.ResChangeModel), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
    }
}
