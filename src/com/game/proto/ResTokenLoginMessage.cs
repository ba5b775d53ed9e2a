/*
 * Carries a required int result, a repeated list of PlayerBase records and an optional isCreate
 * flag under the ResTokenLogin id. The header fields are optional and drop off at their defaults.
 * The players list serializes each PlayerBase as a nested message with its own required fields and
 * Equipment list.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"ResTokenLoginMessage")]
  public partial class ResTokenLoginMessage : IExtensible
  {
    /// <summary>
    /// isCreate is declared first but has tag 6. protobuf-net writes members in tag order, so it
    /// goes out after players. It is a 0/1 varint, and false is omitted as the default.
    /// </summary>
    private bool _isCreate = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isCreate", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCreate
    {
      get { return _isCreate; }
      set { _isCreate = value; }
    }
    /// <summary>
    /// Equals the DefaultValue, so the id is normally not serialized and is restored from this
    /// initializer.
    /// </summary>
    private Protos_Login _msgID = Protos_Login.ResTokenLogin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos_Login.ResTokenLogin)]
    public Protos_Login msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    /// <summary>
    /// Both routing longs default to 0 and are omitted at that value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _result;
    /// <summary>
    /// result is required, so it is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// A getter-only list that protobuf-net fills with Add. Deserializing into an instance that
    /// already has players appends to them, and an empty list writes nothing.
    /// </summary>
    private readonly List<global::com.game.proto.PlayerBase> _players = new List<global::com.game.proto.PlayerBase>();
    [global::ProtoBuf.ProtoMember(5, Name=@"players", DataFormat = DataFormat.Default)]
    public List<global::com.game.proto.PlayerBase> players
    {
      get { return _players; }
    }

    /// <summary>
    /// Holds unknown tags for re-serialization; the storage is created on demand.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
