/*
 * Holds a request with a required bag type, an optional ExpandType, a required ExpandPosIndex and
 * an optional npcId, serialized by protobuf-net under tags 1 to 7. Required members are written on
 * every send, while optional ones are written only when they differ from 0. No property checks its
 * value.
 */
namespace com.game.proto {
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUnlockBoxMessage")]
  public partial class ReqUnlockBoxMessage : global::ProtoBuf.IExtensible
  {
    public ReqUnlockBoxMessage() {}
    

    /// <summary>
    /// Equal to its DefaultValue from the start, so it is omitted on write until reassigned.
    /// </summary>
    private Protos_Data _msgID = Protos_Data.ReqUnlockBox;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ReqUnlockBox)]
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
    /// Optional: ExpandType = 0 is not written and reads back as 0, so a receiver sees 0 and unset
    /// as the same.
    /// </summary>
    private int _ExpandType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ExpandType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ExpandType
    {
      get { return _ExpandType; }
      set { _ExpandType = value; }
    }
    /// <summary>
    /// Required even though it follows an optional member, so it is written every time. A value of
    /// 0 gives 0x30 0x00, and -1 gives 0x30 followed by ten bytes because of TwosComplement.
    /// </summary>
    private int _ExpandPosIndex;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ExpandPosIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ExpandPosIndex
    {
      get { return _ExpandPosIndex; }
      set { _ExpandPosIndex = value; }
    }
    /// <summary>
    /// Optional long with a default of 0, so a zero npcId adds no bytes.
    /// </summary>
    private long _npcId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute((long)0)]
    public long npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    /// <summary>
    /// Keeps unrecognized fields across a round trip. It is created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
