/*
 * A protobuf-net contract for a client time message with one required int field, client_time, at
 * tag 1. NetManager.Send looks up the ID named ID_C2S_SyncTime from this class name.
 */
using ProtoBuf;
using System;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_SyncTime")]
  public class C2S_SyncTime : global::ProtoBuf.IExtensible
  {
    private int _client_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"client_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int client_time
    {
      get { return _client_time; }
      set { _client_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields that are not in the contract in protobuf-net's extension object, which is
    /// created on demand when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
