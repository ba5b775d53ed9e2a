using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	/// <summary>
	/// The main player's experience changed.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPlayerExpChangeMessage")]
	public partial class ResPlayerExpChangeMessage : IExtensible
	{
		/// <summary>
		/// The reader creates instances through this parameterless constructor before filling
		/// fields, so field initializers run first.
		/// </summary>
		public ResPlayerExpChangeMessage() {}

		/// <summary>
		/// This initializer is what a reader keeps when msgID is absent, so it must match the
		/// DefaultValue below.
		/// </summary>
		private Protos_Data _msgID = Protos_Data.ResPlayerExpChange;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Data.ResPlayerExpChange)]
		public Protos_Data msgID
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
		/// Experience now held (within the current level).
		/// </summary>
		private long _currentExp;
		/// <summary>
		/// IsRequired with no DefaultValue, so the writer always emits currentExp, even when it is
		/// 0.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"currentExp", DataFormat = DataFormat.TwosComplement)]
		public long currentExp
		{
			get { return _currentExp; }
			set { _currentExp = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
