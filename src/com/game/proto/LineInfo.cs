using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One line (channel) of the current map, as listed in ResMapLinesMessage.lines. The client only keeps
    /// the list (DataManager.lineInfoList) and reads no field of it.
    /// </summary>
    [Serializable, ProtoContract(Name="LineInfo")]
    public class LineInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
