/*
 * Holds one request about goods in a bag, which protobuf-net turns into protobuf bytes using the
 * ProtoMember attribute on each property. Each property only wraps its backing field and does no
 * checking. Peers match members on the wire by the tag numbers 1 to 7, not by names or declaration
 * order, so those numbers must not change.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBackpackInStoreMessage")]
  public partial class ReqBackpackInStoreMessage : global::ProtoBuf.IExtensible
  {
    public ReqBackpackInStoreMessage() {}
    

    /// <summary>
    /// Starts equal to its DefaultValue and is not required, so protobuf-net leaves field 1 out
    /// while it keeps that value. A new message sent unchanged therefore carries no msgID bytes.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ReqBackpackInStore;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ReqBackpackInStore)]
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
    private int _bagType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagType
    {
      get { return _bagType; }
      set { _bagType = value; }
    }
    /// <summary>
    /// Required, so goodsId is written even when it is 0, as the bytes 0x28 0x00. bagType on tag 4
    /// is also required and behaves the same way.
    /// </summary>
    private long _goodsId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    /// <summary>
    /// Optional with a default of 0: num = 0 writes nothing and num = 3 writes 0x30 0x03. Under
    /// TwosComplement a negative num becomes a ten-byte varint.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private long _npcId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Created on demand to hold fields the contract does not know, so they survive a read followed
    /// by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
