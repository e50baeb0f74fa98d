/*
 * Defines the numeric error codes a reply can carry and registers them with Protobuf reflection.
 * ErrorReflection's static constructor decodes an embedded serialized file description from Base64
 * and builds a descriptor listing ERROR_CODE as its one enum and no messages. Reflection and JSON
 * formatting use that descriptor to map each number to the name given in its OriginalName
 * attribute.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from error.proto</summary>
public static class ErrorReflection {

  #region Descriptor
  /// <summary>File descriptor for error.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned once by the static constructor below, which runs before the first access to
  /// Descriptor, so the getter never returns it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static ErrorReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CgtlcnJvci5wcm90byqSAwoKRVJST1JfQ09ERRILCgdTVUNDRVNTEAASEAoL",
          "RVJST1JfVE9LRU4Q6QcSFQoQTk9UX0VOT1VHSF9NT05FWRDRDxIRCgxOT19T",
          "VUNIX0lURU0Q0g8SFQoQQ0FOTk9UX0JVWV9BR0FJThDTDxIWChFDQU5OT1Rf",
          "RFJFU1NfU0FNRRDUDxIQCgtNQVRDSF9FUlJPUhC5FxIRCgxDQU5OT1RfTEVB",
          "VkUQuhcSDgoJR0FNRV9PVkVSELsXEhIKDU5PX0FSRU5BX1JPT00QvBcSFAoP",
          "SUxMRUdBTF9DT05UUk9MEKAfEhYKEU5PVF9FTk9VR0hfRU5FUkdZEKEfEh4K",
          "GVRIRV9RVUlDS19DT05UUk9MX05PVF9FTkQQoh8SEwoOQ09OVFJPTF9JTl9D",
          "Q0QQox8SFQoQTk9UX0VOT1VHSF9BTkdFUhCkHxINCghOT19TS0lMTBClHxIS",
          "Cg1SRVBFVEFFRF9OQU1FEIknEhMKDk5PX1NIQVJFX0NPVU5UEKlGEhEKDE5P",
          "X1NVQ0hfVVNFUhCqRmIGcHJvdG8z"));
    // The empty array means the description imports no other file; the type info names ERROR_CODE
    // as the only enum and passes null for messages, because the description declares none.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ERROR_CODE), }, null));
  }
  #endregion

}
#region Enums
/// <summary>
/// 错误码
/// </summary>
public enum ERROR_CODE {
  /// <summary>
  /// Zero is the value an unset enum field reads as under proto3, so a reply that carries no code
  /// decodes as SUCCESS.
  /// </summary>
  [pbr::OriginalName("SUCCESS")] SUCCESS = 0,
  /// <summary>
  /// Failure codes are grouped by thousands: 1xxx token, 2xxx purchases and dressing, 3xxx matching
  /// and arena, 4xxx in-game controls, 5xxx names, 9xxx sharing and users.
  /// </summary>
  [pbr::OriginalName("ERROR_TOKEN")] ERROR_TOKEN = 1001,
  [pbr::OriginalName("NOT_ENOUGH_MONEY")] NOT_ENOUGH_MONEY = 2001,
  [pbr::OriginalName("NO_SUCH_ITEM")] NO_SUCH_ITEM = 2002,
  [pbr::OriginalName("CANNOT_BUY_AGAIN")] CANNOT_BUY_AGAIN = 2003,
  [pbr::OriginalName("CANNOT_DRESS_SAME")] CANNOT_DRESS_SAME = 2004,
  [pbr::OriginalName("MATCH_ERROR")] MATCH_ERROR = 3001,
  [pbr::OriginalName("CANNOT_LEAVE")] CANNOT_LEAVE = 3002,
  [pbr::OriginalName("GAME_OVER")] GAME_OVER = 3003,
  [pbr::OriginalName("NO_ARENA_ROOM")] NO_ARENA_ROOM = 3004,
  [pbr::OriginalName("ILLEGAL_CONTROL")] ILLEGAL_CONTROL = 4000,
  [pbr::OriginalName("NOT_ENOUGH_ENERGY")] NOT_ENOUGH_ENERGY = 4001,
  [pbr::OriginalName("THE_QUICK_CONTROL_NOT_END")] THE_QUICK_CONTROL_NOT_END = 4002,
  [pbr::OriginalName("CONTROL_IN_CCD")] CONTROL_IN_CCD = 4003,
  [pbr::OriginalName("NOT_ENOUGH_ANGER")] NOT_ENOUGH_ANGER = 4004,
  [pbr::OriginalName("NO_SKILL")] NO_SKILL = 4005,
  [pbr::OriginalName("REPETAED_NAME")] REPETED_NAME = 5001,
  [pbr::OriginalName("NO_SHARE_COUNT")] NO_SHARE_COUNT = 9001,
  [pbr::OriginalName("NO_SUCH_USER")] NO_SUCH_USER = 9002,
}

#endregion

#region Messages
#endregion

#endregion Designer generated code
