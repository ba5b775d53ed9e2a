using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Move push: a monster walks along a path.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMonsterMoveMessage")]
    public class ResMonsterMoveMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Move _msgID = Protos_Move.ResMonsterMove;
        private long _sendFrom;
        private long _sendTo;
        private long _targetID;
        /// <summary>
        /// destX and destZ are separate lists and nothing here keeps their lengths equal. A reader
        /// pairing them by index has to check both counts.
        /// </summary>
        private readonly List<float> _destX = new List<float>();
        private readonly List<float> _destZ = new List<float>();
        private bool _changeDir;

        /// <summary>
        /// Unknown fields from the sender are kept here and written again on re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ResMonsterMove)]
        public Protos_Move msgID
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

        [ProtoMember(4, IsRequired=false, Name="targetID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long targetID
        {
            get
            {
                return this._targetID;
            }
            set
            {
                this._targetID = value;
            }
        }

        /// <summary>
        /// FixedSize floats without packing: each point costs a one-byte tag plus four bytes. A
        /// 3-point path therefore adds 15 bytes to this list.
        /// </summary>
        [ProtoMember(5, Name="destX", DataFormat=DataFormat.FixedSize)]
        public List<float> destX
        {
            get
            {
                return this._destX;
            }
        }

        [ProtoMember(6, Name="destZ", DataFormat=DataFormat.FixedSize)]
        public List<float> destZ
        {
            get
            {
                return this._destZ;
            }
        }

        /// <summary>
        /// False is the default and is not written, so only a true changeDir reaches the wire.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="changeDir", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool changeDir
        {
            get
            {
                return this._changeDir;
            }
            set
            {
                this._changeDir = value;
            }
        }
    }
}
