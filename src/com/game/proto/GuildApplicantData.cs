/*
 * Describes one guild applicant as a protobuf-net message. Only playerId must be present; the
 * other four members fall back to their declared defaults when absent. Tags this class does not
 * recognize are parked in the extension object and written back when the object is serialized
 * again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildApplicantData")]
    public class GuildApplicantData : global::ProtoBuf.IExtensible
    {
        private long _playerId;
        private int _level = default(int);
        private int _fight = default(int);
        private string _name = string.Empty;
        private int _job = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public GuildApplicantData()
        {
        }

        /// <summary>
        /// playerId is always written. Because it is a TwosComplement long, a negative id costs ten
        /// bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// _name starts as an empty string rather than null. An empty name matches the
        /// DefaultValue, so it is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

        /// <summary>
        /// Creates the extension store only when createIfMissing is true. Otherwise it returns
        /// whatever is held, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
