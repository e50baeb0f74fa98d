/*
 * Builds the protobuf file descriptor for server_game.proto once and exposes it through a static
 * property. The static constructor decodes an embedded descriptor, links it to the shared
 * descriptor it depends on, and binds five message classes to their parsers and property names.
 * Reading Descriptor runs the constructor first, so the value is already set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Server.Game.Handler {

  /// <summary>Holder for reflection information generated from server_game.proto</summary>
  public static class ServerGameReflection {
    #region Descriptor
    /// <summary>File descriptor for server_game.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ServerGameReflection() {
      // The pieces are joined before decoding, so the string only decodes correctly while every
      // piece is kept whole and in order.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFzZXJ2ZXJfZ2FtZS5wcm90bxITc2VydmVyLmdhbWUuaGFuZGxlchoMc2hh",
            "cmVkLnByb3RvIhkKBW1hdGNoEhAKCGxlZnRUaW1lGAEgASgNIiQKCXF1ZXJ5",
            "SXRlbRIXCgRpdGVtGAEgAygLMgkuU2hvcEl0ZW0iGAoIcXVpY2tCdXkSDAoE",
            "Y29kZRgBIAEoDSI5Cg5xdWVyeVNoYXJlSW5mbxISCgpyZW1haW5UaW1lGAEg",
            "ASgNEhMKC3JlbWFpbkNvdW50GAIgASgNIk4KCmdldFVzZXJMb2cSCwoDdWlk",
            "GAEgASgNEhAKCHVzZXJOYW1lGAIgASgJEiEKCWJhdHRsZUxvZxgDIAEoCzIO",
            "LlBST19CYXR0bGVMb2diBnByb3RvMw=="));
      // The dependency array must include SharedReflection.Descriptor because these messages use
      // types from it. The class list follows the descriptor's message order, and each
      // property-name array follows its message's field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SharedReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Server.Game.Handler.match), global::Server.Game.Handler.match.Parser, new[]{ "LeftTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Server.Game.Handler.queryItem), global::Server.Game.Handler.queryItem.Parser, new[]{ "Item" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Server.Game.Handler.quickBuy), global::Server.Game.Handler.quickBuy.Parser, new[]{ "Code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Server.Game.Handler.queryShareInfo), global::Server.Game.Handler.queryShareInfo.Parser, new[]{ "RemainTime", "RemainCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Server.Game.Handler.getUserLog), global::Server.Game.Handler.getUserLog.Parser, new[]{ "Uid", "UserName", "BattleLog" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
