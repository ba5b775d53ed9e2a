/*
 * Holds one reward entry for protobuf-net: a goods model id as an int and a count as a long. Both
 * are required, so they are written even when 0. Fields the contract does not declare are kept in
 * a lazily created extension buffer and written back when the object is serialized again.
 */
using System;
using ProtoBuf;

namespace com.game.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardGoods_M")]
	public class RewardGoods_M : global::ProtoBuf.IExtensible
	{
		public RewardGoods_M() {}
		
		private int _goodsModelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"goodsModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goodsModelId
		{
			get { return _goodsModelId; }
			set { _goodsModelId = value; }
		}
		private long _goodsNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"goodsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long goodsNum
		{
			get { return _goodsNum; }
			set { _goodsNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	

    
}
