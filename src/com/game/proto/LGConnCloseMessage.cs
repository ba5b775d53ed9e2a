/*
 * Carries a userid and a username under the LGConnClose id. It uses the same optional header of
 * msgID, sendFrom and sendTo as the other login messages. Both payload fields are required and are
 * always serialized.
 */
using System;
using System.Reflection.Emit;
using ProtoBuf;
using com.game.proto;

namespace com.game.proto
{
  [Serializable, ProtoContract(Name=@"LGConnCloseMessage")]
  public partial class LGConnCloseMessage : IExtensible
  {
    /// <summary>
    /// Equal to its DefaultValue, so the id is omitted on the wire. A reader restores it from this
    /// initializer.
    /// </summary>
    private Protos_Login _msgID = Protos_Login.LGConnClose;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos_Login.LGConnClose)]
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
    private long _userid;
    /// <summary>
    /// The wire uses only tag 4 and its long type. The property name is carried in Name for schema
    /// output, so renaming the property does not change the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
    public long userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    private string _username;
    /// <summary>
    /// Required string, written on every send.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"username", DataFormat = DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    /// <summary>
    /// Lazily created storage for tags this contract does not declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
