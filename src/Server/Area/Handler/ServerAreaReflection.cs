/*
 * Builds the protobuf file descriptor for server_area.proto once, in the static constructor, and
 * exposes it through Descriptor. Embedded base64 bytes are decoded, linked to SharedReflection's
 * descriptor, and bound to the queryAll message with its All property.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Server.Area.Handler {

  /// <summary>Holder for reflection information generated from server_area.proto</summary>
  public static class ServerAreaReflection {
    private static pbr::FileDescriptor descriptor;

    /// <summary>File descriptor for server_area.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this first runs the static constructor, so the descriptor is already built.
      get { return descriptor; }
    }

    static ServerAreaReflection() {
      // The pieces must be joined in order before decoding; invalid base64 would throw here and
      // make the whole class unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFzZXJ2ZXJfYXJlYS5wcm90bxITc2VydmVyLmFyZWEuaGFuZGxlchoMc2hh",
            "cmVkLnByb3RvIiUKCHF1ZXJ5QWxsEhkKA2FsbBgBIAEoCzIMLkFsbEdhbWVJ",
            "bmZvYgZwcm90bzM="));
      // SharedReflection.Descriptor is passed as a dependency so the All field's type can resolve.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SharedReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Server.Area.Handler.queryAll), global::Server.Area.Handler.queryAll.Parser, new[]{ "All" }, null, null, null)
          }));
    }

  }
}

#endregion Designer generated code
