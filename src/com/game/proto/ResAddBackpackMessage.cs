/*
 * Holds a response with a required player id and bag type, two lists of ItemAttribute and
 * AmountChanged entries, and optional npcId and NotShow values, serialized by protobuf-net. Scalar
 * members go through plain getters and setters. Each list is a fixed instance exposed without a
 * setter, so senders fill it with Add and readers find it filled in place.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAddBackpackMessage")]
  public partial class ResAddBackpackMessage : global::ProtoBuf.IExtensible
  {
    public ResAddBackpackMessage() {}
    

    /// <summary>
    /// Matches its DefaultValue and is optional, so it is not written while unchanged.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ResAddBackpack;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ResAddBackpack)]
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
    /// playerid is required, as is bagType on tag 5, so both are written even at 0. playerid = 0
    /// sends 0x20 0x00.
    /// </summary>
    private long _playerid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private int _bagType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagType
    {
      get { return _bagType; }
      set { _bagType = value; }
    }
    /// <summary>
    /// Readonly and created here, so the reference never changes and is never null. protobuf-net
    /// writes each element as its own tag-6 entry in list order, and an empty list writes nothing.
    /// Reading into an instance that already holds entries appends to them rather than replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemAttribute> _GoodList = new global::System.Collections.Generic.List<ItemAttribute>();
    [global::ProtoBuf.ProtoMember(6, Name=@"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemAttribute> GoodList
    {
      get { return _GoodList; }
    }
  
    /// <summary>
    /// Same pattern as GoodList under tag 7. The two lists are independent, and nothing here
    /// requires them to have equal lengths or matching entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AmountChanged> _countChange = new global::System.Collections.Generic.List<AmountChanged>();
    [global::ProtoBuf.ProtoMember(7, Name=@"countChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AmountChanged> countChange
    {
      get { return _countChange; }
    }
  
    /// <summary>
    /// Optional long with a default of 0, so a zero npcId adds no bytes.
    /// </summary>
    private long _npcId;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Optional int with a default of 0, so NotShow = 0 is not sent and reads back as 0. NotShow =
    /// 1 sends 0x48 0x01.
    /// </summary>
    private int _NotShow;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"NotShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int NotShow
    {
      get { return _NotShow; }
      set { _NotShow = value; }
    }
    /// <summary>
    /// Keeps unknown fields across a round trip. It is created only when requested.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
