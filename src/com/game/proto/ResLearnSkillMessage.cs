using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// Reply to ReqLearnSkill: the skill as now learned (its new level).
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResLearnSkillMessage")]
	public partial class ResLearnSkillMessage : IExtensible
	{
		/// <summary>
		/// protobuf-net builds messages through this parameterless constructor, so initializers
		/// such as _msgID are set before any field is read.
		/// </summary>
		public ResLearnSkillMessage() {}

		/// <summary>
		/// Must match the DefaultValue on msgID, because that value is never sent and comes only
		/// from this initializer.
		/// </summary>
		private Protos_Fight _msgID = Protos_Fight.ResLearnSkill;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Fight.ResLearnSkill)]
		public Protos_Fight msgID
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

		/// <summary>
		/// The learned or upgraded skill.
		/// </summary>
		private SkillInfo _skill;
		/// <summary>
		/// The only member marked required. Every reply is expected to carry the skill, unlike the
		/// optional header fields.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"skill", DataFormat = DataFormat.Default)]
		public SkillInfo skill
		{
			get { return _skill; }
			set { _skill = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
