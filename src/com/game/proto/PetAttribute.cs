/*
 * PetAttribute maps no fields at all. Any fields in a serialised payload are kept in the extension
 * object and written back on reserialisation.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.game.proto
{
    [ProtoContract(Name = "PetAttribute")]
    [Serializable]
    public class PetAttribute : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
