/*
 * Builds, once per process, the Protobuf file descriptor for the cloud file messages and ties each
 * message to its generated C# class and properties. The static constructor decodes an embedded
 * Base64 blob into descriptor bytes. It then passes them to FileDescriptor.FromGeneratedCode with
 * no dependency descriptors. The Descriptor getter only returns what that constructor already
 * built.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Privotec.Api.Web.JalsavanCloud {

  /// <summary>Holder for reflection information generated from Path/EntityFile.proto</summary>
  public static class EntityFileReflection {
    #region Descriptor
    /// <summary>File descriptor for Path/EntityFile.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before the first access to any static member, so Descriptor is never read before it is
    /// assigned.
    /// </summary>
    static EntityFileReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQYXRoL0VudGl0eUZpbGUucHJvdG8SCVByb3RvSGV2byI4CgpFbnRpdHlG",
            "aWxlEgoKAmlkGAEgASgMEg8KB3ZlcnNpb24YAiABKAMSDQoFdmFsdWUYAyAB",
            "KAwiNAoNVXBsb2FkUmVxdWVzdBIjCgRmaWxlGAEgAygLMhUuUHJvdG9IZXZv",
            "LkVudGl0eUZpbGUiLwoOVXBsb2FkUmVzcG9uc2USDAoEY29kZRgBIAEoBRIP",
            "Cgd2ZXJzaW9uGAIgASgDIlYKEERvd25sb2FkUmVzcG9uc2USDAoEY29kZRgB",
            "IAEoBRIPCgd2ZXJzaW9uGAIgASgDEiMKBGZpbGUYAyADKAsyFS5Qcm90b0hl",
            "dm8uRW50aXR5RmlsZUIaqgIXSGV2by5Db3JlLlNoYXJlZC5Qcm90b3NiBnBy",
            "b3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(EntityFile), EntityFile.Parser, new[]{ "Id", "Version", "Value" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(UploadRequest), UploadRequest.Parser, new[]{ "File" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(UploadResponse), UploadResponse.Parser, new[]{ "Code", "Version" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DownloadResponse), DownloadResponse.Parser, new[]{ "Code", "Version", "File" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
