/*
 * Holds a response that names a bag type and a GoodID, with an optional npcId, serialized by
 * protobuf-net under tags 1 to 6. Both identifying members are required, so they always appear in
 * the bytes. The getters and setters store what they are given without checks.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRemoveBackpackMessage")]
  public partial class ResRemoveBackpackMessage : global::ProtoBuf.IExtensible
  {
    public ResRemoveBackpackMessage() {}
    

    /// <summary>
    /// Matches its DefaultValue and is optional, so it is omitted from a fresh message.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ResRemoveBackpack;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ResRemoveBackpack)]
    public Protos_Data msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Optional with a default of 0, like sendTo, so 0 is not written. sendFrom = 1 gives 0x10
    /// 0x01.
    /// </summary>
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
    /// Required and always written: bagType = 0 still sends 0x20 0x00.
    /// </summary>
    private int _bagType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagType
    {
      get { return _bagType; }
      set { _bagType = value; }
    }
    /// <summary>
    /// Required long on tag 5. GoodID = 7 sends 0x28 0x07, and a negative GoodID takes ten bytes.
    /// </summary>
    private long _GoodID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"GoodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long GoodID
    {
      get { return _GoodID; }
      set { _GoodID = value; }
    }
    /// <summary>
    /// Optional long with a default of 0, so a zero npcId adds nothing.
    /// </summary>
    private long _npcId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Keeps unknown fields for round trips. It is created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
