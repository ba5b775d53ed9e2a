/*
 * Builds quest target records and converts network messages to byte frames and back. The three
 * QuestVariable factories copy the same count, index and description from a QuestTraget and differ
 * only in the display name: the index as text, a goods name, or a monster name. ProtobufSerializer
 * puts an 8-byte header of length and message ID in front of a protobuf-net payload, while
 * protobufDeserToObject decodes a bare body with no header.
 */
using UnityEngine;
using System;
using ProtoBuf;
using com.game;
using com.game.proto;

public class QuestVariable
{
	/// <summary>
	/// Starts at 0 and is set as progress arrives; m_nFinalValue is the target count.
	/// </summary>
	public int m_nCurrentValue;
	public int m_nFinalValue;
	public string m_strVarName;
	public int m_strVarDesc;
	public int index = 0 ;
	public int type = 0;
	
	public QuestVariable()
	{
		
	}
	
	/// <summary>
	/// Sets the data.任务列表中数据
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="bin">Bin.</param>
	public static QuestVariable SetData(QuestTraget bin,int mtype)
	{
		QuestVariable tmpData = new QuestVariable();
		tmpData.m_nFinalValue = bin.Num;
		tmpData.index = bin.Index;
		tmpData.type = mtype;
		tmpData.m_strVarName = bin.Index.ToString();
		tmpData.m_strVarDesc = bin.DescIndex;
		return tmpData;
	}
	
	/// <summary>
	/// When the goods or monster lookup fails, m_strVarName stays null.
	/// </summary>
	public static QuestVariable SetGoodsData(QuestTraget bin,int mtype)
	{
		QuestVariable tmpData = new QuestVariable();
		tmpData.m_nFinalValue = bin.Num;
		
		tmpData.index = bin.Index;
		tmpData.type = mtype;
		if (UnitySingleton<GoodsManager>.Instance.GetGoods(bin.Index)!= null) {
			tmpData.m_strVarName = UnitySingleton<GoodsManager>.Instance.GetGoods(bin.Index).GoodsName;
		}
		tmpData.m_strVarDesc = bin.DescIndex;
		return tmpData;
	}
	
	public static QuestVariable SetMonsterData(QuestTraget bin,int mtype)
	{
		QuestVariable tmpData = new QuestVariable();
		tmpData.type = mtype;
		tmpData.m_nFinalValue = bin.Num;
		tmpData.index = bin.Index;
		if (UnitySingleton<DataManager>.Instance.GetMonster(bin.Index)!= null) {
			tmpData.m_strVarName = UnitySingleton<DataManager>.Instance.GetMonster(bin.Index).Name;
		}
		tmpData.m_strVarDesc = bin.DescIndex;
		return tmpData;
	}
}

public class ProtobufSerializer {
	
	public static ProtobufSerializer Instance;
	private int MesgID;
	private long MesgSendTime;
	
	public ProtobufSerializer() { 
		
	}
	
	/// <summary>
	/// Creates the shared instance on first call; the public constructor still allows others, each
	/// with its own repeat-send tracking.
	/// </summary>
	public static ProtobufSerializer GetInstance() {
		if (Instance == null) {
			Instance = new ProtobufSerializer();
			
		}
		return Instance;
	}
	
	/// <summary>
	/// Returns a reversed copy and leaves the input unchanged: {1,2,3} becomes {3,2,1}.
	/// </summary>
	public byte[] HightToLow(byte [] bytes ) {
		int count = bytes.Length;
		byte [] tmp = new byte[count];
		for( int i = 0 ; i < count ; i ++  ) {
			tmp[i] = bytes[(count-1)-i];
		}
		return tmp;
	}

	
	 /// <summary>
	 /// Callers name the message type, or leave it out, and pass the id as an int or as the message's
	 /// Protos_* enum (msg.msgID); all four forms build the same frame. T is not used: the payload is
	 /// written by the runtime type of o.
	 /// </summary>
	 public byte[] ProtobufSerToBytes<T>( object o,  int msgID ) {
		return ProtobufSerToBytes( o, msgID );
	 }

	 public byte[] ProtobufSerToBytes<T>( object o, System.Enum msgID ) {
		return ProtobufSerToBytes( o, Convert.ToInt32( msgID ) );
	 }

	 public byte[] ProtobufSerToBytes( object o, System.Enum msgID ) {
		return ProtobufSerToBytes( o, Convert.ToInt32( msgID ) );
	 }

	 public byte[] ProtobufSerToBytes( object o,  int cmdID ) {
		
		// With a known server time, the same ID sent again within 10 units of server time is
		// logged as a repeat; the frame is still built.
		if(UnitySingleton<GameApp>.Instance.ServerTime != 0)
		{
			if(MesgID == cmdID){
				long times = UnitySingleton<GameApp>.Instance.ServerTime - MesgSendTime;
				if(times <= 10){
					Helper.LogError.Invoke("超级大BUG消息发送重复 注意检查 ==================== " + cmdID);
				}
			}
			MesgID = cmdID;
			MesgSendTime = UnitySingleton<GameApp>.Instance.ServerTime;
		}
		
		byte[] tmpBytes = null;
		// Only IExtensible messages are accepted; anything else returns null.
		if( !typeof( IExtensible ).IsAssignableFrom( o.GetType() ) ) {
			Helper.LogError.Invoke( "数据类型转换错误" );	// IExtensible interface  not inherit
			return tmpBytes;
		}
		using( System.IO.MemoryStream oStream = new System.IO.MemoryStream() ) {
			Serializer.Serialize( oStream, o );
			oStream.Position = 0;
			// Bytes 0 to 3 hold the payload length plus 4, bytes 4 to 7 the ID, both reversed from
			// BitConverter order, which gives big-endian on little-endian hosts; the payload
			// follows. A 10-byte payload with ID 5 gives an 18-byte frame starting 00 00 00 0E 00
			// 00 00 05.
			int lenpacket = ( int )oStream.Length;
			tmpBytes = new byte[lenpacket + 8];
			byte[] lenByte = BitConverter.GetBytes( lenpacket + 4 );
			byte[] idByte = BitConverter.GetBytes( cmdID );
			
			
			System.Array.Reverse( lenByte );
			System.Array.Reverse( idByte );
			
			
			System.Array.Copy( lenByte, 0, tmpBytes, 0, lenByte.Length );
			System.Array.Copy( idByte, 0, tmpBytes, 4, idByte.Length );
			oStream.Read( tmpBytes, 8, lenpacket );
		}

		if( tmpBytes == null ) {
			Helper.LogError.Invoke( "数据长度为空" );
		}

		return tmpBytes;
	}
	
	/// <summary>
	/// Decodes the whole array as one T message, so the 8-byte header must already be stripped.
	/// </summary>
	public T protobufDeserToObject<T>( byte[] body ) {
		T o;
		using( System.IO.MemoryStream ms = new System.IO.MemoryStream( body ) ) {
			o = Serializer.Deserialize<T>( ms );
		}
		return o;
	}
}
