/*
 * Defines protobuf-net message contracts for requesting and returning lists of titles,
 * achievements and dyns, for toggling a title's display and for claiming awards, plus the record
 * types those messages carry. Each Req and Res class stamps its own msgID from Protos_Title or
 * Protos_Test through a field initializer, so a freshly built object already identifies itself
 * before any property is set. Response classes embed TitleInfo, AchInfo, DynInfo and DynAward
 * either as a single settable reference or in get-only lists that the deserializer fills in place.
 * Every class keeps an IExtension slot so fields this contract does not declare are held and
 * written back when the object is re-serialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace com.game.proto
{
  /// <summary>
  /// Carries a token, a user ID and a player name, all marked required, so protobuf-net writes them
  /// even when they hold empty or zero values; only msgID is optional. Its msgID comes from
  /// Protos_Test, while every other request and response here uses Protos_Title.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ReqTestMessage")]
  public class ReqTestMessage : ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required string, written under tag 2 with the Default (length-prefixed UTF-8) format.
    /// </summary>
    private string _token;
    /// <summary>
    /// A long encoded with TwosComplement as a plain varint: 42 takes one byte, while any negative
    /// value takes ten.
    /// </summary>
    private long _userID;
    private string _playerName;
    /// <summary>
    /// The initializer and the DefaultValue on msgID name the same member, and both are needed:
    /// protobuf-net leaves an optional field off the wire when it equals its DefaultValue, and the
    /// receiver relies on the initializer to restore it. Example: a new ReqTestMessage serializes
    /// without field 1, and a fresh instance on the receiving side still reads ReqTest. If the two
    /// ever differed, a message set to the DefaultValue member would decode as the initializer's
    /// member.
    /// </summary>
    private Protos_Test _msgID = Protos_Test.ReqTest;

    /// <summary>
    /// Tag 1 is the field's identity on the wire; the Name string only affects schema naming, so
    /// renaming the property is harmless, but renumbering the tag breaks compatibility with every
    /// peer.
    /// </summary>
    [DefaultValue(Protos_Test.ReqTest), ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public Protos_Test msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = ProtoBuf.DataFormat.Default)]
    public string token 
    {
      get { return _token; }
      set { _token = value; }
    }

    [ProtoMember(3, IsRequired = true, Name=@"userID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long userID 
    {
      get { return _userID; }
      set { _userID = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"playerName", DataFormat = ProtoBuf.DataFormat.Default)]
    public string playerName 
    {
      get { return _playerName; }
      set { _playerName = value; }
    }

    /// <summary>
    /// Lazily holds fields this contract does not declare, so a message decoded from a peer with a
    /// larger schema can be re-serialized without dropping them.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference;
    /// Extensible.GetExtensionObject allocates the store only when createIfMissing is true and
    /// otherwise may return null.
    /// </summary>
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Every field is optional with a zero or enum default, so a request whose properties all keep
  /// their initial values encodes to zero bytes: msgID equals ReqTitles, and sendFrom, sendTo and
  /// titileType are all 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ReqTitlesMessage")]
  public class ReqTitlesMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private int _titileType;
    private Protos_Title _msgID = Protos_Title.ReqTitles;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ReqTitles)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    /// <summary>
    /// A zero sendFrom is omitted on write and reads back as zero, so the receiver cannot tell an
    /// explicit zero from a missing field.
    /// </summary>
    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    /// <summary>
    /// An int with TwosComplement: 3 encodes as one byte after the tag, and -1 as ten bytes,
    /// because negative ints are sign-extended to 64 bits.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"titileType", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int titileType 
    {
      get { return _titileType; }
      set { _titileType = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All four fields are required, so a false show or a zero time is still written on every
  /// serialization. ResTitlesMessage carries a list of these records, and ResShowOrHideTitleMessage
  /// carries one.
  /// </summary>
  [Serializable, ProtoContract(Name=@"TitleInfo")]
  public class TitleInfo : ProtoBuf.IExtensible
  {
    
    private int _titleid;
    private bool _show;
    private long _recvTime;
    private long _effectiveTime;

    [ProtoMember(1, IsRequired = true, Name=@"titleid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int titleid 
    {
      get { return _titleid; }
      set { _titleid = value; }
    }

    /// <summary>
    /// A bool in Default format goes on the wire as a varint 0 or 1.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"show", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool show 
    {
      get { return _show; }
      set { _show = value; }
    }

    /// <summary>
    /// Both time fields are longs in TwosComplement varint form; a value near the top of the long
    /// range takes up to ten bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"recvTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long recvTime 
    {
      get { return _recvTime; }
      set { _recvTime = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"effectiveTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long effectiveTime 
    {
      get { return _effectiveTime; }
      set { _effectiveTime = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Optional scalars surround a repeated titles field at tag 6; del and isSendByLogin default to
  /// false, so they appear on the wire only when true.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ResTitlesMessage")]
  public class ResTitlesMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private bool _del;
    private int _titileType;
    private bool _isSendByLogin;
    /// <summary>
    /// Defaults to ResTitles; the omit-on-default rule described for ReqTestMessage applies to
    /// every msgID in this document.
    /// </summary>
    private Protos_Title _msgID = Protos_Title.ResTitles;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ResTitles)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [DefaultValue(default(bool)), ProtoMember(4, IsRequired = false, Name=@"del", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool del 
    {
      get { return _del; }
      set { _del = value; }
    }

    [DefaultValue(default(int)), ProtoMember(5, IsRequired = false, Name=@"titileType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int titileType 
    {
      get { return _titileType; }
      set { _titileType = value; }
    }
    
    /// <summary>
    /// Created once and exposed get-only: protobuf-net appends decoded entries to this existing
    /// instance instead of replacing it, so merging a payload into an object that already holds
    /// titles concatenates them. Example: an object holding 2 titles merged with a payload of 3
    /// ends with 5.
    /// </summary>
    private readonly List<TitleInfo> _titles = new List<TitleInfo>();
    /// <summary>
    /// Without IsPacked, each TitleInfo is written as its own length-delimited tag-6 record; an
    /// empty list writes nothing and still decodes to an empty list, never null.
    /// </summary>
    [ProtoMember(6, Name=@"titles", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<TitleInfo> titles
    {
      get { return _titles; }
    }

    /// <summary>
    /// Tag 7 comes after the list's tag 6; protobuf-net orders output by tag number, so where a
    /// property is declared in the class does not change the encoding.
    /// </summary>
    [DefaultValue(default(bool)), ProtoMember(7, IsRequired = false, Name=@"isSendByLogin", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool isSendByLogin 
    {
      get { return _isSendByLogin; }
      set { _isSendByLogin = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only titleid is required, so a request always carries a title ID even when it is zero, while
  /// the routing longs are dropped when zero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ReqShowOrHideTitleMessage")]
  public class ReqShowOrHideTitleMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private int _titleid;
    private Protos_Title _msgID = Protos_Title.ReqShowOrHideTitle;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ReqShowOrHideTitle)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"titleid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int titleid 
    {
      get { return _titleid; }
      set { _titleid = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// playerid and titleInfo are required; the nested TitleInfo is written as a length-delimited
  /// sub-message under tag 5, with its own four required fields inside.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ResShowOrHideTitleMessage")]
  public class ResShowOrHideTitleMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private long _playerid;
    private TitleInfo _titleInfo;
    private Protos_Title _msgID = Protos_Title.ResShowOrHideTitle;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ResShowOrHideTitle)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"playerid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long playerid 
    {
      get { return _playerid; }
      set { _playerid = value; }
    }

    /// <summary>
    /// Unlike the list properties, this reference has a setter and no initializer, so a freshly
    /// built message holds null here until a TitleInfo is assigned or decoded.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"titleInfo", DataFormat = ProtoBuf.DataFormat.Default)]
    public TitleInfo titleInfo 
    {
      get { return _titleInfo; }
      set { _titleInfo = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only id is required; finishNum, finishTime and awardTime default to zero and are omitted when
  /// zero. Example: an entry with id 7 and nothing else encodes as two bytes, the tag byte for
  /// field 1 followed by the varint 7.
  /// </summary>
  [Serializable, ProtoContract(Name=@"AchInfo")]
  public class AchInfo : ProtoBuf.IExtensible
  {
    
    private int _id;
    private int _finishNum;
    private long _finishTime;
    private long _awardTime;

    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int id 
    {
      get { return _id; }
      set { _id = value; }
    }

    [DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name=@"finishNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int finishNum 
    {
      get { return _finishNum; }
      set { _finishNum = value; }
    }

    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"finishTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long finishTime 
    {
      get { return _finishTime; }
      set { _finishTime = value; }
    }

    [DefaultValue(default(long)), ProtoMember(4, IsRequired = false, Name=@"awardTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long awardTime 
    {
      get { return _awardTime; }
      set { _awardTime = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// achType is required while the routing fields stay optional; ResAchsMessage and
  /// ResAchChangeMessage carry the same required achType field under tag 4.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ReqAchsMessage")]
  public class ReqAchsMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private int _achType;
    private Protos_Title _msgID = Protos_Title.ReqAchs;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ReqAchs)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    /// <summary>
    /// Attribute order differs from neighbouring properties but has no effect; only the tag, format
    /// and default values matter to the serializer.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"achType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int achType 
    {
      get { return _achType; }
      set { _achType = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"ResAchsMessage")]
  public class ResAchsMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private int _achType;
    private Protos_Title _msgID = Protos_Title.ResAchs;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ResAchs)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"achType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int achType 
    {
      get { return _achType; }
      set { _achType = value; }
    }
    
    /// <summary>
    /// Same get-only pattern as ResTitlesMessage.titles: decoded AchInfo records are appended one
    /// length-delimited tag-5 entry at a time, and an empty list writes nothing.
    /// </summary>
    private readonly List<AchInfo> _achs = new List<AchInfo>();
    [ProtoMember(5, Name=@"achs", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<AchInfo> achs
    {
      get { return _achs; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single AchInfo under tag 5 rather than a list, with achType required beside it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ResAchChangeMessage")]
  public class ResAchChangeMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private int _achType;
    /// <summary>
    /// No initializer, so the reference stays null until it is set or decoded.
    /// </summary>
    private AchInfo _ach;
    private Protos_Title _msgID = Protos_Title.ResAchChange;

    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ResAchChange)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"achType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int achType 
    {
      get { return _achType; }
      set { _achType = value; }
    }

    [ProtoMember(5, IsRequired = true, Name=@"ach", DataFormat = ProtoBuf.DataFormat.Default)]
    public AchInfo ach 
    {
      get { return _ach; }
      set { _ach = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Names one achievement through achType and achId, both required, so each is written even when
  /// zero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ReqAchAwardMessage")]
  public class ReqAchAwardMessage : ProtoBuf.IExtensible
  {
    
    private long _sendFrom;
    private long _sendTo;
    private int _achType;
    private int _achId;
    private Protos_Title _msgID = Protos_Title.ReqAchAward;

    [DefaultValue(Protos_Title.ReqAchAward), ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public Protos_Title msgID 
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long sendFrom 
    {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long sendTo 
    {
      get { return _sendTo; }
      set { _sendTo = value; }
    }

    [ProtoMember(4, IsRequired = true, Name=@"achType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int achType 
    {
      get { return _achType; }
      set { _achType = value; }
    }

    [ProtoMember(5, IsRequired = true, Name=@"achId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int achId 
    {
      get { return _achId; }
      set { _achId = value; }
    }

    private IExtension extensionObject;
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Same shape as ReqAchsMessage, keyed by a required dnyType instead of achType and stamped
    /// with ReqDyns.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqDynsMessage")]
    public class ReqDynsMessage : ProtoBuf.IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _dnyType;
        private Protos_Title _msgID = Protos_Title.ReqDyns;

        [DefaultValue(Protos_Title.ReqDyns), ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public Protos_Title msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"dnyType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int dnyType
        {
            get { return _dnyType; }
            set { _dnyType = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A reduced form of AchInfo: a required id and an optional finishNum that is left off the wire
    /// when zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DynInfo")]
    public class DynInfo : ProtoBuf.IExtensible
    {

        private int _id;
        private int _finishNum;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name = @"finishNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int finishNum
        {
            get { return _finishNum; }
            set { _finishNum = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// isGet is an int rather than a bool and is required, so a value of zero is written on the
    /// wire instead of being dropped.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DynAward")]
    public class DynAward : ProtoBuf.IExtensible
    {

        private int _id;
        private int _isGet;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"isGet", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int isGet
        {
            get { return _isGet; }
            set { _isGet = value; }
        }


        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds two get-only lists, dnys under tag 5 and dynAward under tag 7, around the required
    /// dnyValue at tag 6; both lists append on decode rather than being replaced.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResDynsMessage")]
    public class ResDynsMessage : ProtoBuf.IExtensible
    {

        private long _sendFrom;
        private long _sendTo;
        private int _dnyType;
        private int _dnyValue;
        private Protos_Title _msgID = Protos_Title.ResDyns;

        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(Protos_Title.ResDyns)]
        public Protos_Title msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }

        [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"dnyType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int dnyType
        {
            get { return _dnyType; }
            set { _dnyType = value; }
        }

        /// <summary>
        /// Elements are DynInfo records written one length-delimited tag-5 entry each; the list is
        /// never null, even when the payload has none.
        /// </summary>
        private readonly List<DynInfo> _dnys = new List<DynInfo>();
        [ProtoMember(5, Name = @"dnys", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<DynInfo> dnys
        {
            get { return _dnys; }
        }

        /// <summary>
        /// Required, so the value is written even when zero, unlike the optional sendFrom and
        /// sendTo.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"dnyValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int dnyValue
        {
            get { return _dnyValue; }
            set { _dnyValue = value; }
        }

        /// <summary>
        /// An empty list writes no tag-7 bytes, and a decoded message without awards still exposes
        /// an empty list rather than null.
        /// </summary>
        private readonly List<DynAward> _dynAward = new List<DynAward>();
        [ProtoMember(7, Name = @"dynAward", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<DynAward> dynAward
        {
            get { return _dynAward; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Names one award through dnyAwardId, its only required field; msgID and the routing longs are
    /// dropped from the wire when they keep their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqDynAwardMessage")]
    public class ReqDynAwardMessage : ProtoBuf.IExtensible
    {

        private long _sendFrom;
        private long _sendTo;
        private int _dnyAwardId;
        private Protos_Title _msgID = Protos_Title.ReqDynAward;

        [DefaultValue(Protos_Title.ReqDynAward), ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public Protos_Title msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"dnyAwardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int dnyAwardId
        {
            get { return _dnyAwardId; }
            set { _dnyAwardId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
