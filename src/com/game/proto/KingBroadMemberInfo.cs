using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One seat of the city king board.
    /// </summary>
    [Serializable, ProtoContract(Name="KingBroadMemberInfo")]
    public class KingBroadMemberInfo : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private long _playerID;
        private string _playername = "";
        /// <summary>
        /// Seats count from 1, so a pos of 0 is the default and the value left off the wire. A
        /// decoded 0 therefore means no seat was sent.
        /// </summary>
        private int _pos;
        private int _position;
        private int _occtype;
        private int _fight;
        private int _eggs;
        private int _rose;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="playername", DataFormat=DataFormat.Default), DefaultValue("")]
        public string playername
        {
            get
            {
                return this._playername;
            }
            set
            {
                this._playername = value;
            }
        }

        /// <summary>
        /// Seat on the king board, from 1.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pos
        {
            get
            {
                return this._pos;
            }
            set
            {
                this._pos = value;
            }
        }

        /// <summary>
        /// position is a separate field, tag 4, from pos, tag 3. Swapping their tags would swap the
        /// two values on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="position", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="occtype", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int occtype
        {
            get
            {
                return this._occtype;
            }
            set
            {
                this._occtype = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="fight", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int fight
        {
            get
            {
                return this._fight;
            }
            set
            {
                this._fight = value;
            }
        }

        /// <summary>
        /// eggs and rose default to 0 and are only sent when non-zero. A decoded 0 means either
        /// none or not sent.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="eggs", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int eggs
        {
            get
            {
                return this._eggs;
            }
            set
            {
                this._eggs = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="rose", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rose
        {
            get
            {
                return this._rose;
            }
            set
            {
                this._rose = value;
            }
        }
    }
}
