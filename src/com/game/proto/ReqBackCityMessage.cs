/*
 * Declares the contract protobuf-net reads and writes for ReqBackCityMessage. It has three
 * optional header fields, and msgID starts as Protos_Move.ReqBackCity, so a new instance is tagged
 * without any setter call.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
#region Messages
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqBackCityMessage")]
public class ReqBackCityMessage : global::ProtoBuf.IExtensible
{
	public ReqBackCityMessage() {}
	
	/// <summary>
	/// The initializer and the DefaultValue attribute hold the same value. protobuf-net therefore
	/// leaves tag 1 out of the bytes while msgID is unchanged, and a reader that runs the
	/// constructor gets it back from the initializer.
	/// </summary>
	private Protos_Move _msgID = Protos_Move.ReqBackCity;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ReqBackCity)]
	public Protos_Move msgID
	{
		get { return _msgID; }
		set { _msgID = value; }
	}
	/// <summary>
	/// Tag 2 is a varint. At 0 it equals its declared default and is not written.
	/// </summary>
	private long _sendFrom;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValueAttribute(default(long))]
	public long sendFrom
	{
		get { return _sendFrom; }
		set { _sendFrom = value; }
	}
	private long _sendTo;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValueAttribute(default(long))]
	public long sendTo
	{
		get { return _sendTo; }
		set { _sendTo = value; }
	}

	/// <summary>
	/// Keeps fields with tags this class does not declare. Extensible.GetExtensionObject creates
	/// the store only when createIfMissing is true.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

}
