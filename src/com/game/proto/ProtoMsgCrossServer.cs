/*
 * Defines protobuf-net wire contracts for city war notices and for moving a player between a
 * normal server and a cross server: entering, handing player data over, quitting, and logging back
 * in. Every class carries the same header at tags 1 to 3: a msgID enum preset to its own message
 * kind, plus the sendFrom and sendTo longs. Its own payload follows from tag 4 on, and each class
 * keeps unrecognised fields in an extension slot. Request and reply pairs put their type field
 * (crossType or quitType) at tag 4 in both classes. The classes hold data only and do no
 * validation of ids, codes or strings.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.game.proto
{
  #region proto request/response messages

  #region city war
  
  //投递  ResCityWarRankListMessage
  [ProtoContract(Name = @"ResCityWarRankListMessage")]
  [Serializable]
  public class ResCityWarRankListMessage : IExtensible
  {
    /// <summary>
    /// The initializer is what a receiver sees whenever msgID is absent from the bytes, because
    /// protobuf-net runs the constructor before reading any field.
    /// </summary>
    private Protos_CityWar _msgID = Protos_CityWar.ResCityWarRankList;
    /// <summary>
    /// Because DefaultValue matches the initializer, an unchanged msgID is never written. With both
    /// ids left at zero and the list empty, this message serializes to zero bytes, so the kind
    /// comes from the class the bytes are read into, not from the payload.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResCityWarRankList)]
    public Protos_CityWar msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Zero means unset: with DefaultValue(0) a zero id is skipped on the wire and reads back as
    /// zero, so zero cannot be told apart from not sent.
    /// </summary>
    private long _sendFrom = default(long);
    /// <summary>
    /// TwosComplement stores the long as a plain varint, so small positive ids are short but any
    /// negative id, such as -1, takes ten bytes; switching to ZigZag would change the encoding and
    /// no longer match peers reading it this way.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    /// <summary>
    /// Same zero-means-unset rule as sendFrom; the two ids are independent and nothing in this
    /// class relates them.
    /// </summary>
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    /// <summary>
    /// Readonly with a getter only, so protobuf-net fills this existing list in place;
    /// deserializing into an instance that already holds entries appends to them rather than
    /// replacing them.
    /// </summary>
    private readonly List<CityWarMemberInfo> _tradehurtlist = new List<CityWarMemberInfo>();
    /// <summary>
    /// Repeated field 4 of nested CityWarMemberInfo messages, written one entry per element; an
    /// empty list writes nothing and reads back as an empty list, never null.
    /// </summary>
    [ProtoMember(4, Name = @"tradehurtlist", DataFormat = DataFormat.Default)]
    public List<CityWarMemberInfo> tradehurtlist
    {
      // No setter: the list instance is fixed for the object's life, so callers add to it rather
      // than assign a new one.
      get { return _tradehurtlist; }
    }
    /// <summary>
    /// Holds any fields whose tags this class does not declare, so a message from a peer with extra
    /// fields survives a read and re-write intact.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit interface member called by protobuf-net; with createIfMissing false it returns the
    /// slot as it is, which stays null until undeclared data arrives.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  //投递  ResCityWarOverMessage
  [ProtoContract(Name = @"ResCityWarOverMessage")]
  [Serializable]
  public class ResCityWarOverMessage : IExtensible
  {
    /// <summary>
    /// Same header as the rank list message but with no payload. Only the preset kind distinguishes
    /// it, and that kind is not on the wire unless changed, so the class chosen at read time
    /// decides what the message is.
    /// </summary>
    private Protos_CityWar _msgID = Protos_CityWar.ResCityWarOver;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResCityWarOver)]
    public Protos_CityWar msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  //投递  ResCityWarStartMessage
  [ProtoContract(Name = @"ResCityWarStartMessage")]
  [Serializable]
  public class ResCityWarStartMessage : IExtensible
  {
    /// <summary>
    /// Header only, like the over message; this and ReqCityWarStartMessage differ in their preset
    /// msgID alone, so both read identically from the same bytes.
    /// </summary>
    private Protos_CityWar _msgID = Protos_CityWar.ResCityWarStart;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResCityWarStart)]
    public Protos_CityWar msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  //投递  ReqCityWarStartMessage
  [ProtoContract(Name = @"ReqCityWarStartMessage")]
  [Serializable]
  public class ReqCityWarStartMessage : IExtensible
  {
    /// <summary>
    /// Presets the request kind; otherwise this class matches ResCityWarStartMessage field for
    /// field.
    /// </summary>
    private Protos_CityWar _msgID = Protos_CityWar.ReqCityWarStart;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ReqCityWarStart)]
    public Protos_CityWar msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  //投递  ReqCrossServerMessage
  [ProtoContract(Name = @"ReqCrossServerMessage")]
  [Serializable]
  public class ReqCrossServerMessage : IExtensible
  {
    /// <summary>
    /// Uses the Protos_CrossServer enum instead of Protos_CityWar, but the header tags stay 1 to 3,
    /// so sendFrom and sendTo sit at the same tags in both groups.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ReqCrossServer;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ReqCrossServer)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _crossType;
    /// <summary>
    /// IsRequired with no DefaultValue means crossType is always written, even as zero. A zero
    /// value still costs two bytes, 0x20 0x00: the key for field 4 as a varint ((4 &lt;&lt; 3) | 0
    /// = 32) followed by the value.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"crossType", DataFormat = DataFormat.TwosComplement)]
    public int crossType
    {
      get { return _crossType; }
      set { _crossType = value; }
    }
    /// <summary>
    /// Starts as the empty string so readers see "" rather than null when the field is absent; with
    /// DefaultValue("") an empty value is not written at all.
    /// </summary>
    private string _other = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default), DefaultValue("")]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //下发	ResCrossServerMessage
  [ProtoContract(Name = @"ResCrossServerMessage")]
  [Serializable]
  public class ResCrossServerMessage : IExtensible
  {
    /// <summary>
    /// Reply paired with ReqCrossServerMessage: crossType keeps tag 4 in both, and crossResult at
    /// tag 5 takes the slot the request uses for other, which moves to tag 6 here.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ResCrossServer;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ResCrossServer)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _crossType;
    [ProtoMember(4, IsRequired = true, Name=@"crossType", DataFormat = DataFormat.TwosComplement)]
    public int crossType
    {
      get { return _crossType; }
      set { _crossType = value; }
    }
    /// <summary>
    /// A zero result is omitted on the wire, so a zero code and a missing code read back the same;
    /// the meaning of each number is not defined in this class.
    /// </summary>
    private int _crossResult = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"crossResult", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int crossResult
    {
      get { return _crossResult; }
      set { _crossResult = value; }
    }
    private string _other = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default), DefaultValue("")]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //投递	NPCrossServerMessage
  [ProtoContract(Name = @"NPCrossServerMessage")]
  [Serializable]
  public class NPCrossServerMessage : IExtensible
  {
    /// <summary>
    /// Carries a player's serialized state as opaque bytes together with a version string from the
    /// sending normal server.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.NPCrossServer;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.NPCrossServer)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _crossType;
    [ProtoMember(4, IsRequired = true, Name=@"crossType", DataFormat = DataFormat.TwosComplement)]
    public int crossType
    {
      get { return _crossType; }
      set { _crossType = value; }
    }
    /// <summary>
    /// No initializer, so playerData is null until set; the bytes go out as one length-delimited
    /// field and this class never parses them.
    /// </summary>
    private byte[] _playerData;
    [ProtoMember(5, IsRequired = true, Name=@"playerData", DataFormat = DataFormat.Default)]
    public byte[] playerData
    {
      get { return _playerData; }
      set { _playerData = value; }
    }
    /// <summary>
    /// Required string with no default or initializer, so it stays null until assigned, unlike
    /// other, which starts empty.
    /// </summary>
    private string _normalServerVersion;
    [ProtoMember(6, IsRequired = true, Name=@"normalServerVersion", DataFormat = DataFormat.Default)]
    public string normalServerVersion
    {
      get { return _normalServerVersion; }
      set { _normalServerVersion = value; }
    }
    private string _other = string.Empty;
    [ProtoMember(7, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default), DefaultValue("")]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  //投递    PNCrossServerMessage
  [ProtoContract(Name = @"PNCrossServerMessage")]
  [Serializable]
  public class PNCrossServerMessage : IExtensible
  {
    /// <summary>
    /// Richest of the cross-server messages: besides the result it carries a player id and name, a
    /// token and a nested ServerInfo, all optional.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.PNCrossServer;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.PNCrossServer)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _crossType;
    [ProtoMember(4, IsRequired = true, Name=@"crossType", DataFormat = DataFormat.TwosComplement)]
    public int crossType
    {
      get { return _crossType; }
      set { _crossType = value; }
    }
    private int _crossResult = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"crossResult", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int crossResult
    {
      get { return _crossResult; }
      set { _crossResult = value; }
    }
    /// <summary>
    /// Tag 6 here but tag 5 in the two login requests; tag numbers are scoped to each message, so a
    /// field with the same name is not interchangeable between classes on the wire.
    /// </summary>
    private long _playerid = default(long);
    [ProtoMember(6, IsRequired = false, Name = @"playerid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private string _playername = string.Empty;
    [DefaultValue("")]
    [ProtoMember(7, IsRequired = false, Name = @"playername", DataFormat = DataFormat.Default)]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }
    /// <summary>
    /// Optional here with an empty default, whereas both login requests mark token as required at
    /// tag 4, so an empty token in this message is simply not sent.
    /// </summary>
    private string _token = string.Empty;
    [DefaultValue("")]
    [ProtoMember(8, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private string _other = string.Empty;
    [ProtoMember(9, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default), DefaultValue("")]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    /// <summary>
    /// Nested ServerInfo message; null is the default and is not written, and after a read it stays
    /// null unless the sender included one.
    /// </summary>
    private ServerInfo _serverInfo;
    [ProtoMember(10, IsRequired = false, Name=@"serverInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ServerInfo serverInfo
    {
      get { return _serverInfo; }
      set { _serverInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //投递    ReqQuitCrossServerMessage
  [ProtoContract(Name = @"ReqQuitCrossServerMessage")]
  [Serializable]
  public class ReqQuitCrossServerMessage : IExtensible
  {
    /// <summary>
    /// Quit request; quitType at tag 4 is required like crossType in the enter request, so a zero
    /// quit type is still sent.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ReqQuitCrossServer;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ReqQuitCrossServer)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _quitType;
    [ProtoMember(4, IsRequired = true, Name=@"quitType", DataFormat = DataFormat.TwosComplement)]
    public int quitType
    {
      get { return _quitType; }
      set { _quitType = value; }
    }
    private string _other = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default), DefaultValue("")]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  //下发	ResQuitCrossServerMessage
  [ProtoContract(Name = @"ResQuitCrossServerMessage")]
  [Serializable]
  public class ResQuitCrossServerMessage : IExtensible
  {
    /// <summary>
    /// Reply to the quit request: it repeats quitType at tag 4 and adds quitResult at tag 5, with
    /// other moved to tag 6.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ResQuitCrossServer;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ResQuitCrossServer)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _quitType;
    [ProtoMember(4, IsRequired = true, Name=@"quitType", DataFormat = DataFormat.TwosComplement)]
    public int quitType
    {
      get { return _quitType; }
      set { _quitType = value; }
    }
    /// <summary>
    /// A zero quitResult is not serialized and reads back as zero, the same as an absent one.
    /// </summary>
    private int _quitResult = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"quitResult", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int quitResult
    {
      get { return _quitResult; }
      set { _quitResult = value; }
    }
    private string _other = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default), DefaultValue("")]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //投递	ReqBackNormalServerLoginMessage
  [ProtoContract(Name = @"ReqBackNormalServerLoginMessage")]
  [Serializable]
  public class ReqBackNormalServerLoginMessage : IExtensible
  {
    /// <summary>
    /// Login back on the normal server. token and playerid are both required and have no
    /// initializer, so token is null and playerid zero until set.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ReqBackNormalServerLogin;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ReqBackNormalServerLogin)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private string _token;
    [ProtoMember(4, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Encoded as a plain varint like the header ids; being required, even a zero playerid is
    /// written as field 5.
    /// </summary>
    private long _playerid;
    [ProtoMember(5, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
    public long playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private string _other = string.Empty;
    [DefaultValue("")]
    [ProtoMember(6, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default)]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  //下发  ResBackNormalServerLoginMessage
  [ProtoContract(Name = @"ResBackNormalServerLoginMessage")]
  [Serializable]
  public class ResBackNormalServerLoginMessage : IExtensible
  {
    /// <summary>
    /// Unlike the other replies, the outcome here is a required result at tag 4, so it is present
    /// on the wire even when zero.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ResBackNormalServerLogin;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ResBackNormalServerLogin)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private int _result;
    [ProtoMember(4, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _other = string.Empty;
    [DefaultValue("")]
    [ProtoMember(5, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default)]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //投递	ReqCrossServerLoginMessage
  [ProtoContract(Name = @"ReqCrossServerLoginMessage")]
  [Serializable]
  public class ReqCrossServerLoginMessage : IExtensible
  {
    /// <summary>
    /// Uses the same token and playerid tags as ReqBackNormalServerLoginMessage and adds a required
    /// crossType at tag 6, which pushes other to tag 7. Either class can read the other's token and
    /// playerid from the same bytes.
    /// </summary>
    private Protos_CrossServer _msgID = Protos_CrossServer.ReqCrossServerLogin;
    [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ReqCrossServerLogin)]
    public Protos_CrossServer msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sendFrom = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendFrom
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    private string _token;
    [ProtoMember(4, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private long _playerid;
    [ProtoMember(5, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
    public long playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    /// <summary>
    /// Required, so a zero crossType is still written as the two bytes 0x30 0x00, the key for field
    /// 6 ((6 &lt;&lt; 3) | 0 = 48) followed by the value.
    /// </summary>
    private int _crossType;
    [ProtoMember(6, IsRequired = true, Name=@"crossType", DataFormat = DataFormat.TwosComplement)]
    public int crossType
    {
      get { return _crossType; }
      set { _crossType = value; }
    }
    private string _other = string.Empty;
    [DefaultValue("")]
    [ProtoMember(7, IsRequired = false, Name = @"other", DataFormat = DataFormat.Default)]
    public string other
    {
      get { return _other; }
      set { _other = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion
}
