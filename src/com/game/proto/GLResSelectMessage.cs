/*
 * Carries a username and an info string under the GLResSelect message id. The three header fields
 * (msgID, sendFrom, sendTo) are optional and drop off the wire at their defaults. The two strings
 * are required and are always written.
 */
using System;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"GLResSelectMessage")]
  public partial class GLResSelectMessage : IExtensible
  {
    /// <summary>
    /// The initializer and DefaultValue both name GLResSelect, so the id is normally not sent and a
    /// reader gets it back from this initializer. Only a different value is serialized.
    /// </summary>
    private Protos_Login _msgID = Protos_Login.GLResSelect;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos_Login.GLResSelect)]
    public Protos_Login msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    /// <summary>
    /// sendFrom and sendTo default to 0 and are written only when non-zero.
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
    private string _username;
    /// <summary>
    /// Required strings here start as null. They have no empty-string initializer like the optional
    /// strings in other contracts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"username", DataFormat = DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    private string _info;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
    public string info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Keeps unknown tags for re-serialization; the storage is created lazily when createIfMissing
    /// is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
