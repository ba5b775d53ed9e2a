namespace com.game.proto { 
	/// <summary>
	/// Values start at 1, so a C# field left at 0 matches none of Add, Remove or Update. Each code
	/// fits a single varint byte.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"Protos_ListType")]
	public enum Protos_ListType
	{	
		[global::ProtoBuf.ProtoEnum(Name=@"Add", Value=1)]
		Add = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Remove", Value=2)]
		Remove = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Update", Value=3)]
		Update = 3
	}
	
}
