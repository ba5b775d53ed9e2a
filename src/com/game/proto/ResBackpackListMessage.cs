/*
 * Holds a response with a player id, a list of ItemAttribute entries, an unlock remaining time, a
 * maximum storage number, a bag type and an npcId, serialized by protobuf-net. The declaration
 * order does not follow the tags: GoodList is declared fourth but carries tag 7. protobuf-net
 * orders members by tag number, so moving properties within the class does not change the bytes,
 * while renumbering a tag breaks compatibility with peers.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBackpackListMessage")]
  public partial class ResBackpackListMessage : global::ProtoBuf.IExtensible
  {
    public ResBackpackListMessage() {}
    

    /// <summary>
    /// Equal to its DefaultValue and optional, so a fresh instance omits field 1.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ResBackpackList;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ResBackpackList)]
    public Protos_Data msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    /// <summary>
    /// Required, so playerid is written on every send, including when it is 0.
    /// </summary>
    private long _playerid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    /// <summary>
    /// Fixed, never-null list written as one tag-7 entry per element, with nothing written for an
    /// empty list. Deserializing appends to whatever the instance already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemAttribute> _GoodList = new global::System.Collections.Generic.List<ItemAttribute>();
    [global::ProtoBuf.ProtoMember(7, Name=@"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemAttribute> GoodList
    {
      get { return _GoodList; }
    }
  
    /// <summary>
    /// Required long on tag 5, always written. 0 is sent as 0x28 0x00, and a negative value takes
    /// ten bytes under TwosComplement.
    /// </summary>
    private long _UnlockRemainTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"UnlockRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long UnlockRemainTime
    {
      get { return _UnlockRemainTime; }
      set { _UnlockRemainTime = value; }
    }
    /// <summary>
    /// Required int on tag 6. Nothing here ties it to the number of entries in GoodList, so the two
    /// can disagree.
    /// </summary>
    private int _MaxStorageNumber;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MaxStorageNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxStorageNumber
    {
      get { return _MaxStorageNumber; }
      set { _MaxStorageNumber = value; }
    }
    /// <summary>
    /// Required on tag 8, so it is always written even though it is declared after the tags below
    /// it.
    /// </summary>
    private int _bagType;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagType
    {
      get { return _bagType; }
      set { _bagType = value; }
    }
    /// <summary>
    /// Optional long with a default of 0, so a zero npcId is left off the wire.
    /// </summary>
    private long _npcId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Store for unknown tags, created lazily.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
