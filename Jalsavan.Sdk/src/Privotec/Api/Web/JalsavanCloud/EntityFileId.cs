/*
 * Defines a protobuf message that holds one int32 field, Sn, used as the unique key of a cloud
 * file. The static Parser creates empty instances, and MergeFrom(CodedInputStream) fills them tag
 * by tag. WriteTo and CalculateSize serialize the same field, skipping it when it is zero, the
 * proto3 default. Tags this type does not recognize are kept in _unknownFields and written back
 * out, so they survive a parse and re-serialize.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Privotec.Api.Web.JalsavanCloud {

  /// <summary>
  ///文件唯一键
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class EntityFileId : pb::IMessage<EntityFileId> {
    /// <summary>
    /// The factory hands MergeFrom an empty instance, so every parsed message starts from Sn = 0.
    /// </summary>
    private static readonly pb::MessageParser<EntityFileId> _parser = new pb::MessageParser<EntityFileId>(() => new EntityFileId());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so every use checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EntityFileId> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 picks the second message type in the reflection descriptor, so it depends on the
      // message order in the schema.
      get { return global::Privotec.Api.Web.JalsavanCloud.EntityFileValueReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EntityFileId() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EntityFileId(EntityFileId other) : this() {
      sn_ = other.sn_;
      // Clones the unknown fields so the copy and the original do not share one mutable set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EntityFileId Clone() {
      return new EntityFileId(this);
    }

    /// <summary>Field number for the "sn" field.</summary>
    public const int SnFieldNumber = 1;
    private int sn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    /// <summary>
    ///sdk自动生成唯一索引，（即向sdk请求文件id时生成的索引,0,表示默认）
    /// </summary>
    public int Sn {
      get { return sn_; }
      set {
        sn_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EntityFileId);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EntityFileId other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two instances are equal only when Sn and the preserved unknown fields both match.
      if (Sn != other.Sn) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Sn is mixed in only when non-zero, so a default instance with no unknown fields hashes to
      // 1.
      if (Sn != 0) hash ^= Sn.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Sn != 0) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint); for example,
        // Sn = 5 is written as bytes 0x08 0x05.
        output.WriteRawTag(8);
        output.WriteInt32(Sn);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Sn != 0) {
        // One byte for the tag plus the varint length; for example, Sn = 300 needs two varint
        // bytes, so the size is 3, and a negative value takes ten.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sn);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EntityFileId other) {
      if (other == null) {
        return;
      }
      // Only a non-zero Sn overwrites, so merging a default message never clears a value already
      // set.
      if (other.Sn != 0) {
        Sn = other.Sn;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped, so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            Sn = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
#endregion
#endregion
