#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace com.game.proto {
  /// <summary>
  /// Describes one effect instance: effectId and effectModelId are required and always written,
  /// while the other eight members are optional and are left off the wire when they hold their
  /// declared default.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EffectAttribute")]
  [global::System.Serializable]
  public class EffectAttribute : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net builds instances through this constructor when reading, so the field
    /// initializers below are what any absent optional tag decodes to.
    /// </summary>
    public EffectAttribute() {}

    /// <summary>
    /// No initializer, because effectId is required and always written, so a reader never depends
    /// on a default for it.
    /// </summary>
    private long _effectId;
    private int _effectModelId;
    /// <summary>
    /// Each optional field is initialized to the same value named in its DefaultValue attribute.
    /// That pairing lets the serializer skip a field equal to its default and still have the reader
    /// recover it; changing one side without the other makes a skipped value decode differently.
    /// </summary>
    private int _type = default(int);
    private float _x = default(float);
    private float _y = default(float);
    private int _play = default(int);
    private int _targetType = default(int);
    private long _targetId = default(long);
    /// <summary>
    /// Starts as the empty string rather than null, matching DefaultValue(""), so an empty varstr
    /// is not written and an absent tag 9 decodes to "".
    /// </summary>
    private string _varstr = "";
    private bool _isTrans = default(bool);
    /// <summary>
    /// Holds tags this contract does not declare; it is reached only through GetExtensionObject at
    /// the bottom of the class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Required, so it is written even when 0. TwosComplement is a plain varint: an id of 300 takes
    /// the key byte 8 ((1 &lt;&lt; 3) | 0) plus two bytes 0xAC 0x02, while any negative id is
    /// sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long effectId {
      get { return _effectId; }
      set { _effectId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"effectModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectModelId {
      get { return _effectModelId; }
      set { _effectModelId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four little-endian IEEE 754 bytes after the key byte 37 ((4
    /// &lt;&lt; 3) | 5). A value of exactly 0 equals the DefaultValue and is skipped, and a missing
    /// tag leaves _x at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    /// <summary>
    /// Same layout as x, with key byte 45 ((5 &lt;&lt; 3) | 5); x and y are skipped independently,
    /// so an effect at (3.5, 0) carries only tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"play", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int play {
      get { return _play; }
      set { _play = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType {
      get { return _targetType; }
      set { _targetType = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long targetId {
      get { return _targetId; }
      set { _targetId = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"varstr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string varstr {
      get { return _varstr; }
      set { _varstr = value; }
    }
    /// <summary>
    /// A bool in Default format is a one-byte varint; false matches the default and is omitted, so
    /// only true appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isTrans", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isTrans {
      get { return _isTrans; }
      set { _isTrans = value; }
    }
    /// <summary>
    /// Explicit IExtensible member the serializer calls. Extensible.GetExtensionObject creates the
    /// store in extensionObject only when createIfMissing is true, and otherwise returns whatever
    /// is already there.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Describes one cast: magicid, skillModelId, skillLevel and both coordinates are required, while
  /// personType and personId are optional longs skipped at 0. Tags run 1, 2, 3, 6, 7, 8, 9, so data
  /// carrying tag 4 or 5 has no member here and lands in the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MagicAttribute")]
  [global::System.Serializable]
  public class MagicAttribute : global::ProtoBuf.IExtensible {
    public MagicAttribute() {}

    private long _magicid;
    private long _personType = default(long);
    private long _personId = default(long);
    private int _skillModelId;
    private int _skillLevel;
    private float _x;
    private float _y;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magicid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long magicid {
      get { return _magicid; }
      set { _magicid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"personType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long personType {
      get { return _personType; }
      set { _personType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"personId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long personId {
      get { return _personId; }
      set { _personId = value; }
    }
    /// <summary>
    /// Tag numbers are the wire identity of each member; renumbering any of them changes the layout
    /// and breaks exchange with peers that use these numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"skillModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillModelId {
      get { return _skillModelId; }
      set { _skillModelId = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillLevel {
      get { return _skillLevel; }
      set { _skillLevel = value; }
    }
    /// <summary>
    /// Required, unlike EffectAttribute.x, so a 0 here is still written, costing the key byte 69
    /// ((8 &lt;&lt; 3) | 5) plus four bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    /// <summary>
    /// Key byte 77 ((9 &lt;&lt; 3) | 5), also always written; a cast at (0, 0) still spends ten
    /// bytes on its two coordinates.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Envelope carrying one player's full attribute record and a hotkeyStr string in required tags 4
  /// and 5. Neither field has an initializer, so a new message holds null in both until a caller
  /// assigns them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResRoleBasepropertyMessage")]
  [global::System.Serializable]
  public class ResRoleBasepropertyMessage : global::ProtoBuf.IExtensible {
    public ResRoleBasepropertyMessage() {}

    /// <summary>
    /// Preset to ResRoleBaseproperty and matching its DefaultValue, so an unchanged msgID is not
    /// written, and a receiver that sees no tag 1 gets ResRoleBaseproperty back from this same
    /// initializer.
    /// </summary>
    private global::com.game.proto.Protos_Data _msgID = global::com.game.proto.Protos_Data.ResRoleBaseproperty;
    /// <summary>
    /// sendFrom and sendTo start at 0 and are omitted from the wire whenever they are still 0.
    /// </summary>
    private long _sendFrom = default(long);
    private long _sendTo = default(long);
    private global::com.game.proto.PlayerAttribute _playerAttribute;
    private string _hotkeyStr;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The enum is written as its underlying number in varint form; only values other than
    /// ResRoleBaseproperty cost any bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::com.game.proto.Protos_Data.ResRoleBaseproperty)]
    public global::com.game.proto.Protos_Data msgID {
      get { return _msgID; }
      set { _msgID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendFrom {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTo {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    /// <summary>
    /// A nested message in Default format is length-prefixed: key byte 34 ((4 &lt;&lt; 3) | 2),
    /// then the length of the encoded PlayerAttribute, then its bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::com.game.proto.PlayerAttribute playerAttribute {
      get { return _playerAttribute; }
      set { _playerAttribute = value; }
    }
    /// <summary>
    /// Written as a length-prefixed UTF-8 string after key byte 42 ((5 &lt;&lt; 3) | 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hotkeyStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string hotkeyStr {
      get { return _hotkeyStr; }
      set { _hotkeyStr = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Envelope that, for each of seven object kinds (players, monsters, dropped goods, pets, npcs,
  /// effects, casts), holds a list of full records and a separate list of long ids. Nothing in the
  /// class ties each pair together, so their lengths and orders are independent of each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResRoundObjectsMessage")]
  [global::System.Serializable]
  public class ResRoundObjectsMessage : global::ProtoBuf.IExtensible {
    public ResRoundObjectsMessage() {}

    /// <summary>
    /// Preset and paired with DefaultValue like every envelope's msgID, so a message that leaves it
    /// at ResRoundObjects and has every list empty and both senders at 0 serializes to zero bytes.
    /// </summary>
    private global::com.game.proto.Protos_Data _msgID = global::com.game.proto.Protos_Data.ResRoundObjects;
    private long _sendFrom = default(long);
    private long _sendTo = default(long);
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The lists are created here and are never replaced, and there are no setters, so callers fill
    /// them with Add and protobuf-net appends decoded items to these same instances; merging into
    /// an already-filled message adds to the existing entries instead of clearing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::com.game.proto.PlayerAttribute> _players = new global::System.Collections.Generic.List<global::com.game.proto.PlayerAttribute>();
    private readonly global::System.Collections.Generic.List<long> _playerIds = new global::System.Collections.Generic.List<long>();
    private readonly global::System.Collections.Generic.List<global::com.game.proto.MonsterAttribute> _monster = new global::System.Collections.Generic.List<global::com.game.proto.MonsterAttribute>();
    private readonly global::System.Collections.Generic.List<long> _monstersIds = new global::System.Collections.Generic.List<long>();
    private readonly global::System.Collections.Generic.List<global::com.game.proto.DropGoodsAttribute> _goods = new global::System.Collections.Generic.List<global::com.game.proto.DropGoodsAttribute>();
    private readonly global::System.Collections.Generic.List<long> _goodsIds = new global::System.Collections.Generic.List<long>();
    private readonly global::System.Collections.Generic.List<global::com.game.proto.PetAttribute> _pets = new global::System.Collections.Generic.List<global::com.game.proto.PetAttribute>();
    private readonly global::System.Collections.Generic.List<long> _petIds = new global::System.Collections.Generic.List<long>();
    private readonly global::System.Collections.Generic.List<global::com.game.proto.NpcAttribute> _npcs = new global::System.Collections.Generic.List<global::com.game.proto.NpcAttribute>();
    private readonly global::System.Collections.Generic.List<long> _npcIds = new global::System.Collections.Generic.List<long>();
    private readonly global::System.Collections.Generic.List<global::com.game.proto.EffectAttribute> _effects = new global::System.Collections.Generic.List<global::com.game.proto.EffectAttribute>();
    private readonly global::System.Collections.Generic.List<long> _effectIds = new global::System.Collections.Generic.List<long>();
    private readonly global::System.Collections.Generic.List<global::com.game.proto.MagicAttribute> _magics = new global::System.Collections.Generic.List<global::com.game.proto.MagicAttribute>();
    private readonly global::System.Collections.Generic.List<long> _magicIds = new global::System.Collections.Generic.List<long>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::com.game.proto.Protos_Data.ResRoundObjects)]
    public global::com.game.proto.Protos_Data msgID {
      get { return _msgID; }
      set { _msgID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendFrom {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTo {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    /// <summary>
    /// No IsRequired here: an empty list writes nothing, and each PlayerAttribute is written as its
    /// own length-prefixed entry under key byte 34 ((4 &lt;&lt; 3) | 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.PlayerAttribute> players {
      get { return _players; }
    }

    /// <summary>
    /// Not marked packed, so each id is written as a separate key byte 40 ((5 &lt;&lt; 3) | 0)
    /// followed by its varint; three ids 7, 8 and 9 cost six bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"playerIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> playerIds {
      get { return _playerIds; }
    }

    /// <summary>
    /// Same record-list layout as players under tag 6; an empty list adds nothing to the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.MonsterAttribute> monster {
      get { return _monster; }
    }

    [global::ProtoBuf.ProtoMember(7, Name=@"monstersIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> monstersIds {
      get { return _monstersIds; }
    }

    [global::ProtoBuf.ProtoMember(8, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.DropGoodsAttribute> goods {
      get { return _goods; }
    }

    [global::ProtoBuf.ProtoMember(9, Name=@"goodsIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> goodsIds {
      get { return _goodsIds; }
    }

    /// <summary>
    /// Pets, npcs, effects and casts follow the same pattern: an even tag holds the records and the
    /// next odd tag holds the ids.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.PetAttribute> pets {
      get { return _pets; }
    }

    [global::ProtoBuf.ProtoMember(11, Name=@"petIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> petIds {
      get { return _petIds; }
    }

    [global::ProtoBuf.ProtoMember(12, Name=@"npcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.NpcAttribute> npcs {
      get { return _npcs; }
    }

    [global::ProtoBuf.ProtoMember(13, Name=@"npcIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> npcIds {
      get { return _npcIds; }
    }

    /// <summary>
    /// Each EffectAttribute is nested length-prefixed under key byte 114 ((14 &lt;&lt; 3) | 2), so
    /// its own optional fields are skipped inside that entry exactly as they are when it stands
    /// alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, Name=@"effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.EffectAttribute> effects {
      get { return _effects; }
    }

    [global::ProtoBuf.ProtoMember(15, Name=@"effectIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> effectIds {
      get { return _effectIds; }
    }

    /// <summary>
    /// Tags from 16 up need a two-byte key: (16 &lt;&lt; 3) | 2 = 130 is written 0x82 0x01 before
    /// each nested MagicAttribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"magics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.MagicAttribute> magics {
      get { return _magics; }
    }

    /// <summary>
    /// The key (17 &lt;&lt; 3) | 0 = 136 is written 0x88 0x01, so every cast id costs at least
    /// three bytes, one more than the ids in tags 5 to 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, Name=@"magicIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> magicIds {
      get { return _magicIds; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Describes one buff: the six required members from buffId to overlay are always written, while
  /// value and changeModel are optional and skipped at 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BuffAttribute1")]
  [global::System.Serializable]
  public class BuffAttribute1 : global::ProtoBuf.IExtensible {
    public BuffAttribute1() {}

    private long _buffId;
    private int _modelId;
    private int _bufftype;
    private int _bufflv;
    private int _remain;
    private int _overlay;
    private int _value = default(int);
    private int _changeModel = default(int);
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long buffId {
      get { return _buffId; }
      set { _buffId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int modelId {
      get { return _modelId; }
      set { _modelId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"bufftype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bufftype {
      get { return _bufftype; }
      set { _bufftype = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bufflv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bufflv {
      get { return _bufflv; }
      set { _bufflv = value; }
    }
    /// <summary>
    /// Required like its neighbours, so a remain of 0 is still sent as the key byte 40 plus one
    /// zero byte rather than being dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remain {
      get { return _remain; }
      set { _remain = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"overlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int overlay {
      get { return _overlay; }
      set { _overlay = value; }
    }
    /// <summary>
    /// Inside this setter the name value means the incoming argument, not this property, so the
    /// assignment stores the new value as expected.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value {
      get { return _value; }
      set { _value = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"changeModel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int changeModel {
      get { return _changeModel; }
      set { _changeModel = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Flat stat block of 35 int tags. The first four (dcmin to mcmax) and attackSpeed are optional
  /// and omitted at 0; the other thirty are required and written even at 0, so an all-zero block
  /// still costs 80 bytes: ten tags of 5 to 14 at two bytes each and twenty tags of 16 to 35 at
  /// three bytes each.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PlayerAbilityAttribute")]
  [global::System.Serializable]
  public class PlayerAbilityAttribute : global::ProtoBuf.IExtensible {
    public PlayerAbilityAttribute() {}

    /// <summary>
    /// Only these four carry explicit initializers; each equals its DefaultValue, which keeps a
    /// skipped tag decoding to 0.
    /// </summary>
    private int _dcmin = default(int);
    private int _dcmax = default(int);
    private int _mcmin = default(int);
    private int _mcmax = default(int);
    private int _acmin;
    private int _acmax;
    private int _macmin;
    private int _macmax;
    private int _juckmin;
    private int _juckmax;
    private int _hitmin;
    private int _hitmax;
    private int _HpMax;
    private int _MpMax;
    /// <summary>
    /// No initializer, but the implicit 0 equals the DefaultValue on attackSpeed, so it behaves
    /// like the four optional fields above.
    /// </summary>
    private int _attackSpeed;
    private int _speed;
    private int _dcharmdelmin;
    private int _dcharmdelmax;
    private int _mcharmdelmin;
    private int _mcharmdelmax;
    private int _CtMin;
    private int _CtMax;
    private int _CtValueMin;
    private int _CtValueMax;
    private int _geDangMin;
    private int _geDangMax;
    private int _Penmin;
    private int _Penmax;
    private int _PhyReboundMin;
    private int _PhyReboundMax;
    private int _EleReboundMin;
    private int _EleReboundMax;
    private int _ToughnessMin;
    private int _ToughnessMax;
    private int _FightValue;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Min and max values are independent tags; nothing in this class checks that a min is at most
    /// its max or that any stat is non-negative.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dcmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dcmin {
      get { return _dcmin; }
      set { _dcmin = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dcmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dcmax {
      get { return _dcmax; }
      set { _dcmax = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mcmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mcmin {
      get { return _mcmin; }
      set { _mcmin = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mcmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mcmax {
      get { return _mcmax; }
      set { _mcmax = value; }
    }
    /// <summary>
    /// acmin starts the required run: from here through MpMax every value is written even at 0, at
    /// two bytes each for a zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"acmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int acmin {
      get { return _acmin; }
      set { _acmin = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"acmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int acmax {
      get { return _acmax; }
      set { _acmax = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"macmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int macmin {
      get { return _macmin; }
      set { _macmin = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"macmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int macmax {
      get { return _macmax; }
      set { _macmax = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"juckmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int juckmin {
      get { return _juckmin; }
      set { _juckmin = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"juckmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int juckmax {
      get { return _juckmax; }
      set { _juckmax = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"hitmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitmin {
      get { return _hitmin; }
      set { _hitmin = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"hitmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitmax {
      get { return _hitmax; }
      set { _hitmax = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"HpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HpMax {
      get { return _HpMax; }
      set { _HpMax = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"MpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MpMax {
      get { return _MpMax; }
      set { _MpMax = value; }
    }
    /// <summary>
    /// attackSpeed is the only optional member after tag 4, so it is the one stat between 5 and 35
    /// that can be missing from the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackSpeed {
      get { return _attackSpeed; }
      set { _attackSpeed = value; }
    }
    /// <summary>
    /// First member with a two-byte key: (16 &lt;&lt; 3) | 0 = 128, written 0x80 0x01, so speed and
    /// every later stat costs one byte more than the tags before it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed {
      get { return _speed; }
      set { _speed = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"dcharmdelmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dcharmdelmin {
      get { return _dcharmdelmin; }
      set { _dcharmdelmin = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"dcharmdelmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dcharmdelmax {
      get { return _dcharmdelmax; }
      set { _dcharmdelmax = value; }
    }
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"mcharmdelmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mcharmdelmin {
      get { return _mcharmdelmin; }
      set { _mcharmdelmin = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"mcharmdelmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mcharmdelmax {
      get { return _mcharmdelmax; }
      set { _mcharmdelmax = value; }
    }
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"CtMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CtMin {
      get { return _CtMin; }
      set { _CtMin = value; }
    }
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"CtMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CtMax {
      get { return _CtMax; }
      set { _CtMax = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"CtValueMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CtValueMin {
      get { return _CtValueMin; }
      set { _CtValueMin = value; }
    }
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"CtValueMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CtValueMax {
      get { return _CtValueMax; }
      set { _CtValueMax = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"geDangMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int geDangMin {
      get { return _geDangMin; }
      set { _geDangMin = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"geDangMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int geDangMax {
      get { return _geDangMax; }
      set { _geDangMax = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Penmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Penmin {
      get { return _Penmin; }
      set { _Penmin = value; }
    }
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"Penmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Penmax {
      get { return _Penmax; }
      set { _Penmax = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"PhyReboundMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PhyReboundMin {
      get { return _PhyReboundMin; }
      set { _PhyReboundMin = value; }
    }
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"PhyReboundMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PhyReboundMax {
      get { return _PhyReboundMax; }
      set { _PhyReboundMax = value; }
    }
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"EleReboundMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EleReboundMin {
      get { return _EleReboundMin; }
      set { _EleReboundMin = value; }
    }
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"EleReboundMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EleReboundMax {
      get { return _EleReboundMax; }
      set { _EleReboundMax = value; }
    }
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"ToughnessMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ToughnessMin {
      get { return _ToughnessMin; }
      set { _ToughnessMin = value; }
    }
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"ToughnessMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ToughnessMax {
      get { return _ToughnessMax; }
      set { _ToughnessMax = value; }
    }
    /// <summary>
    /// A negative FightValue, like any negative int in TwosComplement form, is sign-extended to 64
    /// bits and takes ten bytes after its key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"FightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FightValue {
      get { return _FightValue; }
      set { _FightValue = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Envelope carrying a list of PlayerAttributeChanged records in tag 4 after the shared msgID,
  /// sendFrom and sendTo head.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResPlayerAttributeChangeMessage")]
  [global::System.Serializable]
  public class ResPlayerAttributeChangeMessage : global::ProtoBuf.IExtensible {
    public ResPlayerAttributeChangeMessage() {}

    /// <summary>
    /// Preset to ResPlayerAttributeChange and matched by its DefaultValue, so only a different
    /// msgID reaches the wire.
    /// </summary>
    private global::com.game.proto.Protos_Data _msgID = global::com.game.proto.Protos_Data.ResPlayerAttributeChange;
    private long _sendFrom = default(long);
    private long _sendTo = default(long);
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Created once and exposed without a setter; callers add entries to this instance, and
    /// decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::com.game.proto.PlayerAttributeChanged> _ability = new global::System.Collections.Generic.List<global::com.game.proto.PlayerAttributeChanged>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::com.game.proto.Protos_Data.ResPlayerAttributeChange)]
    public global::com.game.proto.Protos_Data msgID {
      get { return _msgID; }
      set { _msgID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendFrom {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTo {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    /// <summary>
    /// Each entry is nested length-prefixed under key byte 34 ((4 &lt;&lt; 3) | 2); with an empty
    /// list, both senders at 0 and msgID unchanged, the encoded message is zero bytes long.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::com.game.proto.PlayerAttributeChanged> ability {
      get { return _ability; }
    }

    /// <summary>
    /// Same extension hook as the other classes, letting tags beyond 4 that this class does not
    /// declare survive a read and rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion
#pragma warning restore 1591, 0612, 3021
