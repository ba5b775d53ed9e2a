using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Cross-server response with the server to go to and the tokens.
    /// </summary>
    [Serializable, ProtoContract(Name="ResEnterPublicServerMessage")]
    public class ResEnterPublicServerMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue on msgID, so the ID is not written and an absent tag 1 reads as
        /// ResEnterPublicServer.
        /// </summary>
        private Protos_CrossServer _msgID = Protos_CrossServer.ResEnterPublicServer;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The default is null. When unset, tag 4 is not written and the receiver gets null, so
        /// callers must check before use.
        /// </summary>
        private ServerInfo _serverInfo;
        /// <summary>
        /// Strings start at "" to match DefaultValue(""), so an empty string is not sent and an
        /// absent one reads as "" rather than null.
        /// </summary>
        private string _token = "";
        private long _playerId;
        private string _other = "";
        private string _backNormalServerToken = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ResEnterPublicServer)]
        public Protos_CrossServer msgID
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
        /// With DataFormat.Default a ServerInfo is written as a length-prefixed nested message
        /// under tag 4.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="serverInfo", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ServerInfo serverInfo
        {
            get
            {
                return this._serverInfo;
            }
            set
            {
                this._serverInfo = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="token", DataFormat=DataFormat.Default), DefaultValue("")]
        public string token
        {
            get
            {
                return this._token;
            }
            // A null assigned here is not written, so the receiver reads "" from the initializer,
            // not null.
            set
            {
                this._token = value;
            }
        }

        /// <summary>
        /// playerId is a long, so ids beyond int range survive. The default 0 is not sent.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="other", DataFormat=DataFormat.Default), DefaultValue("")]
        public string other
        {
            get
            {
                return this._other;
            }
            set
            {
                this._other = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="backNormalServerToken", DataFormat=DataFormat.Default), DefaultValue("")]
        public string backNormalServerToken
        {
            get
            {
                return this._backNormalServerToken;
            }
            set
            {
                this._backNormalServerToken = value;
            }
        }
    }
}
