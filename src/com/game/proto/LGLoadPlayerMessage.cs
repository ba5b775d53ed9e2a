/*
 * Carries a token, a userID and a playerName under the LGLoadPlayer id. Its tags and types match
 * ReqTokenLoginMessage and GLTokenCheckMessage. Only tag 6 is named playerName here instead of
 * username. The header fields are optional and the three payload fields are required.
 */
using System;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"LGLoadPlayerMessage")]
  public partial class LGLoadPlayerMessage : IExtensible
  {
    /// <summary>
    /// Matches DefaultValue, so it is normally omitted and restored from this initializer on read.
    /// </summary>
    private Protos_Login _msgID = Protos_Login.LGLoadPlayer;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos_Login.LGLoadPlayer)]
    public Protos_Login msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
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
    private string _token;
    /// <summary>
    /// Required, so the token is always written, including when it is empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private long _userID;
    /// <summary>
    /// A required long, so an unset value is sent as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"userID", DataFormat = DataFormat.TwosComplement)]
    public long userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    private string _playerName;
    /// <summary>
    /// Tag 6 is the same slot that the other login messages call username. The wire does not carry
    /// the property name, only the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"playerName", DataFormat = DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// Holds undeclared tags so they are re-emitted on serialization; the storage is created when
    /// createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
