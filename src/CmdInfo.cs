using System;

/// <summary>
/// One message received from the game server, as NetManager queues and dispatches it. Built from
/// a whole frame after BaseNet.ReadHeadReverse: bytes 0..3 the big-endian length (4 + payload),
/// bytes 4..7 the message id, already turned to little-endian, then the protobuf payload.
/// The id is split the way the handlers switch on it: Cmd selects the module handler (eNetMsg),
/// Param the message within it (eNetMessMsg or literal numbers); Cmd * 1000 + Param gives it back.
/// </summary>
public class CmdInfo
{
    private const int HeadSize = 8;

    /// <summary>
    /// buff is the frame as BaseNet.SaveQueueMsg passes it. A frame shorter than the 8-byte head
    /// gives id 0 and an empty body.
    /// </summary>
    public CmdInfo(byte[] buff)
    {
        if (buff == null || buff.Length < HeadSize)
        {
            body = new byte[0];
            return;
        }
        int msgID = buff[4] | (buff[5] << 8) | (buff[6] << 16) | (buff[7] << 24);
        Cmd = msgID / 1000;
        Param = msgID % 1000;
        body = new byte[buff.Length - HeadSize];
        Array.Copy(buff, HeadSize, body, 0, body.Length);
    }

    /// <summary>Message id / 1000: the module group.</summary>
    public int Cmd { get; private set; }

    /// <summary>Message id % 1000: the message within its group.</summary>
    public int Param { get; private set; }

    /// <summary>The protobuf payload alone, for ProtobufSerializer.protobufDeserToObject.</summary>
    public byte[] body { get; private set; }
}
