/*
 * Holds a request carrying only a required bag type and an optional npcId next to the shared
 * msgID, sendFrom and sendTo members, serialized by protobuf-net. Its tags 1 to 5 line up with
 * ReqBackpackOutStoreAllMessage, so the two differ in content only by their msgID value.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqClearUpBackpackMessage")]
  public partial class ReqClearUpBackpackMessage : global::ProtoBuf.IExtensible
  {
    public ReqClearUpBackpackMessage() {}
    

    /// <summary>
    /// Not required and equal to its DefaultValue, so it is skipped on write while unchanged.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ReqClearUpBackpack;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ReqClearUpBackpack)]
    public Protos_Data msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// sendFrom and sendTo default to 0 and are left out at 0. Any other value is written as a
    /// varint: sendFrom = 300 becomes 0x10 0xAC 0x02.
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
    /// Always written because it is required, including when it is 0.
    /// </summary>
    private int _bagType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagType
    {
      get { return _bagType; }
      set { _bagType = value; }
    }
    private long _npcId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Holds unknown tags read from the wire. It is created only on request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
