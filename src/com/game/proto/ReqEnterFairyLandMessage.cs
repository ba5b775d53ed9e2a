using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "enter fairy land", id 129212 (Protos_Battle.ReqEnterFairyLand).
    /// Payload from tag 4: mapId, activityid, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEnterFairyLandMessage")]
    public class ReqEnterFairyLandMessage : IExtensible
    {
        /// <summary>
        /// Must equal the msgID DefaultValue, because an absent tag 1 leaves this value in place.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ReqEnterFairyLand;
        private long _sendFrom;
        private long _sendTo;
        private int _mapId;
        private int _activityid;
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ReqEnterFairyLand)]
        public Protos_Battle msgID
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

        /// <summary>
        /// Payload tags 4 to 6 default to 0 and are skipped at 0. A decoded 0 may mean the field
        /// was never sent.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="mapId", DataFormat=DataFormat.TwosComplement)]
        public int mapId
        {
            get
            {
                return this._mapId;
            }
            set
            {
                this._mapId = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="activityid", DataFormat=DataFormat.TwosComplement)]
        public int activityid
        {
            get
            {
                return this._activityid;
            }
            set
            {
                this._activityid = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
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

        /// <summary>
        /// Unknown tags are held here so re-encoding keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
