/*
 * Declares two movement request contracts in the Protos_Move id space. ReqAITouchMoveMessage
 * carries gametime, the x1/z1 and x2/z2 pairs, a v3x/v3z pair and mapid. ReqAIStopMoveMessage
 * carries gametime, endX/endZ and mapid. In both, tags 1 to 3 are optional header fields that are
 * skipped at their defaults, while every later tag is IsRequired and written even when it is zero.
 * Tag numbers, not property names, identify fields on the wire, so renumbering breaks any peer
 * that still uses the old numbers.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
#region Messages
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqAITouchMoveMessage")]
public class ReqAITouchMoveMessage : global::ProtoBuf.IExtensible
{
	public ReqAITouchMoveMessage() {}
	
	/// <summary>
	/// Defaults to ReqAITouchMove. Since it equals the DefaultValue, tag 1 is omitted unless a
	/// caller assigns another value.
	/// </summary>
	private Protos_Move _msgID = Protos_Move.ReqAITouchMove;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ReqAITouchMove)]
	public Protos_Move msgID
	{
		get { return _msgID; }
		set { _msgID = value; }
	}
	/// <summary>
	/// Optional header field at tag 2. At 0 nothing is written.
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
	/// Required varint at tag 4, written even when 0. Negative values encode in ten bytes.
	/// </summary>
	private long _gametime;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long gametime
	{
		get { return _gametime; }
		set { _gametime = value; }
	}
	/// <summary>
	/// FixedSize stores the float as four raw bytes after its tag, whatever the value, instead of a
	/// varint.
	/// </summary>
	private float _x1;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="x1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float x1
	{
		get { return _x1; }
		set { _x1 = value; }
	}
	private float _z1;
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="z1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float z1
	{
		get { return _z1; }
		set { _z1 = value; }
	}
	/// <summary>
	/// x2 and z2 use tags 7 and 8. They follow the same four-byte, always-written rule as x1 and
	/// z1.
	/// </summary>
	private float _x2;
	[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="x2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float x2
	{
		get { return _x2; }
		set { _x2 = value; }
	}
	private float _z2;
	[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="z2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float z2
	{
		get { return _z2; }
		set { _z2 = value; }
	}
	/// <summary>
	/// v3x and v3z (tags 9 and 10) are two more fixed four-byte floats. No y component is declared
	/// in this message.
	/// </summary>
	private float _v3x;
	[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="v3x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float v3x
	{
		get { return _v3x; }
		set { _v3x = value; }
	}
	private float _v3z;
	[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="v3z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float v3z
	{
		get { return _v3z; }
		set { _v3z = value; }
	}
	/// <summary>
	/// Required varint at tag 11, the last declared tag of this contract.
	/// </summary>
	private long _mapid;
	[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long mapid
	{
		get { return _mapid; }
		set { _mapid = value; }
	}

	/// <summary>
	/// Holds tags above 11, or any other undeclared tags, that arrive from a peer. It is created
	/// only when requested with createIfMissing true.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqAIStopMoveMessage")]
public class ReqAIStopMoveMessage : global::ProtoBuf.IExtensible
{
	public ReqAIStopMoveMessage() {}
	
	/// <summary>
	/// Defaults to ReqAIStopMove. The numbering restarts here, so tag 5 means endX in this message
	/// but x1 in ReqAITouchMoveMessage.
	/// </summary>
	private Protos_Move _msgID = Protos_Move.ReqAIStopMove;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ReqAIStopMove)]
	public Protos_Move msgID
	{
		get { return _msgID; }
		set { _msgID = value; }
	}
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
	private long _gametime;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long gametime
	{
		get { return _gametime; }
		set { _gametime = value; }
	}
	/// <summary>
	/// endX and endZ are required four-byte floats at tags 5 and 6. For example, 0.0 is still
	/// written as a tag plus four zero bytes.
	/// </summary>
	private float _endX;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="endX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float endX
	{
		get { return _endX; }
		set { _endX = value; }
	}
	private float _endZ;
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="endZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float endZ
	{
		get { return _endZ; }
		set { _endZ = value; }
	}
	/// <summary>
	/// Here mapid sits at tag 7, not 11. Each contract numbers its own fields independently.
	/// </summary>
	private long _mapid;
	[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long mapid
	{
		get { return _mapid; }
		set { _mapid = value; }
	}

	/// <summary>
	/// Unknown-field store for this message. It stays null until GetExtensionObject is called with
	/// createIfMissing true.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

}
