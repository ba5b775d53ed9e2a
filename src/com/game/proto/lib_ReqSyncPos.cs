/*
 * Declares a request and response pair for a y value. ReqSyncPosYMessage sends only y, and
 * ResSyncPosYMessage adds a playerID alongside y. Both use Protos_Move ids and the same optional
 * header at tags 1 to 3, with their payload fields required. The extra playerID takes tag 4 in the
 * response, which pushes y to tag 5, so the two contracts are not interchangeable on the wire.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	#region Messages
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqSyncPosYMessage")]
	public class ReqSyncPosYMessage : global::ProtoBuf.IExtensible
	{
		public ReqSyncPosYMessage() {}
		
		/// <summary>
		/// Defaults to ReqSyncPosY. This matches the DefaultValue, so tag 1 is omitted unless
		/// reassigned.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ReqSyncPosY;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ReqSyncPosY)]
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
		/// <summary>
		/// Optional varint at tag 3. It is omitted when 0.
		/// </summary>
		private long _sendTo;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		/// <summary>
		/// The only payload field of the request is a required four-byte float at tag 4. It is
		/// written even when 0.
		/// </summary>
		private float _y;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// Collects tags beyond 4 from an incoming request. It is created lazily when
		/// createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResSyncPosYMessage")]
	public class ResSyncPosYMessage : global::ProtoBuf.IExtensible
	{
		public ResSyncPosYMessage() {}
		
		/// <summary>
		/// Defaults to ResSyncPosY. The response shares the Protos_Move enum with the request.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResSyncPosY;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ResSyncPosY)]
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
		/// <summary>
		/// Required varint at tag 4. It is written even when 0, so a reader always finds this
		/// field.
		/// </summary>
		private long _playerID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		/// <summary>
		/// In this message y is tag 5, not tag 4 as in the request. Reading one class's bytes as
		/// the other would put the y value into playerID.
		/// </summary>
		private float _y;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// Unknown tags from the peer are kept here. The store is created only with createIfMissing
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
	
}
