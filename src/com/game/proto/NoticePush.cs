using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Action attached to a pushed notice shown in chat.
    /// </summary>
    [Serializable, ProtoContract(Name="NoticePush")]
    public class NoticePush : IExtensible
    {
        /// <summary>
        /// Keeps fields this class does not declare, so they survive a read and rewrite.
        /// </summary>
        private IExtension extensionObject;
        private int _pushID;
        private long _pushValue1;
        private long _pushValue2;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// What the link in the chat line does: 1 join zone queue, 2 enter battle, 10 cross server.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="pushID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pushID
        {
            get
            {
                return this._pushID;
            }
            set
            {
                this._pushID = value;
            }
        }

        /// <summary>
        /// Both values are long varints that default to 0 and are omitted when 0, so the receiver
        /// reads an absent value as 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="pushValue1", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long pushValue1
        {
            get
            {
                return this._pushValue1;
            }
            set
            {
                this._pushValue1 = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="pushValue2", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long pushValue2
        {
            get
            {
                return this._pushValue2;
            }
            set
            {
                this._pushValue2 = value;
            }
        }
    }
}
