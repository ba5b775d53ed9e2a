/*
 * Holds a request that carries only a bag type and an optional npcId besides msgID, sendFrom and
 * sendTo, with no per-item fields. protobuf-net serializes it under tags 1 to 5. The properties
 * wrap their fields directly, so whatever a caller sets is sent unchanged.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBackpackOutStoreAllMessage")]
  public partial class ReqBackpackOutStoreAllMessage : global::ProtoBuf.IExtensible
  {
    public ReqBackpackOutStoreAllMessage() {}
    

    /// <summary>
    /// Matches its DefaultValue, so as an optional member it is skipped on write until a different
    /// Protos_Data value is assigned.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ReqBackpackOutStoreAll;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ReqBackpackOutStoreAll)]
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
    /// The only required member, so it is always written: bagType = 0 still produces the bytes 0x20
    /// 0x00.
    /// </summary>
    private int _bagType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagType
    {
      get { return _bagType; }
      set { _bagType = value; }
    }
    /// <summary>
    /// Optional long with a default of 0, so 0 is not sent. A negative value takes ten bytes under
    /// TwosComplement.
    /// </summary>
    private long _npcId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Keeps fields a peer sent under tags this contract lacks. It is created only when
    /// protobuf-net asks with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
