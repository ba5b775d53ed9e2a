/*
 * Declares the ReqPeakLevelInfosMessage contract. Its msgID comes from Protos_PeakLevel rather
 * than Protos_Move, followed by the usual optional sendFrom and sendTo header.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	#region Messages
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqPeakLevelInfosMessage")]
	public class ReqPeakLevelInfosMessage : global::ProtoBuf.IExtensible
	{
		public ReqPeakLevelInfosMessage() {}
		
		/// <summary>
		/// The type here is Protos_PeakLevel, so this message's id lives in a different enum from
		/// the movement messages. Matching initializer and DefaultValue keep tag 1 off the wire
		/// until changed.
		/// </summary>
		private Protos_PeakLevel _msgID = Protos_PeakLevel.ReqPeakLevelInfos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_PeakLevel.ReqPeakLevelInfos)]
		public Protos_PeakLevel msgID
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
		/// Optional varint. The value 0 is indistinguishable from an absent field after a read.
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
		/// Unknown tags land here during deserialization. GetExtensionObject creates the holder
		/// only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
	
}
