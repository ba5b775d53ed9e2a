/*
 * Declares the protobuf-net contracts for movement traffic between client and map server: three
 * client requests and six map updates, each a plain data holder with no logic. All nine start with
 * the same fields 1–4: an enum id, a sender, a receiver and a required game time. Each then adds
 * its own required x/z coordinates and target data. A serializer creates an instance through its
 * parameterless constructor and reads or writes the members by field number. Any field the
 * contract does not declare is parked in the instance's extension buffer, so it is written back on
 * re-serialization.
 */
using System;
using ProtoBuf;
namespace com.game.proto
{
    /// <summary>
    /// 3002 形状移动
    /// Client -> Map
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqShapeMoveMessage")]
	public class ReqShapeMoveMessage : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds an empty instance through this constructor before reading fields
		/// into it. Field initializers such as the one on _msgID therefore run first and supply any
		/// value the stream leaves out.
		/// </summary>
		public ReqShapeMoveMessage() {}
		
		/// <summary>
		/// Starts as this message's own id, and DefaultValue names the same value. The serializer
		/// leaves field 1 out while it still holds that id, and a reader that finds no field 1
		/// keeps this initializer's value. Changing only one of the two makes the id be written on
		/// each send, or lets a reader fall back to an id other than the one that was sent.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ReqShapeMove;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ReqShapeMove)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Optional with default 0: a 0 is not written, and an absent field 2 reads back as 0, so 0
		/// and never-set look the same to the receiver. The varint form grows with the value; for
		/// example, 300 takes two bytes, while any negative value takes ten.
		/// </summary>
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		/// <summary>
		/// Same rule as sendFrom for field 3: omitted when 0, restored as 0 when absent.
		/// </summary>
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required, so it is written even when 0; a value of 1000 goes out as a two-byte varint
		/// after its one-byte tag. Every IsRequired member in this file is likewise always written.
		/// </summary>
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		/// <summary>
		/// FixedSize stores each float as exactly four bytes, so 0.5 and 123456.7 cost the same,
		/// unlike the varint integers above.
		/// </summary>
		private float _x;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		/// <summary>
		/// There is no y member; this message carries positions on the x/z plane only.
		/// </summary>
		private float _z;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z
		{
			get { return _z; }
			set { _z = value; }
		}
		/// <summary>
		/// v3x and v3z form a second x/z pair next to x/z. Because they are required, a pair of
		/// zeros is still sent rather than dropped.
		/// </summary>
		private float _v3x;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"v3x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float v3x
		{
			get { return _v3x; }
			set { _v3x = value; }
		}
		private float _v3z;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"v3z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float v3z
		{
			get { return _v3z; }
			set { _v3z = value; }
		}
		/// <summary>
		/// Field 9 is the last one here. The numbers in ProtoMember, not the property names,
		/// identify each value in binary protobuf. Renumbering a member therefore breaks decoding
		/// by the other side, while renaming it does not.
		/// </summary>
		private long _mapid;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long mapid
		{
			get { return _mapid; }
			set { _mapid = value; }
		}
		/// <summary>
		/// Buffer for fields the contract does not declare. It stays null until
		/// Extensible.GetExtensionObject is asked to create it, so instances that never meet
		/// unknown fields carry no extra storage.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, reachable only through an IExtensible reference.
		/// protobuf-net uses it to stash unknown fields on read and replay them on write; the field
		/// is passed by ref so it can be assigned on first use.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


    /// <summary>
    /// 3003 形状移动停下来
    /// Client -> Map
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqShapeMoveStopMessage")]
	public class ReqShapeMoveStopMessage : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Runs before any field is read, so _msgID already holds the stop id when decoding starts
		/// and keeps it if field 1 is absent.
		/// </summary>
		public ReqShapeMoveStopMessage() {}
		
