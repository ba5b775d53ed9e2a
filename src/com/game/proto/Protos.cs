/*
 * Declares protobuf-net contracts for eight request and response messages and for the skill, item,
 * addition and cooldown records they carry. Each of the eight message classes uses tags 1 to 3 for
 * msgID, sendFrom and sendTo and puts its own payload from tag 4 up. SkillInfo, ItemAttribute,
 * ItemAddition, ItemCooldown and ItemEquipAttribute have no such header and appear here only as
 * nested entries. The ProtoMember attributes alone decide the wire format: tag numbers and
 * DataFormat fix the bytes, IsRequired and DefaultValue decide whether a value is written, and
 * field initializers supply whatever a reader does not find. Every class also keeps an extension
 * object, so fields with undeclared tags survive a read followed by a rewrite.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Header plus one required integer, useNum, at tag 4. The ProtoContract name appears in
    /// generated schemas but not in the binary encoding, so renaming it changes no bytes.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCanBuyPowerNumMessage")]
    public class ResCanBuyPowerNumMessage : IExtensible
    {
        /// <summary>
        /// Both start at zero, matching the DefaultValue on their properties, so an unset sender or
        /// receiver costs no bytes on the wire.
        /// </summary>
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// This initializer must equal the DefaultValue on msgID. protobuf-net skips a non-required
        /// member that equals its default, and on reading it leaves an absent member at whatever
        /// the constructor set. Together these let an unchanged id round-trip without being sent.
        /// Without the initializer the field would start at the enum's zero value, and a message
        /// sent with the default would read back as zero.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResCanBuyPowerNum;
        private int _useNum;
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so that
        /// serializing the instance again writes them back. It stays null until protobuf-net asks
        /// for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Tag 1 with TwosComplement writes the enum's underlying integer as a plain varint. Every
        /// tag in this file is 15 or lower, so each field header is a single byte; here it is 0x08.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResCanBuyPowerNum)]
        public Protos_Data msgID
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

        /// <summary>
        /// Example: sendFrom = 5 encodes as 0x10 0x05, and sendFrom = 0 is omitted. Because the
        /// format is TwosComplement rather than ZigZag, any negative value takes ten varint bytes.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Required members are written even when they hold zero, so useNum = 0 still produces 0x20
        /// 0x00. Its absence on the wire would therefore mean a sender that did not use this
        /// contract.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="useNum", DataFormat=DataFormat.TwosComplement)]
        public int useNum
        {
            get
            {
                return this._useNum;
            }
            set
            {
                this._useNum = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls while reading and writing.
        /// Extensible.GetExtensionObject creates the object in the ref field only when
        /// createIfMissing is true, and otherwise returns the current value, which may be null. All
        /// thirteen classes in this file use the same body.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Header plus a required typeID at tag 4. Tags and types match ResBuyPowerMessage exactly.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqBuyPowerMessage")]
    public class ReqBuyPowerMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Same initializer rule as the other messages: it matches the DefaultValue below, so the
        /// id is not sent while unchanged.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqBuyPower;
        private int _typeID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqBuyPower)]
        public Protos_Data msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Always written because it is required; typeID = 2 encodes as 0x20 0x02.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="typeID", DataFormat=DataFormat.TwosComplement)]
        public int typeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its layout is identical to ReqBuyPowerMessage. When msgID is left at its default, the
    /// encoded bytes of the two are interchangeable, and only the type the reader deserializes into
    /// decides which msgID it sees.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBuyPowerMessage")]
    public class ResBuyPowerMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The initializer is what gives a reader ResBuyPower when tag 1 was skipped on the wire.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResBuyPower;
        private int _typeID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResBuyPower)]
        public Protos_Data msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(4, IsRequired=true, Name="typeID", DataFormat=DataFormat.TwosComplement)]
        public int typeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Header plus two required ids, npcID (64-bit) and typeID, and an optional string
    /// serviceParameter.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqNpcClickMessage")]
    public class ReqNpcClickMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private Protos_Data _msgID = Protos_Data.ReqNpcClick;
        private long _npcID;
        private int _typeID;
        /// <summary>
        /// Starts as string.Empty, the same as its DefaultValue(""), so an empty parameter is not
        /// written and a message without tag 6 reads back as empty rather than null.
        /// </summary>
        private string _serviceParameter = string.Empty;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqNpcClick)]
        public Protos_Data msgID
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

        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// A 64-bit required id. A value such as 1,000,000 needs 20 bits, so it takes three varint
        /// bytes after the 0x20 header.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="npcID", DataFormat=DataFormat.TwosComplement)]
        public long npcID
        {
            get
            {
                return this._npcID;
            }
            set
            {
                this._npcID = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="typeID", DataFormat=DataFormat.TwosComplement)]
        public int typeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        /// <summary>
        /// DataFormat.Default on a string means a length-prefixed UTF-8 field: "ab" encodes as 0x32
        /// 0x02 0x61 0x62, where 0x32 is tag 6 with the length-delimited wire type.
        /// </summary>
        [DefaultValue(""), ProtoMember(6, IsRequired=false, Name="serviceParameter", DataFormat=DataFormat.Default)]
        public string serviceParameter
        {
            get
            {
                return this._serviceParameter;
            }
            set
            {
                this._serviceParameter = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Header plus a required key and value pair at tags 4 and 5. The layout is identical to
    /// ReqPlayerHotkeyMessage.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerHotkeyOneMessage")]
    public class ResPlayerHotkeyOneMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Matches the DefaultValue on msgID, so the id is only written after it has been changed.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerHotkeyOne;
        private int _key;
        private int _value;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerHotkeyOne)]
        public Protos_Data msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [ProtoMember(4, IsRequired=true, Name="key", DataFormat=DataFormat.TwosComplement)]
        public int key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// Both members are required, so key = 3, value = 0 still writes the zero: 0x20 0x03 0x28
        /// 0x00.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="value", DataFormat=DataFormat.TwosComplement)]
        public int value
        {
            get
            {
                return this._value;
            }
            // Inside this setter, value is the implicit setter parameter, not the property itself,
            // so the assignment stores the incoming number and does not recurse.
            set
            {
                this._value = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same tags and types as ResPlayerHotkeyOneMessage. Bytes produced by one type parse into the
    /// other, apart from the msgID each one assumes when tag 1 is absent.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqPlayerHotkeyMessage")]
    public class ReqPlayerHotkeyMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Same initializer rule: it must stay equal to the DefaultValue on msgID.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqPlayerHotkey;
        private int _key;
        private int _value;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqPlayerHotkey)]
        public Protos_Data msgID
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

        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(4, IsRequired=true, Name="key", DataFormat=DataFormat.TwosComplement)]
        public int key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// Required like key, so every encoded request carries both numbers, even zeros.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="value", DataFormat=DataFormat.TwosComplement)]
        public int value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Header plus a repeated list of SkillInfo records at tag 4. No scalar payload follows the
    /// header.
    /// </summary>
    [Serializable, ProtoContract(Name="ResLearnedSkillMessage")]
    public class ResLearnedSkillMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Created once by the initializer and never replaced. protobuf-net adds decoded entries to
        /// this existing list, which is why the property needs no setter. The list is never null
        /// after construction, and deserializing into an instance that already has entries appends
        /// to them.
        /// </summary>
        private readonly List<SkillInfo> _skillList = new List<SkillInfo>();
        private Protos_Data _msgID = Protos_Data.ResLearnedSkill;
        private IExtension extensionObject;

        [DefaultValue(Protos_Data.ResLearnedSkill), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
        public Protos_Data msgID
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

        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Repeated members carry no IsRequired or DefaultValue. Each SkillInfo is written as its
        /// own length-delimited tag-4 entry with header 0x22. An empty list writes nothing and
        /// reads back as an empty list.
        /// </summary>
        [ProtoMember(4, Name="skillList", DataFormat=DataFormat.Default)]
        public List<SkillInfo> skillList
        {
            get
            {
                return this._skillList;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested record with three required members (skillID, skillLv, skillCoolDownTime) and two
    /// optional ones that default to zero.
    /// </summary>
    [Serializable, ProtoContract(Name="SkillInfo")]
    public class SkillInfo : IExtensible
    {
        private int _skillID;
        private int _skillLv;
        /// <summary>
        /// The only 64-bit member in this record; the others are 32-bit ints.
        /// </summary>
        private long _skillCoolDownTime;
        private int _skillLastTime;
        private int _skillCDTime;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="skillID", DataFormat=DataFormat.TwosComplement)]
        public int skillID
        {
            get
            {
                return this._skillID;
            }
            set
            {
                this._skillID = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="skillLv", DataFormat=DataFormat.TwosComplement)]
        public int skillLv
        {
            get
            {
                return this._skillLv;
            }
            set
            {
                this._skillLv = value;
            }
        }

        /// <summary>
        /// Always written because it is required. Example: 1,000,000 encodes as 0x18 followed by
        /// three varint bytes.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="skillCoolDownTime", DataFormat=DataFormat.TwosComplement)]
        public long skillCoolDownTime
        {
            get
            {
                return this._skillCoolDownTime;
            }
            set
            {
                this._skillCoolDownTime = value;
            }
        }

        /// <summary>
        /// An optional zero is omitted, and a missing tag leaves the field at zero. A reader
        /// therefore cannot tell a zero that was sent from one that was left out.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="skillLastTime", DataFormat=DataFormat.TwosComplement)]
        public int skillLastTime
        {
            get
            {
                return this._skillLastTime;
            }
            set
            {
                this._skillLastTime = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="skillCDTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int skillCDTime
        {
            get
            {
                return this._skillCDTime;
            }
            set
            {
                this._skillCDTime = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Header plus a required playerid at tag 4 and a repeated list of ItemAttribute records at tag
    /// 5.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRoleEquipentListMessage")]
    public class ResRoleEquipentListMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private Protos_Data _msgID = Protos_Data.ResRoleEquipentList;
        private long _playerid;
        /// <summary>
        /// The same append-into-existing-list behaviour as the skill list applies here when an
        /// instance is deserialized more than once.
        /// </summary>
        private readonly List<ItemAttribute> _equips = new List<ItemAttribute>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResRoleEquipentList)]
        public Protos_Data msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// A 64-bit required id. Zero is still written, as 0x20 0x00.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="playerid", DataFormat=DataFormat.TwosComplement)]
        public long playerid
        {
            get
            {
                return this._playerid;
            }
            set
            {
                this._playerid = value;
            }
        }

        /// <summary>
        /// Each item becomes a length-delimited tag-5 entry with header 0x2A. ItemAttribute itself
        /// contains sub-messages, so every nesting level carries its own length prefix.
        /// </summary>
        [ProtoMember(5, Name="equips", DataFormat=DataFormat.Default)]
        public List<ItemAttribute> equips
        {
            get
            {
                return this._equips;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested record in which all four members are required: two strings and two 64-bit integers.
    /// It reaches the wire only through ItemAttribute.cooldown.
    /// </summary>
    [Serializable, ProtoContract(Name="ItemCooldown")]
    public class ItemCooldown : IExtensible
    {
        /// <summary>
        /// Unlike serviceParameter, these strings have no initializer, so they stay null until set
        /// in code or read from the wire.
        /// </summary>
        private string _type;
        private string _key;
        private long _start;
        private long _delay;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.Default)]
        public string type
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

        [ProtoMember(2, IsRequired=true, Name="key", DataFormat=DataFormat.Default)]
        public string key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// Nothing in this class combines start and delay. Both are carried as independent 64-bit
        /// values with no range applied.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="start", DataFormat=DataFormat.TwosComplement)]
        public long start
        {
            get
            {
                return this._start;
            }
            set
            {
                this._start = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="delay", DataFormat=DataFormat.TwosComplement)]
        public long delay
        {
            get
            {
                return this._delay;
            }
            set
            {
                this._delay = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested record with one required type and eight optional ints that default to zero. It is
    /// used as a list entry both by ItemAttribute.addition and by ItemEquipAttribute.jewelAddition.
    /// </summary>
    [Serializable, ProtoContract(Name="ItemAddition")]
    public class ItemAddition : IExtensible
    {
        private int _type;
        private int _hide;
        private int _value1;
        private int _value2;
        private int _value3;
        private int _maxvalue;
        private int _minvalue;
        private int _randMaxVal;
        private int _flag;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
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
        /// Zero-valued optional members are skipped. An entry with only type = 7 set encodes in two
        /// bytes: 0x08 0x07.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="hide", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hide
        {
            get
            {
                return this._hide;
            }
            set
            {
                this._hide = value;
            }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="value1", DataFormat=DataFormat.TwosComplement)]
        public int value1
        {
            get
            {
                return this._value1;
            }
            set
            {
                this._value1 = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="value2", DataFormat=DataFormat.TwosComplement)]
        public int value2
        {
            get
            {
                return this._value2;
            }
            set
            {
                this._value2 = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="value3", DataFormat=DataFormat.TwosComplement)]
        public int value3
        {
            get
            {
                return this._value3;
            }
            set
            {
                this._value3 = value;
            }
        }

        /// <summary>
        /// Nothing here relates maxvalue, minvalue and randMaxVal to each other or to value1
        /// through value3. Each is written and read on its own.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="maxvalue", DataFormat=DataFormat.TwosComplement)]
        public int maxvalue
        {
            get
            {
                return this._maxvalue;
            }
            set
            {
                this._maxvalue = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="minvalue", DataFormat=DataFormat.TwosComplement)]
        public int minvalue
        {
            get
            {
                return this._minvalue;
            }
            set
            {
                this._minvalue = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="randMaxVal", DataFormat=DataFormat.TwosComplement)]
        public int randMaxVal
        {
            get
            {
                return this._randMaxVal;
            }
            set
            {
                this._randMaxVal = value;
            }
        }

        [DefaultValue(0), ProtoMember(9, IsRequired=false, Name="flag", DataFormat=DataFormat.TwosComplement)]
        public int flag
        {
            get
            {
                return this._flag;
            }
            set
            {
                this._flag = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The largest record in this file: id, type and modelId are required, and everything else is
    /// optional. It nests an ItemCooldown, a list of ItemAddition entries and an
    /// ItemEquipAttribute.
    /// </summary>
    [Serializable, ProtoContract(Name="ItemAttribute")]
    public class ItemAttribute : IExtensible
    {
        private long _id;
        private int _type;
        private int _modelId;
        private int _count;
        private long _createTime;
        private int _packageId;
        private int _gridId;
        private int _durability;
        private string _maker = string.Empty;
        /// <summary>
        /// Declared between _maker and _bind but carried at tag 13. protobuf-net writes members in
        /// tag order, not declaration order, so reordering fields in the class changes no bytes,
        /// while renumbering a tag does.
        /// </summary>
        private readonly List<ItemAddition> _addition = new List<ItemAddition>();
        private bool _bind;
        private long _losttime;
        /// <summary>
        /// Both start null, and their properties declare null as the default. A null sub-message is
        /// not written, and an item read without tag 12 or tag 14 has null here, so callers have to
        /// test before reading through them.
        /// </summary>
        private ItemCooldown _cooldown;
        private ItemEquipAttribute _equipAttribute;
        private int _IllusionModelId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
        public long id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(3, IsRequired=true, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get
            {
                return this._modelId;
            }
            set
            {
                this._modelId = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long createTime
        {
            get
            {
                return this._createTime;
            }
            set
            {
                this._createTime = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="packageId", DataFormat=DataFormat.TwosComplement)]
        public int packageId
        {
            get
            {
                return this._packageId;
            }
            set
            {
                this._packageId = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="gridId", DataFormat=DataFormat.TwosComplement)]
        public int gridId
        {
            get
            {
                return this._gridId;
            }
            set
            {
                this._gridId = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="durability", DataFormat=DataFormat.TwosComplement)]
        public int durability
        {
            get
            {
                return this._durability;
            }
            set
            {
                this._durability = value;
            }
        }

        [DefaultValue(""), ProtoMember(9, IsRequired=false, Name="maker", DataFormat=DataFormat.Default)]
        public string maker
        {
            get
            {
                return this._maker;
            }
            set
            {
                this._maker = value;
            }
        }

        /// <summary>
        /// A bool with DataFormat.Default is a 0 or 1 varint. false is omitted, and true encodes as
        /// 0x50 0x01.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="bind", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool bind
        {
            get
            {
                return this._bind;
            }
            set
            {
                this._bind = value;
            }
        }

        /// <summary>
        /// A 64-bit optional value whose default is zero. Any negative value would take ten bytes,
        /// as with the other TwosComplement longs.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(11, IsRequired=false, Name="losttime", DataFormat=DataFormat.TwosComplement)]
        public long losttime
        {
            get
            {
                return this._losttime;
            }
            set
            {
                this._losttime = value;
            }
        }

        /// <summary>
        /// When set, it is written as header 0x62 (tag 12, length-delimited), followed by the byte
        /// length of the encoded ItemCooldown and then those bytes.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="cooldown", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public ItemCooldown cooldown
        {
            get
            {
                return this._cooldown;
            }
            set
            {
                this._cooldown = value;
            }
        }

        /// <summary>
        /// Each addition entry is written separately with header 0x6A, and the entries are read
        /// back in the order they appeared.
        /// </summary>
        [ProtoMember(13, Name="addition", DataFormat=DataFormat.Default)]
        public List<ItemAddition> addition
        {
            get
            {
                return this._addition;
            }
        }

        [DefaultValue((string) null), ProtoMember(14, IsRequired=false, Name="equipAttribute", DataFormat=DataFormat.Default)]
        public ItemEquipAttribute equipAttribute
        {
            get
            {
                return this._equipAttribute;
            }
            set
            {
                this._equipAttribute = value;
            }
        }

        /// <summary>
        /// Tag 15 is the highest tag whose header still fits in one byte. A member numbered 16 or
        /// higher would need a two-byte header, starting at 0x80 0x01 for tag 16 as a varint.
        /// </summary>
        [ProtoMember(15, IsRequired=false, Name="IllusionModelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int IllusionModelId
        {
            get
            {
                return this._IllusionModelId;
            }
            set
            {
                this._IllusionModelId = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested record with three required ints and a repeated list of ItemAddition entries. It is
    /// carried length-prefixed inside ItemAttribute at tag 14.
    /// </summary>
    [Serializable, ProtoContract(Name="ItemEquipAttribute")]
    public class ItemEquipAttribute : IExtensible
    {
        private int _equipPos;
        private int _gradeNum;
        private int _quality;
        /// <summary>
        /// A readonly list filled by appending during deserialization. It reuses ItemAddition, so a
        /// change to that class alters both the item additions and this list.
        /// </summary>
        private readonly List<ItemAddition> _jewelAddition = new List<ItemAddition>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="equipPos", DataFormat=DataFormat.TwosComplement)]
        public int equipPos
        {
            get
            {
                return this._equipPos;
            }
            set
            {
                this._equipPos = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="gradeNum", DataFormat=DataFormat.TwosComplement)]
        public int gradeNum
        {
            get
            {
                return this._gradeNum;
            }
            set
            {
                this._gradeNum = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="quality", DataFormat=DataFormat.TwosComplement)]
        public int quality
        {
            get
            {
                return this._quality;
            }
            set
            {
                this._quality = value;
            }
        }

        /// <summary>
        /// Each entry is a length-delimited tag-4 record with header 0x22. An empty list leaves no
        /// trace in the encoded parent.
        /// </summary>
        [ProtoMember(4, Name="jewelAddition", DataFormat=DataFormat.Default)]
        public List<ItemAddition> jewelAddition
        {
            get
            {
                return this._jewelAddition;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
