using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response listing the call-back activities and their state.
    /// </summary>
    [Serializable, ProtoContract(Name="ResActiveCallBackInfoMessage")]
    public class ResActiveCallBackInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the msgID DefaultValue. The default id is not written, and on read it
        /// comes from this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResActiveCallBackInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and created up front, so the list is never null. protobuf-net fills it through
        /// the getter, and deserializing into an existing instance appends to it.
        /// </summary>
        private readonly List<CallBackInfo> _CallBackInfoList = new List<CallBackInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResActiveCallBackInfo)]
        public Protos_Zone msgID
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

        /// <summary>
        /// Repeated embedded messages, one length-prefixed entry per CallBackInfo. An empty list
        /// writes nothing and reads back as empty, not null. There is no setter, so change the list
        /// in place.
        /// </summary>
        [ProtoMember(4, Name="CallBackInfoList", DataFormat=DataFormat.Default)]
        public List<CallBackInfo> CallBackInfoList
        {
            get
            {
                return this._CallBackInfoList;
            }
        }
    }
}
