/*
 * Holds one equipment entry as a protobuf-net contract. It has two required ints (EuipPOS,
 * CharEuipID), optional ints for level, refine level and five inlay holes, and an optional long
 * IllusionModelId. The serializer maps each property to its numbered tag. An optional field that
 * equals zero is left off the wire and reads back as zero from its field initializer. PlayerBase
 * carries a list of these in its equips member.
 */
using System;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"Equipment")]
  public partial class Equipment : IExtensible
  {
    private int _EuipPOS;
    /// <summary>
    /// IsRequired makes the serializer write this tag even when it holds 0. TwosComplement is plain
    /// varint encoding, so a negative value takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EuipPOS", DataFormat = DataFormat.TwosComplement)]
    public int EuipPOS
    {
      get { return _EuipPOS; }
      set { _EuipPOS = value; }
    }
    private int _CharEuipID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CharEuipID", DataFormat = DataFormat.TwosComplement)]
    public int CharEuipID
    {
      get { return _CharEuipID; }
      set { _CharEuipID = value; }
    }
    private int _CharQuipLevel = default(int);
    /// <summary>
    /// The DefaultValue of 0 matches the field initializer, so a 0 is omitted when writing and a
    /// missing tag reads back as 0. If the default changes, change the attribute and the
    /// initializer together, or round trips will disagree.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CharQuipLevel", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CharQuipLevel
    {
      get { return _CharQuipLevel; }
      set { _CharQuipLevel = value; }
    }
    private int _RefineLevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"RefineLevel", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RefineLevel
    {
      get { return _RefineLevel; }
      set { _RefineLevel = value; }
    }
    private int _InlayHole1 = default(int);
    /// <summary>
    /// The inlay holes are five separate scalar tags (5 to 9) rather than one repeated field, so a
    /// sixth hole would need a new tag number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"InlayHole1", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InlayHole1
    {
      get { return _InlayHole1; }
      set { _InlayHole1 = value; }
    }
    private int _InlayHole2 = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"InlayHole2", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InlayHole2
    {
      get { return _InlayHole2; }
      set { _InlayHole2 = value; }
    }
    private int _InlayHole3 = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"InlayHole3", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InlayHole3
    {
      get { return _InlayHole3; }
      set { _InlayHole3 = value; }
    }
    private int _InlayHole4 = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"InlayHole4", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InlayHole4
    {
      get { return _InlayHole4; }
      set { _InlayHole4 = value; }
    }
    private int _InlayHole5 = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"InlayHole5", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InlayHole5
    {
      get { return _InlayHole5; }
      set { _InlayHole5 = value; }
    }
    private long _IllusionModelId = default(long);
    /// <summary>
    /// Uses the same varint encoding as the int fields, widened to long. Like them, it is skipped
    /// on the wire when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"IllusionModelId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long IllusionModelId
    {
      get { return _IllusionModelId; }
      set { _IllusionModelId = value; }
    }
    /// <summary>
    /// Holds tags this contract does not declare, so they survive being read and written again.
    /// Extensible.GetExtensionObject creates the storage only when createIfMissing is true and
    /// returns null while it is unset.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