		/// <summary>
		/// Stop id, paired with an equal DefaultValue, so field 1 is normally absent from the
		/// encoded bytes of this message.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ReqShapeMoveStop;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ReqShapeMoveStop)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Fields 2 and 3 follow the same rule as in ReqShapeMoveMessage: 0 is skipped when writing
		/// and restored as 0 when the field is missing.
		/// </summary>
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// Required here too, so the time is always present in the encoded stop message even when
		/// it is 0.
		/// </summary>
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		/// <summary>
		/// endX/endZ replace both x/z pairs of ReqShapeMoveMessage and take over field numbers 5
		/// and 6. Code switching between the two types must not rely on field 5 meaning the same
		/// thing.
		/// </summary>
		private float _endX;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"endX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float endX
		{
			get { return _endX; }
			set { _endX = value; }
		}
		private float _endZ;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"endZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float endZ
		{
			get { return _endZ; }
			set { _endZ = value; }
		}
		/// <summary>
		/// mapid is field 7 here, not 9, because this message has two fewer floats; field numbers
		/// only have to be unique within one class.
		/// </summary>
		private long _mapid;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long mapid
		{
			get { return _mapid; }
			set { _mapid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// 3004 点击移动
    /// Client -> Map
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTouchMoveMessage")]
	public class ReqTouchMoveMessage : global::ProtoBuf.IExtensible
	{
		public ReqTouchMoveMessage() {}
		
		/// <summary>
		/// Touch-move id; the same initializer and DefaultValue pairing as in ReqShapeMoveMessage
		/// keeps it off the wire.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ReqTouchMove;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ReqTouchMove)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		/// <summary>
		/// x1/z1 and x2/z2 are two separate points in fields 5 to 8, followed by the v3x/v3z pair.
		/// With mapid at 11, this is the largest of the three client requests.
		/// </summary>
		private float _x1;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"x1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x1
		{
			get { return _x1; }
			set { _x1 = value; }
		}
		private float _z1;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"z1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z1
		{
			get { return _z1; }
			set { _z1 = value; }
		}
		private float _x2;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"x2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x2
		{
			get { return _x2; }
			set { _x2 = value; }
		}
		private float _z2;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"z2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z2
		{
			get { return _z2; }
			set { _z2 = value; }
		}
		/// <summary>
		/// The six floats of this message are all required and FixedSize, so together they always
		/// add 24 bytes of values, plus one tag byte each.
		/// </summary>
		private float _v3x;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"v3x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float v3x
		{
			get { return _v3x; }
			set { _v3x = value; }
		}
		private float _v3z;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"v3z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float v3z
		{
			get { return _v3z; }
			set { _v3z = value; }
		}
		/// <summary>
		/// Field 11 is still below 16, so its tag fits in one byte, like every other tag in this
		/// file.
		/// </summary>
		private long _mapid;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long mapid
		{
			get { return _mapid; }
			set { _mapid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// 3005 形状移动
    /// Map -> Client
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShapeMoveMessage")]
	public class ResShapeMoveMessage : global::ProtoBuf.IExtensible
	{
		public ResShapeMoveMessage() {}
		
		/// <summary>
		/// Map-side shape-move id; as elsewhere, it is left out of the bytes while it equals the
		/// DefaultValue.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResShapeMove;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ResShapeMove)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		/// <summary>
		/// TargetID and TargetType are capitalised here while later messages use targetID and
		/// targetType. Binary protobuf matches by number, and every Map -&gt; Client message in
		/// this file uses 5 and 6 for them.
		/// </summary>
		private long _TargetID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"TargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long TargetID
		{
			get { return _TargetID; }
			set { _TargetID = value; }
		}
		/// <summary>
		/// Declared as int, so only 32-bit values fit. TwosComplement sign-extends negatives, so -1
		/// still costs ten bytes on the wire.
		/// </summary>
		private int _TargetType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"TargetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TargetType
		{
			get { return _TargetType; }
			set { _TargetType = value; }
		}
		/// <summary>
		/// fStartX/fStartZ hold a start point and fDirX/fDirZ a direction. The class neither
		/// normalises nor checks them, so a zero direction arrives as zero.
		/// </summary>
		private float _fStartX;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"fStartX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fStartX
		{
			get { return _fStartX; }
			set { _fStartX = value; }
		}
		private float _fStartZ;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fStartZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fStartZ
		{
			get { return _fStartZ; }
			set { _fStartZ = value; }
		}
		private float _fDirX;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"fDirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fDirX
		{
			get { return _fDirX; }
			set { _fDirX = value; }
		}
		private float _fDirZ;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"fDirZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fDirZ
		{
			get { return _fDirZ; }
			set { _fDirZ = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


    /// <summary>
    /// 3006 角色移动停止
    /// Map -> Client
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResStopMoveMessage")]
	public class ResStopMoveMessage : global::ProtoBuf.IExtensible
	{
		public ResStopMoveMessage() {}
		
		/// <summary>
		/// Stop id preset; field 1 only appears in the encoded bytes if a sender overwrites it with
		/// another value.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResStopMove;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ResStopMove)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		/// <summary>
		/// Required, like all map-side target fields, so a target id of 0 is still sent explicitly
		/// rather than being dropped as a default.
		/// </summary>
		private long _targetID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private int _targetType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}
		/// <summary>
		/// endX/endZ close the message at field 8; no time or speed is carried, only the final
		/// point.
		/// </summary>
		private float _endX;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"endX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float endX
		{
			get { return _endX; }
			set { _endX = value; }
		}
		private float _endZ;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"endZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float endZ
		{
			get { return _endZ; }
			set { _endZ = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


    /// <summary>
    /// 3007 点击移动
    /// Map -> Client
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTouchMoveMessage")]
	public class ResTouchMoveMessage : global::ProtoBuf.IExtensible
	{
		public ResTouchMoveMessage() {}
		
		/// <summary>
		/// Map-side touch-move id, kept off the wire while unchanged.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResTouchMove;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ResTouchMove)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		private long _targetID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private int _targetType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}
		/// <summary>
		/// Start and destination points fill fields 7 to 10; unlike ReqTouchMoveMessage, there is
		/// no v3x/v3z pair.
		/// </summary>
		private float _startX;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"startX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float startX
		{
			get { return _startX; }
			set { _startX = value; }
		}
		private float _startZ;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"startZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float startZ
		{
			get { return _startZ; }
			set { _startZ = value; }
		}
		private float _destX;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destX
		{
			get { return _destX; }
			set { _destX = value; }
		}
		private float _destZ;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"destZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destZ
		{
			get { return _destZ; }
			set { _destZ = value; }
		}
		/// <summary>
		/// One of only two optional members after the header in this file, the other being moveIM.
		/// DataFormat.Default writes a bool as varint 0 or 1. false equals the DefaultValue and is
		/// not written, and a message without field 11 reads back as false, so senders that never
		/// touch it still decode.
		/// </summary>
		private bool _onFear = default(bool);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"onFear", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool onFear
		{
			get { return _onFear; }
			set { _onFear = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// 3008 下落
    /// Map -> Client
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBlockDownMessage")]
	public class ResBlockDownMessage : global::ProtoBuf.IExtensible
	{
		public ResBlockDownMessage() {}
		
		/// <summary>
		/// This message's id preset, paired with an equal DefaultValue so it is normally not
		/// written.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResBlockDown;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ResBlockDown)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		private long _targetID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private int _targetType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}
		/// <summary>
		/// Fields 4 to 8 match ResShapeTeleportMessage exactly in number and type, so only the
		/// msgID preset separates the two. Because that id is normally left out, two such messages
		/// with equal values encode to the same bytes.
		/// </summary>
		private float _destX;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destX
		{
			get { return _destX; }
			set { _destX = value; }
		}
		private float _destZ;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"destZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destZ
		{
			get { return _destZ; }
			set { _destZ = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// 瞬移目的地
    /// Map -> Client
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShapeTeleportMessage")]
	public class ResShapeTeleportMessage : global::ProtoBuf.IExtensible
	{
		public ResShapeTeleportMessage() {}
		
		/// <summary>
		/// Teleport id preset; the same DefaultValue pairing applies.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResShapeTeleport;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ResShapeTeleport)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		private long _targetID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private int _targetType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}
		/// <summary>
		/// destX/destZ is the only point carried; there is no start position or duration.
		/// </summary>
		private float _destX;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destX
		{
			get { return _destX; }
			set { _destX = value; }
		}
		private float _destZ;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"destZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destZ
		{
			get { return _destZ; }
			set { _destZ = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


    /// <summary>
    /// 3010 吸引移动
    /// Map -> Client
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFeceMoveMessage")]
	public class ResFeceMoveMessage : global::ProtoBuf.IExtensible
	{
		public ResFeceMoveMessage() {}
		
		/// <summary>
		/// Id preset for ResFeceMoveMessage, written only if changed.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResFeceMove;
		[global::System.ComponentModel.DefaultValue(Protos_Move.ResFeceMove)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Protos_Move msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _sendFrom;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}
		private long _sendTo;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private long _gametime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gametime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gametime
		{
			get { return _gametime; }
			set { _gametime = value; }
		}
		private long _targetID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private int _targetType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}
		private float _destX;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destX
		{
			get { return _destX; }
			set { _destX = value; }
		}
		private float _destZ;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"destZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float destZ
		{
			get { return _destZ; }
			set { _destZ = value; }
		}
		/// <summary>
		/// Required int, so a moveTime of 0 is still sent; its unit is not stated here.
		/// </summary>
		private int _moveTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"moveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int moveTime
		{
			get { return _moveTime; }
			set { _moveTime = value; }
		}
		/// <summary>
		/// moveIM is optional with default 0: 0 is not written, and a message without field 10
		/// reads back as 0. A sender that never sets it and one that sets 0 therefore look the
		/// same.
		/// </summary>
		private int _moveIM = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"moveIM", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int moveIM
		{
			get { return _moveIM; }
			set { _moveIM = value; }
		}
		/// <summary>
		/// Unknown fields land here through the explicit IExtensible method below, as in every
		/// class of this file.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
