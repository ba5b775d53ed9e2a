/*
 * Carries a required int code, optional token, userID and username, and a repeated list of
 * ServerInfo entries under the ResServerInfos id. Unlike the request messages, the token and user
 * fields here are optional. They default to "" or 0 and are omitted at those values. Only code is
 * always written.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"ResServerInfosMessage")]
  public partial class ResServerInfosMessage : IExtensible
  {
    /// <summary>
    /// Matches DefaultValue, so the id is left off the wire unless it has been changed.
    /// </summary>
    private Protos_Login _msgID = Protos_Login.ResServerInfos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos_Login.ResServerInfos)]
    public Protos_Login msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    /// <summary>
    /// sendFrom and sendTo are written only when they are non-zero.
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
    private int _code;
    /// <summary>
    /// code is required, so a 0 code is still sent explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public int code
    {
      get { return _code; }
      set { _code = value; }
    }
    private string _token = "";
    /// <summary>
    /// The initializer and DefaultValue are both "", so an absent token reads back as "" and never
    /// as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private long _userID = default(long);
    /// <summary>
    /// An optional long. A value of 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"userID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    private string _username = "";
    /// <summary>
    /// Same "" default as token, so an empty username is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"username", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    /// <summary>
    /// A getter-only list filled with Add during deserialization, so reading into a reused instance
    /// appends servers. Each ServerInfo is a length-prefixed tag-8 entry.
    /// </summary>
    private readonly List<global::com.game.proto.ServerInfo> _serverlist = new List<global::com.game.proto.ServerInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"serverlist", DataFormat = DataFormat.Default)]
    public List<global::com.game.proto.ServerInfo> serverlist
    {
      get { return _serverlist; }
    }

    /// <summary>
    /// Lazily created storage for tags this contract does not declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
