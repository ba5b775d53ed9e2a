/*
 * Defines ReqQuitTeamRelationMessage for protobuf-net as a header-only contract, with the
 * Protos_Chat tag and the sendFrom and sendTo longs on fields 1 to 3, all optional.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[Serializable, ProtoContract(Name = @"ReqQuitTeamRelationMessage")]
	public partial class ReqQuitTeamRelationMessage : IExtensible
	{
		public ReqQuitTeamRelationMessage() {}
		
		/// <summary>
		/// The tag defaults to ReqQuitTeamRelation both here and in DefaultValue, so it is written
		/// only once it is set to some other value.
		/// </summary>
		private Protos_Chat _msgID = Protos_Chat.ReqQuitTeamRelation;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Chat.ReqQuitTeamRelation)]
		public Protos_Chat msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _sendFrom = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendFrom
		{
			get { return _sendFrom; }
			set { _sendFrom = value; }
		}

		private long _sendTo = default(long);
		[ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long sendTo
		{
			get { return _sendTo; }
			set { _sendTo = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// The explicit IExtensible implementation lets protobuf-net keep field numbers this class
		/// lacks in extensionObject, allocating it only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
