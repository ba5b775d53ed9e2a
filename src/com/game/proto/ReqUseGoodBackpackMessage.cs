/*
 * Holds a request to use a good, with a required UseType and gID and optional modeID, gridId and
 * count, serialized by protobuf-net under tags 1 to 8. The properties are plain field wrappers.
 * Which optional values appear on the wire depends only on whether each one is nonzero, and their
 * tags may be mixed with required ones in any order.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUseGoodBackpackMessage")]
  public partial class ReqUseGoodBackpackMessage : global::ProtoBuf.IExtensible
  {
    public ReqUseGoodBackpackMessage() {}
    

    /// <summary>
    /// Starts at its DefaultValue and is optional, so it is left out of a fresh message.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ReqUseGoodBackpack;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ReqUseGoodBackpack)]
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
    /// Required and always written: UseType = 2 becomes 0x20 0x02.
    /// </summary>
    private int _UseType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"UseType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UseType
    {
      get { return _UseType; }
      set { _UseType = value; }
    }
    /// <summary>
    /// Optional int with a default of 0, so modeID = 0 is not sent.
    /// </summary>
    private int _modeID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"modeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int modeID
    {
      get { return _modeID; }
      set { _modeID = value; }
    }
    /// <summary>
    /// Required long on tag 6, so it is always written. gID = 0 sends 0x30 0x00, and a negative gID
    /// takes ten bytes.
    /// </summary>
    private long _gID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long gID
    {
      get { return _gID; }
      set { _gID = value; }
    }
    /// <summary>
    /// Optional with a default of 0, like count on tag 8. A zero value is omitted and reads back as
    /// 0, so 0 and absent look the same to a receiver.
    /// </summary>
    private int _gridId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gridId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int gridId
    {
      get { return _gridId; }
      set { _gridId = value; }
    }
    /// <summary>
    /// count = 4 writes 0x40 0x04, and count = 0 writes nothing.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Holds fields under unknown tags so they are written back out. It is created lazily.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
