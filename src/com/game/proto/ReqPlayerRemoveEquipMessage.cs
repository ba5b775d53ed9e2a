/*
 * Holds a request that names a good by GoodID and can add a backpack slot index. It has no bag
 * type or npcId, and protobuf-net serializes it under tags 1 to 5. Each property wraps its field
 * directly, so no range check is made on the index here.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPlayerRemoveEquipMessage")]
  public partial class ReqPlayerRemoveEquipMessage : global::ProtoBuf.IExtensible
  {
    public ReqPlayerRemoveEquipMessage() {}
    

    /// <summary>
    /// Matches its DefaultValue and is optional, so a fresh instance sends no field 1.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ReqPlayerRemoveEquip;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ReqPlayerRemoveEquip)]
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
    /// Required, so GoodID is always written: GoodID = 0 still sends 0x20 0x00.
    /// </summary>
    private long _GoodID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"GoodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long GoodID
    {
      get { return _GoodID; }
      set { _GoodID = value; }
    }
    /// <summary>
    /// Optional with a default of 0, so index 0 is not sent and a reader cannot tell it from an
    /// absent index. Index 5 sends 0x28 0x05.
    /// </summary>
    private int _BackPackPosIndex;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"BackPackPosIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int BackPackPosIndex
    {
      get { return _BackPackPosIndex; }
      set { _BackPackPosIndex = value; }
    }
    /// <summary>
    /// Store for unknown fields, created lazily.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
