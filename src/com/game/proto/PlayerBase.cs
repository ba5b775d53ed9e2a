/*
 * Describes one player record: account and server fields, character fields such as id, name, job,
 * sex, level and map ids, several state and vip ints, and a repeated list of Equipment.
 * ResTokenLoginMessage carries a list of these. Tags run from 1 to 27 without gaps. Required
 * members are always written. Optional members default to 0 or an empty string and are omitted
 * when they hold that value. Unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"PlayerBase")]
  public partial class PlayerBase : IExtensible
  {
    private long _userid;
    /// <summary>
    /// Required long at tag 1, encoded as a varint; a negative id costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
    public long userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    private string _username;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"username", DataFormat = DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    private int _serverid;
    /// <summary>
    /// A required int, so 0 is still sent when the field has not been set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"serverid", DataFormat = DataFormat.TwosComplement)]
    public int serverid
    {
      get { return _serverid; }
      set { _serverid = value; }
    }
    private string _servername;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"servername", DataFormat = DataFormat.Default)]
    public string servername
    {
      get { return _servername; }
      set { _servername = value; }
    }
    private string _serverweb;
    /// <summary>
    /// Required strings such as this one have no initializer and stay null until they are assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"serverweb", DataFormat = DataFormat.Default)]
    public string serverweb
    {
      get { return _serverweb; }
      set { _serverweb = value; }
    }
    private string _agentPlusdata = "";
    /// <summary>
    /// Optional strings start as "" and their DefaultValue is also "". An empty value is therefore
    /// not sent, and a missing tag reads back as "" rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"agentPlusdata", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string agentPlusdata
    {
      get { return _agentPlusdata; }
      set { _agentPlusdata = value; }
    }
    private string _agentColdatas = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"agentColdatas", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string agentColdatas
    {
      get { return _agentColdatas; }
      set { _agentColdatas = value; }
    }
    private int _state;
    /// <summary>
    /// state is required, so it is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private long _id;
    /// <summary>
    /// id is a second required long, separate from userid at tag 1. The two are serialized
    /// independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _power;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private string _name2 = "";
    /// <summary>
    /// name2 is optional with a "" default, unlike name at tag 10, which is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"name2", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name2
    {
      get { return _name2; }
      set { _name2 = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"icon", DataFormat = DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _job;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"job", DataFormat = DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _sex;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _country = default(int);
    /// <summary>
    /// country is optional. A value of 0 is not sent and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"country", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private long _mapId;
    /// <summary>
    /// mapId is a long, while mapModelId below is an int. Both are required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"mapId", DataFormat = DataFormat.TwosComplement)]
    public long mapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private int _mapModelId;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"mapModelId", DataFormat = DataFormat.TwosComplement)]
    public int mapModelId
    {
      get { return _mapModelId; }
      set { _mapModelId = value; }
    }
    private long _deleteAt = default(long);
    /// <summary>
    /// Optional long that defaults to 0 and is skipped on the wire at that value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"deleteAt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long deleteAt
    {
      get { return _deleteAt; }
      set { _deleteAt = value; }
    }
    private int _modelId;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private int _characterModelId;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"characterModelId", DataFormat = DataFormat.TwosComplement)]
    public int characterModelId
    {
      get { return _characterModelId; }
      set { _characterModelId = value; }
    }
    private int _gmState = default(int);
    /// <summary>
    /// gmState is optional and defaults to 0, like the three vip fields that follow.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"gmState", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gmState
    {
      get { return _gmState; }
      set { _gmState = value; }
    }
    private int _vip = default(int);
    /// <summary>
    /// vip, webvip and innervip are three separate optional ints. Each is omitted when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _webvip = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"webvip", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int webvip
    {
      get { return _webvip; }
      set { _webvip = value; }
    }
    private int _innervip = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"innervip", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int innervip
    {
      get { return _innervip; }
      set { _innervip = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net fills it with Add. Deserializing
    /// into an instance that already holds items appends to them. Each Equipment is written as its
    /// own length-prefixed tag-27 entry, and an empty list writes nothing.
    /// </summary>
    private readonly List<global::com.game.proto.Equipment> _equips = new List<global::com.game.proto.Equipment>();
    [global::ProtoBuf.ProtoMember(27, Name=@"equips", DataFormat = DataFormat.Default)]
    public List<global::com.game.proto.Equipment> equips
    {
      get { return _equips; }
    }

    /// <summary>
    /// Storage for unknown tags, created only when asked for with createIfMissing.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
