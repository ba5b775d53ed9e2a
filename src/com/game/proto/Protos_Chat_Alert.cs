/*
 * Protobuf-net contract enum with two chat alert kinds, valued 1 and 2.
 */
namespace com.game.proto { 
	[global::ProtoBuf.ProtoContract(Name=@"Protos_Chat_Alert")]
	public enum Protos_Chat_Alert
	{	
		[global::ProtoBuf.ProtoEnum(Name=@"Digong", Value=1)]
		Digong = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Gonghui", Value=2)]
		Gonghui = 2
	}
	
}
