/*
 * Defines protobuf-net message contracts for task data that is exchanged as serialized bytes.
 * ResTaskListMessage is the outer message: a few scalar header fields plus twelve repeated lists
 * of TaskInfo. Each TaskInfo nests one TaskModel, a wide record of mostly int and string fields,
 * and one TaskAttribute, which in turn holds a repeated list of TaskCondition entries. The classes
 * have no logic beyond plain property accessors, and they share no state. Each class keeps a
 * private extension store, so fields with unknown tags survive a read-then-write round trip.
 */
namespace com.game.proto {
  
  /// <summary>
  /// The number in each ProtoMember is the field's identity on the wire; the Name and the C#
  /// property name are not. Renaming a property keeps compatibility with existing encoded data.
  /// Changing a number, or reusing one for a different type, does not. Members marked IsRequired =
  /// true are written even when they hold 0. Optional members carry a DefaultValue and are skipped
  /// when they equal it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskModel")]
  public class TaskModel : global::ProtoBuf.IExtensible {
    public TaskModel() {}
    
    /// <summary>
    /// TwosComplement means a plain varint. For example, q_chapter = 300 is written as key 0x08
    /// followed by AC 02. Any negative value takes the full ten varint bytes.
    /// </summary>
    private int _q_chapter;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"q_chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_chapter {
      get { return _q_chapter; }
      set { _q_chapter = value; }
    }
    /// <summary>
    /// This member is declared int, so its wire type is varint. Changing it to string would switch
    /// the wire type to length-delimited and break decoding of existing data.
    /// </summary>
    private int _q_chapter_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"q_chapter_name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_chapter_name {
      get { return _q_chapter_name; }
      set { _q_chapter_name = value; }
    }
    /// <summary>
    /// TaskAttribute also carries q_chapter and q_taskid. Nothing in these classes keeps the two
    /// copies in step.
    /// </summary>
    private int _q_taskid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"q_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_taskid {
      get { return _q_taskid; }
      set { _q_taskid = value; }
    }
    private int _q_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"q_name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_name {
      get { return _q_name; }
      set { _q_name = value; }
    }
    private int _q_finsh_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"q_finsh_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_finsh_type {
      get { return _q_finsh_type; }
      set { _q_finsh_type = value; }
    }
    private int _q_task_type;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"q_task_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_task_type {
      get { return _q_task_type; }
      set { _q_task_type = value; }
    }
    private int _q_task_desc;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"q_task_desc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_task_desc {
      get { return _q_task_desc; }
      set { _q_task_desc = value; }
    }
    /// <summary>
    /// First optional member. The field initializer and the DefaultValue attribute are both
    /// default(int), which is 0. A 0 is therefore never written, and a reader that finds no tag 8
    /// keeps 0 from the initializer. The initializer and the attribute must stay equal, or a round
    /// trip would turn an omitted value into a different one.
    /// </summary>
    private int _q_start_chat = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"q_start_chat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_start_chat {
      get { return _q_start_chat; }
      set { _q_start_chat = value; }
    }
    private int _q_task_desc2 = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"q_task_desc2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_task_desc2 {
      get { return _q_task_desc2; }
      set { _q_task_desc2 = value; }
    }
    private int _q_beginnpc = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"q_beginnpc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_beginnpc {
      get { return _q_beginnpc; }
      set { _q_beginnpc = value; }
    }
    private int _q_endnpc = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"q_endnpc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_endnpc {
      get { return _q_endnpc; }
      set { _q_endnpc = value; }
    }
    /// <summary>
    /// The string members start as string.Empty and declare DefaultValue(""), so an empty string is
    /// not written at all. An absent tag leaves Empty rather than null. None of these classes
    /// parses or checks the string contents; they are carried as opaque text.
    /// </summary>
    private string _q_end_need_goods = string.Empty;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"q_end_need_goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_goods {
      get { return _q_end_need_goods; }
      set { _q_end_need_goods = value; }
    }
    private string _q_end_need_killmonster = string.Empty;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"q_end_need_killmonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_killmonster {
      get { return _q_end_need_killmonster; }
      set { _q_end_need_killmonster = value; }
    }
    private string _q_end_need_gather = string.Empty;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"q_end_need_gather", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_gather {
      get { return _q_end_need_gather; }
      set { _q_end_need_gather = value; }
    }
    private string _q_end_need_achieve = string.Empty;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"q_end_need_achieve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_achieve {
      get { return _q_end_need_achieve; }
      set { _q_end_need_achieve = value; }
    }
    /// <summary>
    /// From field 16 on, the field key needs two varint bytes instead of one. For example, string
    /// field 16 has key (16 &lt;&lt; 3) | 2 = 130, encoded as 82 01, followed by a length and the
    /// UTF-8 bytes.
    /// </summary>
    private string _q_end_resume_goods = string.Empty;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"q_end_resume_goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_resume_goods {
      get { return _q_end_resume_goods; }
      set { _q_end_resume_goods = value; }
    }
    private string _q_end_need_usegoods = string.Empty;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"q_end_need_usegoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_usegoods {
      get { return _q_end_need_usegoods; }
      set { _q_end_need_usegoods = value; }
    }
    private string _q_end_need_strengthen = string.Empty;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"q_end_need_strengthen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_strengthen {
      get { return _q_end_need_strengthen; }
      set { _q_end_need_strengthen = value; }
    }
    private string _q_end_need_refine = string.Empty;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"q_end_need_refine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_refine {
      get { return _q_end_need_refine; }
      set { _q_end_need_refine = value; }

    }
    private string _q_end_need_punchhole = string.Empty;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"q_end_need_punchhole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_punchhole {
      get { return _q_end_need_punchhole; }
      set { _q_end_need_punchhole = value; }
    }
    private string _q_end_need_compound = string.Empty;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"q_end_need_compound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_compound {
      get { return _q_end_need_compound; }
      set { _q_end_need_compound = value; }
    }
    private string _q_end_need_stone = string.Empty;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"q_end_need_stone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_stone {
      get { return _q_end_need_stone; }
      set { _q_end_need_stone = value; }
    }
    private string _q_end_need_fintasks = string.Empty;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"q_end_need_fintasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_fintasks {
      get { return _q_end_need_fintasks; }
      set { _q_end_need_fintasks = value; }
    }
    private string _q_end_need_entermap = string.Empty;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"q_end_need_entermap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_entermap {
      get { return _q_end_need_entermap; }
      set { _q_end_need_entermap = value; }
    }
    private string _q_next_tasks = string.Empty;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"q_next_tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_next_tasks {
      get { return _q_next_tasks; }
      set { _q_next_tasks = value; }
    }
    /// <summary>
    /// This member is required, unlike the optional members around it, so it is always written,
    /// even as 0. Its key is (26 &lt;&lt; 3) | 0 = 208, encoded as D0 01.
    /// </summary>
    private int _q_accept_needmingrade;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"q_accept_needmingrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_accept_needmingrade {
      get { return _q_accept_needmingrade; }
      set { _q_accept_needmingrade = value; }
    }
    private string _q_rewards_achieve = string.Empty;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"q_rewards_achieve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_rewards_achieve {
      get { return _q_rewards_achieve; }
      set { _q_rewards_achieve = value; }
    }
    private string _q_rewards_goods = string.Empty;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"q_rewards_goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_rewards_goods {
      get { return _q_rewards_goods; }
      set { _q_rewards_goods = value; }
    }
    private int _q_taskfinlishboss = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"q_taskfinlishboss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_taskfinlishboss {
      get { return _q_taskfinlishboss; }
      set { _q_taskfinlishboss = value; }
    }
    private int _q_ispromp = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"q_ispromp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_ispromp {
      get { return _q_ispromp; }
      set { _q_ispromp = value; }
    }
    private int _q_end_need_horselevel = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"q_end_need_horselevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_end_need_horselevel {
      get { return _q_end_need_horselevel; }
      set { _q_end_need_horselevel = value; }
    }
    /// <summary>
    /// This member is a string, whereas q_end_need_horselevel just above it is an int; the two are
    /// encoded with different wire types.
    /// </summary>
    private string _q_end_need_level = string.Empty;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"q_end_need_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_end_need_level {
      get { return _q_end_need_level; }
      set { _q_end_need_level = value; }
    }

    /// <summary>
    /// No member of this class uses tag 33; tags only need to be unique, not contiguous. Data
    /// arriving under tag 33 would be held in the extension store. Giving tag 33 to a new member of
    /// a different wire type could clash with such data.
    /// </summary>
    private int _q_rewards_pet = default(int);
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"q_rewards_pet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_rewards_pet {
      get { return _q_rewards_pet; }
      set { _q_rewards_pet = value; }

    }
    private int _q_task_brush_monid = default(int);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"q_task_brush_monid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_task_brush_monid {
      get { return _q_task_brush_monid; }
      set { _q_task_brush_monid = value; }
    }
    private int _q_brush_mon_map = default(int);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"q_brush_mon_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_brush_mon_map {
      get { return _q_brush_mon_map; }
      set { _q_brush_mon_map = value; }
    }
    private string _q_brush_mon_xy = string.Empty;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"q_brush_mon_xy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_brush_mon_xy {
      get { return _q_brush_mon_xy; }
      set { _q_brush_mon_xy = value; }
    }
    private int _q_end_needaction = default(int);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"q_end_needaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_end_needaction {
      get { return _q_end_needaction; }
      set { _q_end_needaction = value; }
    }
    private int _q_zone_id = default(int);
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"q_zone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_zone_id {
      get { return _q_zone_id; }
      set { _q_zone_id = value; }
    }
    /// <summary>
    /// bool with DataFormat.Default is a varint 0 or 1. Because of the DefaultValue, false is
    /// omitted and true costs two bytes: key and value.
    /// </summary>
    private bool _q_auto_team = default(bool);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"q_auto_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool q_auto_team {
      get { return _q_auto_team; }
      set { _q_auto_team = value; }
    }
    private bool _q_yesorno = default(bool);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"q_yesorno", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool q_yesorno {
      get { return _q_yesorno; }
      set { _q_yesorno = value; }
    }
    private int _q_difficulty = default(int);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"q_difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_difficulty {
      get { return _q_difficulty; }
      set { _q_difficulty = value; }
    }
    private int _q_quality = default(int);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"q_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_quality {
      get { return _q_quality; }
      set { _q_quality = value; }
    }
    /// <summary>
    /// FixedSize makes this float a 4-byte little-endian fixed32 rather than a varint. The key is
    /// (44 &lt;&lt; 3) | 5 = 357, encoded as E5 02, so a nonzero value costs six bytes. A value of
    /// 0 is omitted because it matches the DefaultValue.
    /// </summary>
    private float _q_multiple = default(float);
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"q_multiple", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float q_multiple {
      get { return _q_multiple; }
      set { _q_multiple = value; }
    }
    private string _q_coststring = string.Empty;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"q_coststring", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_coststring {
      get { return _q_coststring; }
      set { _q_coststring = value; }
    }
    private int _q_needvip = default(int);
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"q_needvip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_needvip {
      get { return _q_needvip; }
      set { _q_needvip = value; }
    }
    /// <summary>
    /// Unlike q_accept_needmingrade at tag 26, which is required, this member is optional, so a 0
    /// here is never written.
    /// </summary>
    private int _q_accept_needmaxgrade = default(int);
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"q_accept_needmaxgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_accept_needmaxgrade {
      get { return _q_accept_needmaxgrade; }
      set { _q_accept_needmaxgrade = value; }
    }
    /// <summary>
    /// Same rules as the other optional strings: an empty value is not written, and an absent tag
    /// leaves string.Empty.
    /// </summary>
    private string _q_mutex_tasks = string.Empty;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"q_mutex_tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_mutex_tasks {
      get { return _q_mutex_tasks; }
      set { _q_mutex_tasks = value; }
    }
    private string _q_need_tasksending = string.Empty;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"q_need_tasksending", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string q_need_tasksending {
      get { return _q_need_tasksending; }
      set { _q_need_tasksending = value; }
    }
    /// <summary>
    /// The remaining int members from tag 50 on all follow the optional pattern: default 0, omitted
    /// when 0, and restored as 0 by the initializer on read.
    /// </summary>
    private int _q_group_id = default(int);
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"q_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_group_id {
      get { return _q_group_id; }
      set { _q_group_id = value; }
    }
    private int _q_group_name = default(int);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"q_group_name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_group_name {
      get { return _q_group_name; }
      set { _q_group_name = value; }
    }
    private int _q_group_content = default(int);
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"q_group_content", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_group_content {
      get { return _q_group_content; }
      set { _q_group_content = value; }
    }
    /// <summary>
    /// Highest tag in this class; its key (53 &lt;&lt; 3) | 0 = 424 encodes as A8 03.
    /// </summary>
    private int _q_top_up = default(int);
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"q_top_up", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int q_top_up {
      get { return _q_top_up; }
      set { _q_top_up = value; }
    }
    /// <summary>
    /// The field stays null until protobuf-net asks for it. While reading, fields with tags this
    /// class does not declare are stored here. On writing they are emitted again, so they are not
    /// lost when a message passes through this type.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, reachable only through IExtensible. When
    /// createIfMissing is false, it returns the current store, which may be null. When it is true,
    /// it creates the store and assigns it back through the ref parameter, so later calls see the
    /// same instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A small message of two required ints and one optional bool. For example, model = 5, num = 3,
  /// finished = true encodes as 08 05 10 03 18 01, six bytes. With finished = false it is 08 05 10
  /// 03, four bytes, because tag 3 is dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskCondition")]
  public class TaskCondition : global::ProtoBuf.IExtensible {
    public TaskCondition() {}
    
    /// <summary>
    /// This member is required, so it is written even when 0.
    /// </summary>
    private int _model;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int model {
      get { return _model; }
      set { _model = value; }
    }
    /// <summary>
    /// This member is required as well, so a 0 is still written, costing key 0x10 plus one byte.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// When finished is false it is not written. A reader that finds no tag 3 leaves the
    /// initializer's false, so an omitted field and an explicit false look the same after decoding.
    /// </summary>
    private bool _finished = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finished", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool finished {
      get { return _finished; }
      set { _finished = value; }
    }
    /// <summary>
    /// This extension store works the same way as the one in TaskModel: it holds unknown tags read
    /// from the wire and writes them back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs one TaskModel with one TaskAttribute. Both members are required, so each is written as a
  /// length-delimited nested message: tag 1 with key 0x0A, then tag 2 with key 0x12, each followed
  /// by the byte length of the encoded child.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskInfo")]
  public class TaskInfo : global::ProtoBuf.IExtensible {
    public TaskInfo() {}
    
    /// <summary>
    /// Unlike the list members elsewhere, this reference has no initializer, so a freshly
    /// constructed TaskInfo holds null here until it is set or read from the wire.
    /// </summary>
    private TaskModel _taskModel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TaskModel taskModel {
      get { return _taskModel; }
      set { _taskModel = value; }
    }
    /// <summary>
    /// This member also starts null; it is filled only by assignment or by reading tag 2.
    /// </summary>
    private TaskAttribute _taskAttribute;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TaskAttribute taskAttribute {
      get { return _taskAttribute; }
      set { _taskAttribute = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The outer message. Tags 1 to 4 are scalar header fields. Tags 5 to 16 are repeated TaskInfo
  /// lists, arranged so that each list name without the CanRecv suffix has a CanRecv counterpart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTaskListMessage")]
  public class ResTaskListMessage : global::ProtoBuf.IExtensible {
    public ResTaskListMessage() {}
    
    /// <summary>
    /// The initializer and the DefaultValue are both ResTaskList, so a message left at that value
    /// omits tag 1. A receiver still sees ResTaskList from its own initializer. Any other enum
    /// value is written as a varint of the underlying number.
    /// </summary>
    private Protos_Task _msgID = Protos_Task.ResTaskList;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos_Task.ResTaskList)]
    public Protos_Task msgID {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// The long members follow the optional pattern: 0 is omitted, a positive value is a varint,
    /// and a negative value always costs ten bytes.
    /// </summary>
    private long _sendFrom = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendFrom {
      get { return _sendFrom; }
      set { _sendFrom = value; }
    }
    private long _sendTo = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTo {
      get { return _sendTo; }
      set { _sendTo = value; }
    }
    /// <summary>
    /// This int is optional like the others: 0 is omitted and restored as 0 on read.
    /// </summary>
    private int _daylyTaskacceptcount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"daylyTaskacceptcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int daylyTaskacceptcount {
      get { return _daylyTaskacceptcount; }
      set { _daylyTaskacceptcount = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net fills it by adding to the
    /// existing instance. The initializer must therefore stay. Deserializing into an object that
    /// already holds items appends to them rather than replacing them. Each element is written as
    /// its own entry with key (5 &lt;&lt; 3) | 2 = 0x2A and a length prefix. An empty list writes
    /// nothing, and the reader ends up with an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskInfo> _mainTasks = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"mainTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> mainTasks {
      get { return _mainTasks; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _branchTasks = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"branchTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> branchTasks {
      get { return _branchTasks; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _dailyTasks = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(7, Name=@"dailyTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> dailyTasks {
      get { return _dailyTasks; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _guildTasks = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"guildTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> guildTasks {
      get { return _guildTasks; }
    }
  
    /// <summary>
    /// Tags 9 to 12 hold the CanRecv lists for the four categories at tags 5 to 8. They are encoded
    /// exactly like those lists, so which list an element lands in depends only on its tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskInfo> _mainTasksCanRecv = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(9, Name=@"mainTasksCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> mainTasksCanRecv {
      get { return _mainTasksCanRecv; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _branchTasksCanRecv = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(10, Name=@"branchTasksCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> branchTasksCanRecv {
      get { return _branchTasksCanRecv; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _dailyTasksCanRecv = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(11, Name=@"dailyTasksCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> dailyTasksCanRecv {
      get { return _dailyTasksCanRecv; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _guildTasksCanRecv = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(12, Name=@"guildTasksCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> guildTasksCanRecv {
      get { return _guildTasksCanRecv; }
    }
  
    /// <summary>
    /// The reputation pair breaks the block pattern and uses adjacent tags 13 and 14. Swapping
    /// these numbers would move existing data into the wrong list without any error.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskInfo> _reputationTasks = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(13, Name=@"reputationTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> reputationTasks {
      get { return _reputationTasks; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _reputationTasksCanRecv = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(14, Name=@"reputationTasksCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> reputationTasksCanRecv {
      get { return _reputationTasksCanRecv; }
    }
  
    /// <summary>
    /// Tag 15 is the last tag with a one-byte key (0x7A). The paired list below at tag 16 needs the
    /// two-byte key 82 01.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskInfo> _otherTasks = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(15, Name=@"otherTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> otherTasks {
      get { return _otherTasks; }
    }
  
    private readonly global::System.Collections.Generic.List<TaskInfo> _otherTasksCanRecv = new global::System.Collections.Generic.List<TaskInfo>();
    [global::ProtoBuf.ProtoMember(16, Name=@"otherTasksCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskInfo> otherTasksCanRecv {
      get { return _otherTasksCanRecv; }
    }
  
    /// <summary>
    /// As in the other classes, this store keeps unrecognised tags, so they are written back on the
    /// next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a q_chapter and q_taskid, both required, a required int isFinshAction, and a repeated
  /// list of TaskCondition. Its tags 1 and 2 mean different fields from tags 1 and 2 in TaskModel:
  /// tags are scoped per message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskAttribute")]
  public class TaskAttribute : global::ProtoBuf.IExtensible {
    public TaskAttribute() {}
    
    private int _q_chapter;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"q_chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_chapter {
      get { return _q_chapter; }
      set { _q_chapter = value; }
    }
    private int _q_taskid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"q_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int q_taskid {
      get { return _q_taskid; }
      set { _q_taskid = value; }
    }
    /// <summary>
    /// This member is required, so it is always written, even as 0.
    /// </summary>
    private int _isFinshAction;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isFinshAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isFinshAction {
      get { return _isFinshAction; }
      set { _isFinshAction = value; }
    }
    /// <summary>
    /// Repeated TaskCondition entries, with key (4 &lt;&lt; 3) | 2 = 0x22 before each element. This
    /// list follows the same readonly, append-on-read rules as the lists in ResTaskListMessage.
    /// Element order is kept on the wire, and entries with the same model are not merged.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskCondition> _permise = new global::System.Collections.Generic.List<TaskCondition>();
    [global::ProtoBuf.ProtoMember(4, Name=@"permise", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskCondition> permise {
      get { return _permise; }
    }
  
    /// <summary>
    /// This extension store behaves the same as the one in TaskModel: it is created lazily and
    /// holds unknown tags for re-emission.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
