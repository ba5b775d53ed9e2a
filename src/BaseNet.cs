/*
 * A Unity TCP client that connects asynchronously, cuts the incoming byte stream into
 * length-prefixed frames and hands each frame to NetManager as a CmdInfo. Connect resolves the
 * address and starts BeginConnect. ConnectCallback then starts a BeginReceive loop in which
 * ReceiveCallback feeds each chunk to ReadData, which carries incomplete frames over in oldBytes
 * between calls. Sending calls BeginSend under a lock and waits on a static event that
 * SendCallback sets. A second set of helpers (SendData, ReadHeadOld, ReadBodyOld) pads buffers to
 * 8-byte blocks and runs them through MyRC5 or XOR4, chosen by bLoginSend, bLoginRecv and
 * bGatewayInitOK.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using System.Threading;

/// <summary>
/// Connection phases kept in BaseNet.State. The code sets only Null, Connected, UnConnected and
/// Error; the other values are left to callers.
/// </summary>
public enum NetState
{
    Null = 0,
    Search,
    Search_Failed,
    GetKey,
    Login,
    Connected,
    UnConnected,
    Error,
}

public class BaseNet
{
    #region # MEMBERS

    ///<summary>
    ///最大数据包
    ///</summary>
    const uint PACKET_MAX_SIZE = 0xffff;
    /// <summary>
    /// High header bits, OR-ed into the length word by SendData and split off again by ReadHeadOld,
    /// where the low 16 bits masked by PACKET_MAX_SIZE hold the length.
    /// </summary>
    const uint PACKET_FLAG_ENC = 0x80000000;
    const uint PACKET_FLAG_ZIP = 0x40000000;
    /// <summary>
    /// 接收的保存缓存
    /// </summary>
    const int MAX_BUFLEN = 1024 * 128;
    const uint HeadSize = 4;
    const int ConstLenght = 8;
    /// <summary>
    /// Static, so one event is shared by every BaseNet instance. Send waits on it after BeginSend,
    /// and SendCallback sets it in its finally block.
    /// </summary>
    static ManualResetEvent sendDone = new ManualResetEvent(false);
    /// <summary>
    /// Incremented once per header in ReadHeadOld for the log line; sendIndex is only reset by
    /// Clear.
    /// </summary>
    uint getIndex = 0;
    uint sendIndex = 0;

    uint xorKey;
    /// <summary>
    /// Running total of bytes received (ReceiveCallback) plus bytes sent (SendCallback), zeroed by
    /// Clear.
    /// </summary>
    public ulong msgTotalBytes;
    /// <summary>
    /// 消息偏移值
    /// </summary>
    public uint MsgOffset { private get; set; }
    /// <summary>
    /// When true, ReadHeadOld decrypts incoming headers with the RC5 key; bLoginSend below plays
    /// the same role for SendData.
    /// </summary>
    public bool bLoginRecv = false;
    bool bLoginSend = true;
    public string Ip = "127.0.0.1";
    public int Port = 12345;

    bool bGatewayInitOK = false;

    /// <summary>
    /// 连接超时时间
    /// </summary>
    int timeOut = 1000 * 5;
    private NetState _state;
    public void SetHasLogin(bool islogin)
    {
        bLoginSend = islogin;
    }

    IPEndPoint ServerInfo;
    Socket ClientSocket;
    public bool IsConnecting = false;

    /// <summary>
    /// Target of every BeginReceive; Clear replaces it with a 128 KB array, so its size differs
    /// before and after the first Clear.
    /// </summary>
    byte[] RecvBuff = new byte[1024 * 5];
    byte[] RecvCache = new byte[MAX_BUFLEN];
    byte[] dataBuff = new byte[1024 * 32];

    int cacheLength = 0;
    int dataLength = 0;
    int recvBuffSize = 0;
    int dataSize = 0;
    int CacheIndex;

    int encryption;
    byte[] DataTemp = new byte[4];
    byte[] temps = new byte[4];
    byte buffState = 0;
    uint flags;

    /// <summary>
    /// Key material read through GetKey(loginkey, 16) by the RC5 paths. It is filled only by the
    /// two SetUse...FirstKey methods.
    /// </summary>
    List<byte> loginkey;
    #endregion // MEMBERS

    #region # CONSTRUCTOR

    public BaseNet()
    {
        MsgOffset = 0;
        State = NetState.Null;
        IsConnecting = false;
        bLoginSend = true;
        loginkey = new List<byte>();
        dataLength = 0;
        Init();
    }

    #endregion // CONSTRUCTOR

    #region # PROPERTY

    ///<summary>
    ///状态
    ///</summary> 
    public NetState State
    {
        get
        {
            return _state;
        }
        set
        {
            _state = value;
        }
    }
    #endregion // PROPERTY

    #region # METHOD

    /// <summary>
    /// Resets counters, parse state and login/gateway flags so a new connection starts on the RC5
    /// send path (bLoginSend = true). It does not touch the socket; Quit and its variants close
    /// that themselves.
    /// </summary>
    public void Clear()
    {
        recvBuffSize = 0;
        RecvBuff = new byte[1024 * 128];
        IsConnecting = false;
        State = NetState.Null;
        getIndex = 0;
        sendIndex = 0;
        msgTotalBytes = 0;
        bLoginSend = true;
        bLoginRecv = false;
        bGatewayInitOK = false;

        dataLength = 0;
        buffState = 0;
        cacheLength = 0;
        dataSize = 0;
    }

    /// <summary>
    /// 初始化 Socket
    /// </summary>
    void Init()
    {
        ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
    }

    /// <summary>
    /// Reports only what Socket.Connected last saw, so a peer that dropped silently may still read
    /// as connected.
    /// </summary>
    public bool IsConnect()
    {
        if (ClientSocket == null)
            return false;

        return ClientSocket.Connected;
    }

    /// <summary>
    /// Numeric input is normalised through IPAddress; a host name is resolved by DNS and the first
    /// returned address is used. A failed lookup throws out of this method before Connect() runs.
    /// </summary>
    public void Connect(string Ip, int Port)
    {
        this.Ip = Ip;
        this.Port = Port;
        IPAddress address;
        if (IPAddress.TryParse(this.Ip, out address))
        {
            this.Ip = address.ToString();
        }
        else
        {
            IPHostEntry host = Dns.GetHostEntry(Ip);
            address = host.AddressList[0];
            this.Ip = address.ToString();
        }

        Connect();
    }

    /// <summary>
    /// Creates a fresh socket that matches the parsed address family, so IPv6 addresses work too.
    /// BeginConnect returns at once and the result arrives in ConnectCallback. If the IP string
    /// does not parse, nothing is created or started.
    /// </summary>
    public void Connect()
    {
        try
        {
            IsConnecting = true;
            string str = string.Empty;
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                str = string.Format("准备连接服务器 Step1 : 原始IP = {0}, 原始Port = {1}", Ip, Port.ToString());
                Debug.Log(str);
                IPAddress ip;
                if (IPAddress.TryParse(Ip, out ip))
                {
                    str = string.Format("准备创建Socket连接 Step2: AddressFamily = {0}, IP = {1}, Port = {2}", ip.AddressFamily, Ip.ToString(), Port);
                    Debug.Log(str);
                    ClientSocket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    str = string.Format("创建Socket完成，准备连接服务器 Step3");
                    Debug.Log(str);
                    ClientSocket.BeginConnect(ip, Port, ConnectCallback, ClientSocket);
                    str = string.Format("完成连接服务器操作,等待连接回调消息 Step4");
                    Debug.Log(str);
                }
            }
            else
            {
                str = "连接游戏服务器失败:当前无网络连接！";
                Debug.LogError(str);
            }
        }
        catch (Exception ex)
        {
            IsConnecting = false;
            State = NetState.Error;
            Helper.LogError("SOCKETERROR:" + ex.ToString());
            Quit();
            UnitySingleton<UIManager>.Instance.ShowServerWait(true, (int)ServerWaitType.REQUEST_SEVER);
        }
    }

    /// <summary>
    /// 断开与服务器连接
    /// </summary>   
    public void Quit()
    {
        // Shutdown and Disconnect run only while connected; Close runs in either case. The finally
        // block repeats Clear and the null assignment, so state is reset even on the early return
        // or after an exception.
        try
        {
            State = NetState.Null;
            IsConnecting = false;
            if (ClientSocket == null)
                return;
            if (ClientSocket.Connected)
            {
                ClientSocket.Shutdown(SocketShutdown.Both);
                ClientSocket.Disconnect(false);
            }
            Clear();
            ClientSocket.Close();
            ClientSocket = null;
        }
        catch (Exception e)
        {
            Helper.LogError(e.ToString());
        }
        finally
        {
            Clear();
            ClientSocket = null;
        }
    }

    /// <summary>
    /// 重连服务器时断开==》用于一服多端
    /// </summary>
    public void ReConnectQuit()
    {
        // Same steps as Quit, kept as a separate entry point for reconnects.
        try
        {
            State = NetState.Null;
            IsConnecting = false;
            if (ClientSocket == null)
                return;
            if (ClientSocket.Connected)
            {
                ClientSocket.Shutdown(SocketShutdown.Both);
                ClientSocket.Disconnect(false);
            }
            Clear();
            ClientSocket.Close();
            ClientSocket = null;
        }
        catch (Exception e)
        {
            Helper.LogError(e.ToString());
        }
        finally
        {
            Clear();
            ClientSocket = null;
        }
    }


    /// <summary>
    /// 跨服断线离开房间
    /// </summary>
    public void CrossServerQuit()
    {
        // Same steps as Quit, kept as a separate entry point for leaving a cross-server room.
        try
        {
            State = NetState.Null;
            IsConnecting = false;
            if (ClientSocket == null)
                return;
            if (ClientSocket.Connected)
            {
                ClientSocket.Shutdown(SocketShutdown.Both);
                ClientSocket.Disconnect(false);
            }
            Clear();
            ClientSocket.Close();
            ClientSocket = null;
        }
        catch (Exception e)
        {
            Helper.LogError(e.ToString());
        }
        finally
        {
            Clear();
            ClientSocket = null;
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread. The receive loop is started only after EndConnect succeeds;
    /// IsConnecting is cleared on every path so callers can stop waiting.
    /// </summary>
    void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            ClientSocket.EndConnect(ar);
            if (IsConnect())
            {
                State = NetState.Connected;
                ReceiveAsync();
                Helper.LogError("Socket 连接上了: " + Ip);
            }
            else
            {
                Helper.LogError("没有连接上服务器！");
                State = NetState.UnConnected;
            }
            IsConnecting = false;
        }
        catch (Exception e)
        {
            State = NetState.Error;
            IsConnecting = false;
            Helper.LogError(e.ToString());
        }
    }


    /// <summary>
    /// 异步接收消息
    /// </summary>
    void ReceiveAsync()
    {
        // Starts the first receive; each later receive is re-armed from ReceiveCallback.
        try
        {
            ClientSocket.BeginReceive(RecvBuff, 0, RecvBuff.Length, SocketFlags.None, ReceiveCallback, ClientSocket);
        }
        catch (Exception e)
        {
            Helper.LogError(e.ToString());
        }
    }

    /// <summary>
    /// A zero-length read means the peer closed the stream, so the socket is closed and the loop
    /// ends. The ClientSocket null check after ReadData is needed because ReadData can call Quit on
    /// a bad length, which nulls the socket. The received flag keeps the catch block from calling
    /// EndReceive twice.
    /// </summary>
    void ReceiveCallback(IAsyncResult ar)
    {
        bool received = false;
        try
        {
            if (ClientSocket == null)
            {
                Helper.LogError("ReceiveCallback. ClientSocket is null");
                return;
            }
            if (!ClientSocket.Connected)
            {
                Helper.LogError((this is GameNet) + " ： ClientSocket is unConnected.");
                State = NetState.Null;
                return;
            }
            int len = ClientSocket.EndReceive(ar);
            received = true;
            if (len > 0)
            {
                msgTotalBytes += (ulong)len;
                ReadData(len);
                if (ClientSocket == null)
                {
                    return;
                }
                ClientSocket.BeginReceive(RecvBuff, 0, RecvBuff.Length, SocketFlags.None, ReceiveCallback, ClientSocket);
            }
            else
            {
                Helper.LogError((this is GameNet) + " This ClientSocket is close.");
                ClientSocket.Close();
            }
        }
        catch (Exception e)
        {
            if (ClientSocket != null && !received)
            {
                ClientSocket.EndReceive(ar);
            }
            Helper.LogError((this is GameNet) + " Exception " + e);
            Helper.Log(e.ToString());
        }
    }

    /// <summary>
    /// Bytes left over from the previous ReadData call that did not yet form a whole frame; they
    /// are put in front of the next chunk.
    /// </summary>
    List<byte> oldBytes = new List<byte>(2);
    /// <summary>
    /// Each frame is a 4-byte big-endian body length followed by that many bytes, and the whole
    /// frame, prefix included, is enqueued. Example: 20 bytes arrive starting 00 00 00 06, so a
    /// 10-byte frame is enqueued and 10 bytes remain. If those start 00 00 00 08, then 10 - 4 &lt;
    /// 8 and all 10 bytes go to oldBytes. A following 2-byte chunk makes 12 bytes, 12 - 4 == 8, and
    /// the frame is enqueued.
    /// </summary>
    public void ReadData(int len)
    {
        RecvCache = new byte[len];
        Array.Copy(RecvBuff, 0, RecvCache, 0, len);
        if (oldBytes.Count > 0)
        {
            oldBytes.AddRange(RecvCache);
            RecvCache = oldBytes.ToArray();
            oldBytes = new List<byte>(2);
        }

        CacheIndex = 0;
        while (true)
        {
            //body长度
            if (RecvCache.Length < ConstLenght)
            {
                // Fewer than 8 bytes cannot hold a length plus the 4 bytes ReadHeadReverse
                // touches, so the whole remainder waits for more data.
                byte[] msg = new byte[RecvCache.Length];
                Array.Copy(RecvCache, CacheIndex, msg, 0, msg.Length);
                oldBytes.AddRange(msg);
                Helper.Log("The length is too short. length: " + cacheLength);
                return;
            }

            // CacheIndex is always 0 here, because the split branch below rebuilds RecvCache from
            // the remainder and resets it.
            int bodyLen = ((RecvCache[CacheIndex + 3]) & 0xFF) | (((RecvCache[CacheIndex + 2]) & 0xFF) << 8) |
                 (((RecvCache[CacheIndex + 1] & 0xFF) << 16)) |
                 (((RecvCache[CacheIndex]) & 0xFF) << 24);

            // Rejects bodies shorter than 4 bytes, including negative values from a set top bit.
            // The stream cannot be resynchronised after that, so the carry-over is dropped and the
            // connection is closed.
            if (bodyLen < ConstLenght - HeadSize)
            {
                Helper.LogError("Invalid packet length: " + bodyLen);
                oldBytes = new List<byte>(2);
                Quit();
                return;
            }

            // Incomplete frame: the whole cache, not just the body, is kept so the length prefix
            // is read again next time.
            if (RecvCache.Length - HeadSize < bodyLen)
            {
                byte[] dataBuffCacheTemp = new byte[RecvCache.Length];
                Array.Copy(RecvCache, CacheIndex, dataBuffCacheTemp, 0, dataBuffCacheTemp.Length);
                oldBytes.AddRange(dataBuffCacheTemp);
                return;
            }
            else if (RecvCache.Length - HeadSize == bodyLen)
            {
                // Exactly one frame is left, so the loop ends with nothing carried over.
                dataBuff = new byte[RecvCache.Length];
                Array.Copy(RecvCache, CacheIndex, dataBuff, 0, RecvCache.Length);
                SaveQueueMsg(dataBuff);
                break;
            }
            else if (RecvCache.Length - HeadSize > bodyLen)
            {
                // More than one frame: only the first bodyLen + 4 bytes are enqueued.
                dataBuff = new byte[bodyLen + HeadSize];
                Array.Copy(RecvCache, CacheIndex, dataBuff, 0, (bodyLen + HeadSize));
                SaveQueueMsg(dataBuff);
                // Moves past the frame just queued so the remainder can be copied into a fresh
                // RecvCache starting at index 0.
                CacheIndex += bodyLen + (int)HeadSize;
                //缓存剩下的数据
                byte[] buffTemp = new byte[RecvCache.Length - CacheIndex];
                Array.Copy(RecvCache, CacheIndex, buffTemp, 0, buffTemp.Length);
                RecvCache = new byte[buffTemp.Length];
                Array.Copy(buffTemp, 0, RecvCache, 0, buffTemp.Length);
                CacheIndex = 0;
            }

        }
    }

    /// <summary>
    /// Runs on the socket callback thread; NetManager's queue is where frames cross over to whoever
    /// dequeues them.
    /// </summary>
    void SaveQueueMsg(byte[] buff)
    {
        CmdInfo cmd = new CmdInfo(ReadHeadReverse(buff));
        UnitySingleton<NetManager>.Instance.EnqueueMsg(cmd);
    }

    /// <summary>
    /// Reverses bytes 4..7 of the frame in place (the first 4 body bytes) and returns the same
    /// array. The frame is at least 8 bytes because ReadData rejects bodies under 4.
    /// </summary>
    public byte[] ReadHeadReverse(byte[] buff)
    {
        byte[] headBytes = new byte[4];
        Array.Copy(buff, 4, headBytes, 0, headBytes.Length);
        Array.Reverse(headBytes);
        Array.Copy(headBytes, 0, buff, 4, headBytes.Length);
        return buff;
    }

    /// <summary>
    /// Copies dataSize bytes of dataBuff from offset, advances offset past them and marks the body
    /// as consumed (buffState = 0).
    /// </summary>
    public byte[] ReadBody(ref int offset)
    {
        byte[] bodyBytes = new byte[dataSize];
        Array.Copy(dataBuff, offset, bodyBytes, 0x0, dataSize);
        offset += dataSize;
        buffState = 0;
        return bodyBytes;
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="buff">发送的字节数组</param>
    void Send(byte[] buff, int length)
    {
        // The early return happens only when the current scene name contains "map". Otherwise the
        // send is still attempted, and any exception is logged and leads to Quit.
        if (ClientSocket == null || !ClientSocket.Connected)
        {
            if (UnitySingleton<SceneManager>.Instance.CurrentScene.IndexOf("map") != -1)
            {
                Helper.LogError("ClientSocket is null or ClientSocket unConnected.");
                return;
            }
        }
        // The lock serialises senders on this instance, and each one waits on sendDone before
        // releasing it. The buffer goes out unchanged; the length argument is not used.
        lock (this)
        {
            try
            {
                byte[] array = buff;
                ClientSocket.BeginSend(array, 0, array.Length, SocketFlags.None, new AsyncCallback(SendCallback), ClientSocket);
                sendDone.WaitOne();
            }
            catch (Exception e)
            {
                Helper.LogError(e.Message);
                Quit();
            }
        }
    }

    /// <summary>
    /// Takes the first two bytes as p1 and p2, builds key = p1 * 1000 + p2 and returns [length +
    /// 2][key][bytes 2..end]. Both ints use machine byte order. Example: input {3, 7, a, b} with
    /// length 4 gives int 6, int 3007, then a, b, for 10 bytes in all.
    /// </summary>
    private byte[] CharToIntAtBytes(byte[] buffState, int length)
    {
        byte p1 = buffState[0];
        byte p2 = buffState[1];
        int key = p1 * 1000 + p2;
        byte[] buff = new byte[buffState.Length + 6];
        BitConverter.GetBytes(length + 2).CopyTo(buff, 0);
        BitConverter.GetBytes(key).CopyTo(buff, 4);
        for (int i = 2; i < buffState.Length; i++)
        {
            buff[i + 6] = buffState[i];
        }
        return buff;
    }


    /// <summary>
    /// Builds an outgoing packet as a 4-byte flags/length word plus the payload, padded to 8-byte
    /// blocks. The result goes to the caller and is not sent from here.
    /// </summary>
    byte[] SendData(byte[] buff, int length)
    {
        byte[] buffTemp;
        uint flags;
        uint crc = 0;
        int utlen = length + 4;
        // Rounds up to a multiple of 8 so the block loop covers every byte. Example: length 10
        // gives 14, which rounds to 16, so TimesCount is 2.
        utlen = (utlen + 7) & ~7;
        buffTemp = new byte[utlen];
        // The stored length is the padded size minus the header (12 in the example). crc is 0, so
        // only the ENC flag is added on the next line.
        flags = (uint)(utlen - 4) | crc;
        flags |= PACKET_FLAG_ENC;
        BitConverter.GetBytes(flags).CopyTo(buffTemp, 0);
        buff.CopyTo(buffTemp, 4);
        int TimesCount = utlen / 8;
        // The login phase encrypts each 8-byte block with the RC5 key built from loginkey. After
        // that, XOR4 is applied only once the gateway is marked initialised; otherwise the padded
        // buffer is returned as is.
        if (bLoginSend)
        {
            MyRC5Key rc5RwKey;
            byte[] keyTemp = new byte[16];
            keyTemp = GetKey(loginkey, 16);
            rc5RwKey = MyRC5.RC5_32_set_key(keyTemp);
            keyTemp = null;
            for (int i = 0; i < TimesCount; i++)
            {
                MyRC5.RC5_32_encrypt(ref buffTemp, i * 8, rc5RwKey);
            }
        }
        else
        {
            if (bGatewayInitOK)
            {
                MyRC5.XOR4_encrypt(ref buffTemp, utlen, xorKey);
            }
        }

        return buffTemp;
    }

    public void SendNoCRC(byte[] buff)
    {
        Send(buff, buff.Length);
    }

    public void Send(byte[] buff)
    {
        Send(buff, buff.Length);
    }




    /// <summary>
    /// EndSend's byte count is added to msgTotalBytes. The finally block sets sendDone even when
    /// EndSend throws, so Send is not left waiting.
    /// </summary>
    void SendCallback(IAsyncResult ar)
    {
        try
        {
            SocketError errorCode;
            int length = ClientSocket.EndSend(ar, out errorCode);
            msgTotalBytes += (ulong)length;
            TestLog.Print("Socket Send: " + errorCode + ". send bytes: " + length);
        }
        catch (Exception e)
        {
            TestLog.Print("Exception SendCallback: " + e.Data);
        }
        finally
        {
            sendDone.Set();
        }
    }


    /// <summary>
    /// Replaces loginkey with the 16-byte table below, which the RC5 paths in SendData, ReadHeadOld
    /// and ReadBodyOld then use.
    /// </summary>
    public void SetUseLoginServerFirstKey()
    {
        loginkey.Clear();
        byte[] bytes = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        for (int i = 0; i < 16; i++)
        {
            loginkey.Add(bytes[i]);
        }
    }

    /// <summary>
    /// Fills loginkey from its own 16-byte table, the same way as the login-server variant.
    /// </summary>
    public void SetUseGatewayServerFirstKey()
    {
        loginkey.Clear();
        byte[] bytes = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        for (int i = 0; i < 16; i++)
        {
            loginkey.Add(bytes[i]);
        }
    }

    /// <summary>
    /// Copies at most len bytes; if origin is shorter, the remaining positions keep their default
    /// value.
    /// </summary>
    byte[] GetKey(List<byte> origin, int len)
    {
        byte[] bytes = new byte[len];
        for (int i = 0; i < len; i++)
        {
            if (i >= origin.Count)
                break;
            bytes[i] = origin[i];
        }
        return bytes;
    }


    /// <summary>
    /// Reads a body from RecvBuff after ReadHeadOld has set encryption and dataSize has been set.
    /// dataSize counts 4 bytes that are not returned. Encrypted bodies are read in whole 8-byte
    /// blocks, decoded, then cut back to dataLen. Returns null when offset + dataLen passes
    /// recvBuffSize.
    /// </summary>
    public byte[] ReadBodyOld(int offset)
    {
        int dataLen = dataSize - 4;
        if (offset + dataLen > recvBuffSize)
        {
            Helper.LogError("长度不足.  offset:" + offset + " .dataSize:" + dataSize + " .recvBuffSize:" + recvBuffSize);
            return null;
        }
        byte[] buff = null;
        byte[] msg = new byte[dataLen];
        int count = 0;
        // Mode 1 matches ReadHeadOld's RC5 header path, and mode 2 its XOR4 path. Example: dataLen
        // 13 reads 16 bytes and decrypts 2 blocks.
        if (encryption == 1)
        {
            count = (dataLen + 7) & ~7;
            buff = new byte[count];
            Array.Copy(RecvBuff, offset, buff, 0, count);
            int TimesCount = count / 8;
            MyRC5Key rc5RwKey = new MyRC5Key();
            byte[] keyTemp = new byte[16];
            keyTemp = GetKey(loginkey, 16);
            rc5RwKey = MyRC5.RC5_32_set_key(keyTemp);
            keyTemp = null;
            for (int i = 0; i < TimesCount; i++)
            {
                MyRC5.RC5_32_decrypt(ref buff, i * 8, rc5RwKey);
            }
        }
        else if (encryption == 2)
        {
            // ReadHeadOld sets mode 2 only when bGatewayInitOK is true, so buff is filled whenever
            // this branch is reached from it.
            if (bGatewayInitOK)
            {
                count = (dataLen + 7) & ~7;
                buff = new byte[count];
                Array.Copy(RecvBuff, offset, buff, 0, count);
                MyRC5.XOR4_encrypt(ref buff, count, xorKey);
            }
        }
        else
        {
            Array.Copy(RecvBuff, offset, msg, 0, dataLen);
            return msg;
        }
        // Drops the padding added by rounding up to 8.
        Array.Copy(buff, 0, msg, 0, dataLen);
        buff = null;
        return msg;
    }

    /// <summary>
    /// Decodes the first 8-byte block in place (RC5 while bLoginRecv, XOR4 once the gateway is
    /// initialised, otherwise plain). It splits the first word into flags and length and keeps
    /// bytes 4..7 in DataTemp. ReadBodyOld relies on the encryption mode recorded here.
    /// </summary>
    public int ReadHeadOld(int offset, out uint flags)
    {
        byte[] buff = new byte[8];
        Array.Copy(RecvBuff, offset, buff, 0, 8);
        encryption = 0;
        if (bLoginRecv == true)
        {
            encryption = 1;
            MyRC5Key rc5RwKey = new MyRC5Key();

            byte[] keyTemp = new byte[16];
            keyTemp = GetKey(loginkey, 16);
            rc5RwKey = MyRC5.RC5_32_set_key(keyTemp);
            keyTemp = null;
            MyRC5.RC5_32_decrypt(ref buff, 0, rc5RwKey);
        }
        else
        {
            if (bGatewayInitOK)
            {
                MyRC5.XOR4_encrypt(ref buff, 8, xorKey);
                encryption = 2;
            }
        }

        // Machine-endian read, matching BitConverter.GetBytes in SendData. Example: 0x8000000C
        // gives flags 0x80000000 and len 12.
        uint len = BitConverter.ToUInt32(buff, 0);

        flags = (uint)(len & 0xffff0000);
        len = (uint)len & PACKET_MAX_SIZE;

        // Marks that a header has been read and a body is expected next; ReadBody sets it back to
        // 0.
        buffState = 1;
        Array.Copy(buff, 4, DataTemp, 0, 4);
        Helper.Log("Next Msg:[" + (++getIndex) + "]. this msg len is:　" + len);
        return (int)len;
    }

    /// <summary>
    /// Only checks the connection and, if it is down, logs and asks UIManager for a tip; it sends
    /// nothing.
    /// </summary>
    void SendTest(byte[] buff, int length)
    {
        if (ClientSocket == null || !ClientSocket.Connected)
        {
            Helper.LogError("ClientSocket is null or ClientSocket unConnected.");
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
            return;
        }
    }

    #endregion
}

/// <summary>
/// ReceiveCallback logs `this is GameNet`, which tells this connection apart from LoginNet in the
/// logs.
/// </summary>
public class GameNet : BaseNet
{
    public GameNet()
    {
    }
}

/// <summary>
/// Adds nothing to BaseNet; the separate type tells the login connection apart from GameNet.
/// </summary>
public class LoginNet : BaseNet
{
    public LoginNet()
    {
    }
}

public class NetBuffer
{
    public NetBuffer()
    {
    }
}
