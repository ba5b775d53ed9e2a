using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Full snapshot of one player: identity, position, combat values, currencies, buffs, hot keys, light
    /// effects, guild and equipment (ResRoleBasepropertyMessage.playerAttribute for the own role,
    /// ResRoundObjectsMessage.players for the others).
    /// </summary>
    [Serializable, ProtoContract(Name="PlayerAttribute")]
    public class PlayerAttribute : IExtensible
    {
        /// <summary>
        /// Field order in this class carries no meaning on the wire. Only the member numbers do,
        /// and numbers 1 to 51 must stay the same on both sides.
        /// </summary>
        private long _id;
        private string _name = "";
        private int _graphicsID;
        private int _characterModelId;
        private int _job;
        private int _sex;
        private int _icon;
        private int _stature;
        private int _country;
        private int _level;
        private long _exp;
        private int _titleid;
        private int _mapID;
        private int _regionID;
        private float _x;
        private float _y;
        private float _z;
        private float _dir_x;
        private float _dir_z;
        private float _speed;
        private int _state;
        private int _action;
        private int _isRun;
        private uint _hp;
        private uint _maxHp;
        private uint _mp;
        private uint _maxMp;
        private int _pkState;
        private int _power;
        private int _powerValue;
        private int _vipLevel;
        private int _vipExp;
        private bool _usehum;
        private int _duelHonour;
        private int _horseID;
        private int _horseModelID;
        private int _money;
        private int _gold;
        private int _bindgold;
        private int _pEssence;
        private int _experience;
        private int _exploit;
        private int _honorValue;
        private int _luckyStar;
        private int _magicStone;
        private int _towerIntegral;
        /// <summary>
        /// The collections are readonly and created here, so they are never null. With no setters,
        /// the serializer fills them through the getters, and reading into an existing instance
        /// appends to them.
        /// </summary>
        private readonly List<long> _hotKey = new List<long>();
        private readonly List<BuffAttribute1> _buffs = new List<BuffAttribute1>();
        private readonly List<LightingEffect> _Lighting = new List<LightingEffect>();
        private PlayerGuildInfo _guildinfo;
        private readonly List<PlayerEquipmentSnapshot> _playerEquipmentSnapshot = new List<PlayerEquipmentSnapshot>();
        private IExtension extensionObject;

        /// <summary>
        /// id is a long varint that defaults to 0 and is omitted when 0. An id above int range
        /// still fits; for example, 5000000000 takes 5 bytes.
        /// </summary>
        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Starts empty so a message without field 2 reads as an empty name rather than null.
        /// </summary>
        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="graphicsID", DataFormat=DataFormat.TwosComplement)]
        public int graphicsID
        {
            get
            {
                return this._graphicsID;
            }
            set
            {
                this._graphicsID = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="characterModelId", DataFormat=DataFormat.TwosComplement)]
        public int characterModelId
        {
            get
            {
                return this._characterModelId;
            }
            set
            {
                this._characterModelId = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement)]
        public int job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="sex", DataFormat=DataFormat.TwosComplement)]
        public int sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                this._icon = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="stature", DataFormat=DataFormat.TwosComplement)]
        public int stature
        {
            get
            {
                return this._stature;
            }
            set
            {
                this._stature = value;
            }
        }

        [DefaultValue(0), ProtoMember(9, IsRequired=false, Name="country", DataFormat=DataFormat.TwosComplement)]
        public int country
        {
            get
            {
                return this._country;
            }
            set
            {
                this._country = value;
            }
        }

        [DefaultValue(0), ProtoMember(10, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        /// <summary>
        /// exp is a 64-bit field and experience (41) is a separate 32-bit one. Narrowing exp to int
        /// would not hold values above 2147483647.
        /// </summary>
        [DefaultValue(0L), ProtoMember(11, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public long exp
        {
            get
            {
                return this._exp;
            }
            set
            {
                this._exp = value;
            }
        }

        [DefaultValue(0), ProtoMember(12, IsRequired=false, Name="titleid", DataFormat=DataFormat.TwosComplement)]
        public int titleid
        {
            get
            {
                return this._titleid;
            }
            set
            {
                this._titleid = value;
            }
        }

        [DefaultValue(0), ProtoMember(13, IsRequired=false, Name="mapID", DataFormat=DataFormat.TwosComplement)]
        public int mapID
        {
            get
            {
                return this._mapID;
            }
            set
            {
                this._mapID = value;
            }
        }

        [DefaultValue(0), ProtoMember(14, IsRequired=false, Name="regionID", DataFormat=DataFormat.TwosComplement)]
        public int regionID
        {
            get
            {
                return this._regionID;
            }
            set
            {
                this._regionID = value;
            }
        }

        /// <summary>
        /// Position, direction and speed are fixed 4-byte floats and are omitted when 0f. x costs 5
        /// bytes with its one-byte tag, while fields 16 to 20 need two-byte tags and cost 6 bytes
        /// each.
        /// </summary>
        [DefaultValue(0f), ProtoMember(15, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        [DefaultValue(0f), ProtoMember(16, IsRequired=false, Name="y", DataFormat=DataFormat.FixedSize)]
        public float y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        [DefaultValue(0f), ProtoMember(17, IsRequired=false, Name="z", DataFormat=DataFormat.FixedSize)]
        public float z
        {
            get
            {
                return this._z;
            }
            set
            {
                this._z = value;
            }
        }

        [DefaultValue(0f), ProtoMember(18, IsRequired=false, Name="dir_x", DataFormat=DataFormat.FixedSize)]
        public float dir_x
        {
            get
            {
                return this._dir_x;
            }
            set
            {
                this._dir_x = value;
            }
        }

        [DefaultValue(0f), ProtoMember(19, IsRequired=false, Name="dir_z", DataFormat=DataFormat.FixedSize)]
        public float dir_z
        {
            get
            {
                return this._dir_z;
            }
            set
            {
                this._dir_z = value;
            }
        }

        [DefaultValue(0f), ProtoMember(20, IsRequired=false, Name="speed", DataFormat=DataFormat.FixedSize)]
        public float speed
        {
            get
            {
                return this._speed;
            }
            set
            {
                this._speed = value;
            }
        }

        [DefaultValue(0), ProtoMember(21, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }

        [DefaultValue(0), ProtoMember(22, IsRequired=false, Name="action", DataFormat=DataFormat.TwosComplement)]
        public int action
        {
            get
            {
                return this._action;
            }
            set
            {
                this._action = value;
            }
        }

        /// <summary>
        /// isRun is an int, not a bool, so any value the sender writes passes through unchanged.
        /// </summary>
        [DefaultValue(0), ProtoMember(23, IsRequired=false, Name="isRun", DataFormat=DataFormat.TwosComplement)]
        public int isRun
        {
            get
            {
                return this._isRun;
            }
            set
            {
                this._isRun = value;
            }
        }

        /// <summary>
        /// hp, maxHp, mp and maxMp are uint varints, so values up to 4294967295 fit in 5 bytes.
        /// Because 0 is the default and is not written, hp 0 and a missing hp read the same.
        /// </summary>
        [DefaultValue(0U), ProtoMember(24, IsRequired=false, Name="hp", DataFormat=DataFormat.TwosComplement)]
        public uint hp
        {
            get
            {
                return this._hp;
            }
            set
            {
                this._hp = value;
            }
        }

        [DefaultValue(0U), ProtoMember(25, IsRequired=false, Name="maxHp", DataFormat=DataFormat.TwosComplement)]
        public uint maxHp
        {
            get
            {
                return this._maxHp;
            }
            set
            {
                this._maxHp = value;
            }
        }

        [DefaultValue(0U), ProtoMember(26, IsRequired=false, Name="mp", DataFormat=DataFormat.TwosComplement)]
        public uint mp
        {
            get
            {
                return this._mp;
            }
            set
            {
                this._mp = value;
            }
        }

        [DefaultValue(0U), ProtoMember(27, IsRequired=false, Name="maxMp", DataFormat=DataFormat.TwosComplement)]
        public uint maxMp
        {
            get
            {
                return this._maxMp;
            }
            set
            {
                this._maxMp = value;
            }
        }

        [DefaultValue(0), ProtoMember(28, IsRequired=false, Name="pkState", DataFormat=DataFormat.TwosComplement)]
        public int pkState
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

        [DefaultValue(0), ProtoMember(29, IsRequired=false, Name="power", DataFormat=DataFormat.TwosComplement)]
        public int power
        {
            get
            {
                return this._power;
            }
            set
            {
                this._power = value;
            }
        }

        [DefaultValue(0), ProtoMember(30, IsRequired=false, Name="powerValue", DataFormat=DataFormat.TwosComplement)]
        public int powerValue
        {
            get
            {
                return this._powerValue;
            }
            set
            {
                this._powerValue = value;
            }
        }

        [DefaultValue(0), ProtoMember(31, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement)]
        public int vipLevel
        {
            get
            {
                return this._vipLevel;
            }
            set
            {
                this._vipLevel = value;
            }
        }

        [DefaultValue(0), ProtoMember(32, IsRequired=false, Name="vipExp", DataFormat=DataFormat.TwosComplement)]
        public int vipExp
        {
            get
            {
                return this._vipExp;
            }
            set
            {
                this._vipExp = value;
            }
        }

        /// <summary>
        /// Encoded as a varint of 0 or 1. false is the default and is not written.
        /// </summary>
        [DefaultValue(false), ProtoMember(33, IsRequired=false, Name="usehum", DataFormat=DataFormat.TwosComplement)]
        public bool usehum
        {
            get
            {
                return this._usehum;
            }
            set
            {
                this._usehum = value;
            }
        }

        [DefaultValue(0), ProtoMember(34, IsRequired=false, Name="duelHonour", DataFormat=DataFormat.TwosComplement)]
        public int duelHonour
        {
            get
            {
                return this._duelHonour;
            }
            set
            {
                this._duelHonour = value;
            }
        }

        [DefaultValue(0), ProtoMember(35, IsRequired=false, Name="horseID", DataFormat=DataFormat.TwosComplement)]
        public int horseID
        {
            get
            {
                return this._horseID;
            }
            set
            {
                this._horseID = value;
            }
        }

        [DefaultValue(0), ProtoMember(36, IsRequired=false, Name="horseModelID", DataFormat=DataFormat.TwosComplement)]
        public int horseModelID
        {
            get
            {
                return this._horseModelID;
            }
            set
            {
                this._horseModelID = value;
            }
        }

        /// <summary>
        /// money, gold and bindgold are 32-bit, while MoneyRank.PlayerMoney is 64-bit, so an amount
        /// above 2147483647 fits there but not here.
        /// </summary>
        [DefaultValue(0), ProtoMember(37, IsRequired=false, Name="money", DataFormat=DataFormat.TwosComplement)]
        public int money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }

        [DefaultValue(0), ProtoMember(38, IsRequired=false, Name="gold", DataFormat=DataFormat.TwosComplement)]
        public int gold
        {
            get
            {
                return this._gold;
            }
            set
            {
                this._gold = value;
            }
        }

        [DefaultValue(0), ProtoMember(39, IsRequired=false, Name="bindgold", DataFormat=DataFormat.TwosComplement)]
        public int bindgold
        {
            get
            {
                return this._bindgold;
            }
            set
            {
                this._bindgold = value;
            }
        }

        [DefaultValue(0), ProtoMember(40, IsRequired=false, Name="pEssence", DataFormat=DataFormat.TwosComplement)]
        public int pEssence
        {
            get
            {
                return this._pEssence;
            }
            set
            {
                this._pEssence = value;
            }
        }

        [DefaultValue(0), ProtoMember(41, IsRequired=false, Name="experience", DataFormat=DataFormat.TwosComplement)]
        public int experience
        {
            get
            {
                return this._experience;
            }
            set
            {
                this._experience = value;
            }
        }

        [DefaultValue(0), ProtoMember(42, IsRequired=false, Name="exploit", DataFormat=DataFormat.TwosComplement)]
        public int exploit
        {
            get
            {
                return this._exploit;
            }
            set
            {
                this._exploit = value;
            }
        }

        [DefaultValue(0), ProtoMember(43, IsRequired=false, Name="honorValue", DataFormat=DataFormat.TwosComplement)]
        public int honorValue
        {
            get
            {
                return this._honorValue;
            }
            set
            {
                this._honorValue = value;
            }
        }

        [DefaultValue(0), ProtoMember(44, IsRequired=false, Name="luckyStar", DataFormat=DataFormat.TwosComplement)]
        public int luckyStar
        {
            get
            {
                return this._luckyStar;
            }
            set
            {
                this._luckyStar = value;
            }
        }

        [DefaultValue(0), ProtoMember(45, IsRequired=false, Name="magicStone", DataFormat=DataFormat.TwosComplement)]
        public int magicStone
        {
            get
            {
                return this._magicStone;
            }
            set
            {
                this._magicStone = value;
            }
        }

        [DefaultValue(0), ProtoMember(46, IsRequired=false, Name="towerIntegral", DataFormat=DataFormat.TwosComplement)]
        public int towerIntegral
        {
            get
            {
                return this._towerIntegral;
            }
            set
            {
                this._towerIntegral = value;
            }
        }

        /// <summary>
        /// A repeated field that is not packed, so each key is written under its own two-byte tag.
        /// A key of 5 therefore costs 3 bytes, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(47, Name="hotKey", DataFormat=DataFormat.TwosComplement)]
        public List<long> hotKey
        {
            get
            {
                return this._hotKey;
            }
        }

        /// <summary>
        /// Each buff is a length-prefixed nested message under its own tag. List order is the order
        /// on the wire and is kept when read.
        /// </summary>
        [ProtoMember(48, Name="buffs", DataFormat=DataFormat.Default)]
        public List<BuffAttribute1> buffs
        {
            get
            {
                return this._buffs;
            }
        }

        [ProtoMember(49, Name="Lighting", DataFormat=DataFormat.Default)]
        public List<LightingEffect> Lighting
        {
            get
            {
                return this._Lighting;
            }
        }

        /// <summary>
        /// Null when field 50 is absent, so callers must check before reading guild data.
        /// </summary>
        [DefaultValue(null), ProtoMember(50, IsRequired=false, Name="guildinfo", DataFormat=DataFormat.Default)]
        public PlayerGuildInfo guildinfo
        {
            get
            {
                return this._guildinfo;
            }
            set
            {
                this._guildinfo = value;
            }
        }

        /// <summary>
        /// Like buffs, each snapshot is sent as its own length-prefixed message, and the list keeps
        /// wire order.
        /// </summary>
        [ProtoMember(51, Name="playerEquipmentSnapshot", DataFormat=DataFormat.Default)]
        public List<PlayerEquipmentSnapshot> playerEquipmentSnapshot
        {
            get
            {
                return this._playerEquipmentSnapshot;
            }
        }

        /// <summary>
        /// Unknown fields are stored here, so a snapshot from a newer sender keeps them on rewrite.
        /// With createIfMissing false, no store is created.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
