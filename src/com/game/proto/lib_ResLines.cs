/*
 * Declares the line-related Protos_Move contracts. ResMapLinesMessage carries an optional
 * mapModelId and a list of LineInfo, and ReqChangeLineMessage carries the requested changeToLine.
 * ResChangeLineErrorMessage carries an errno. All three put their payload from tag 4 onward after
 * the shared optional header. LineInfo is referenced here only as the list's element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.game.proto
{
	#region Messages
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResMapLinesMessage")]
	public class ResMapLinesMessage : global::ProtoBuf.IExtensible
	{
		public ResMapLinesMessage() {}
		
		/// <summary>
		/// Defaults to ResMapLines. The matching DefaultValue keeps tag 1 out of the bytes while
		/// unchanged.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResMapLines;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ResMapLines)]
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
		/// Unlike the other payload fields in this file, this one is optional with a default of 0.
		/// A mapModelId of 0 is therefore not written, and a reader cannot tell 0 from an absent
		/// field.
		/// </summary>
		private int _mapModelId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="mapModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mapModelId
		{
			get { return _mapModelId; }
			set { _mapModelId = value; }
		}
		/// <summary>
		/// A readonly, getter-only list that is never null. Deserialization appends into it. Each
		/// LineInfo is its own length-prefixed tag-5 entry, and an empty list produces no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<LineInfo> _lines = new global::System.Collections.Generic.List<LineInfo>();
		[global::ProtoBuf.ProtoMember(5, Name="lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<LineInfo> lines
		{
			get { return _lines; }
		}

		/// <summary>
		/// Holds tags this contract does not declare. It is created only when createIfMissing is
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqChangeLineMessage")]
	public class ReqChangeLineMessage : global::ProtoBuf.IExtensible
	{
		public ReqChangeLineMessage() {}
		
		/// <summary>
		/// Defaults to ReqChangeLine. As with the other ids, it is left off the wire while it holds
		/// this value.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ReqChangeLine;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ReqChangeLine)]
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
		/// Required int at tag 4, written even when 0. A negative value takes ten bytes as a
		/// varint.
		/// </summary>
		private int _changeToLine;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="changeToLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int changeToLine
		{
			get { return _changeToLine; }
			set { _changeToLine = value; }
		}

		/// <summary>
		/// Stores undeclared tags for round-tripping. It stays null until requested with
		/// createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResChangeLineErrorMessage")]
	public class ResChangeLineErrorMessage : global::ProtoBuf.IExtensible
	{
		public ResChangeLineErrorMessage() {}
		
		/// <summary>
		/// Defaults to ResChangeLineError. The enum is Protos_Move, the same one ResMapLines and
		/// ReqChangeLine use.
		/// </summary>
		private Protos_Move _msgID = Protos_Move.ResChangeLineError;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(Protos_Move.ResChangeLineError)]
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
		/// Required int at tag 4, so an errno of 0 is still present in the encoded message.
		/// </summary>
		private int _errno;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int errno
		{
			get { return _errno; }
			set { _errno = value; }
		}

		/// <summary>
		/// Unknown-field store for the error message. It is created lazily like the others in this
		/// file.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

}
