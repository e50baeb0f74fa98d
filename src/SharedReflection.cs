#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Static holder class, so no instance is ever created. The CLR runs its static constructor exactly
/// once, before the first read of Descriptor, and that run is thread-safe under standard type
/// initialization.
/// </summary>
public static class SharedReflection {

  #region Descriptor
  /// <summary>
  /// Returns the same FileDescriptor instance on every call. If the static constructor threw, each
  /// access instead raises a TypeInitializationException wrapping the original error.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Written only by the static constructor; nothing else in the class changes it afterwards.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Order matters here: the bytes must be decoded before FromGeneratedCode runs. The dependency
  /// descriptor is read inside the argument list, so its own static initialization finishes before
  /// this descriptor is built.
  /// </summary>
  static SharedReflection() {
    // string.Concat rebuilds one Base64 string from the chunks, which must stay in their current
    // order and unchanged. Convert.FromBase64String throws FormatException on malformed text, and
    // that would surface as a type initialization failure.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        // @formatter:off
        string.Concat(
            "CgxzaGFyZWQucHJvdG8aDGNvbmZpZy5wcm90byIkCgxQUk9fVmVjdG9yMkQS",
            "CQoBeBgBIAEoAhIJCgF5GAIgASgCIjEKDlBST19QbGF5ZXJCdWZmEg4KBmJ1",
            "ZmZJZBgBIAEoDRIPCgdlbmRUaW1lGAIgASgNIu4CCg5QUk9fVXNlclVwZGF0",
            "ZRIMCgRtYXNrGAEgASgNEhoKA3BvcxgCIAEoCzINLlBST19WZWN0b3IyRBIe",
            "Cgd2ZWxvaXR5GAMgASgLMg0uUFJPX1ZlY3RvcjJEEhEKCW1heEVuZXJneRgE",
            "IAEoDRINCgVhbmdlchgFIAEoDRINCgVzY29yZRgGIAEoDRIPCgdiYWxsTnVt",
            "GAcgASgNEg0KBWtpbGxzGAggASgNEg0KBWRlYWRzGAkgASgNEg0KBXN0YXRl",
            "GAogASgNEg8KB2NvbnRyb2wYCyABKA0SDwoHc2tpbGxJZBgMIAEoDRISCgpr",
            "aWxsSW5PbmNlGA0gASgNEhYKDm1heEtpbGxPbmVMaWZlGA4gASgNEg4KBmVu",
            "ZXJneRgPIAEoDRIVCg1lYXRlbkV4cEZvb2RzGBAgAygNEgsKA2V4cBgRIAEo",
            "DRINCgVsZXZlbBgSIAEoDRISCgpsZXZlbFBvaW50GBMgASgNIp4BCgtQUk9f",
            "S2lsbExvZxISCgpkb3VibGVLaWxsGAEgASgNEhIKCnRyaXBsZUtpbGwYAiAB",
            "KA0SEQoJdWx0cmFLaWxsGAMgASgNEg8KB3JhbXBhZ2UYBCABKA0SEgoKZmly",
            "c3RCbG9vZBgFIAEoDRIPCgdnb2RMaWtlGAYgASgNEg8KB21heEtpbGwYByAB",
            "KA0SDQoFa2lsbHMYCCABKA0iiAEKDVBST19CYXR0bGVMb2cSCwoDd2luGAEg",
            "ASgNEgsKA212cBgCIAEoDRITCgt0b3RhbEJhdGxsZRgDIAEoDRIRCgl0b3Rh",
            "bEtpbGwYBCABKA0SDwoHbWF4S2lsbBgFIAEoDRISCgp0b3RhbFNjb3JlGAYg",
            "ASgNEhAKCG1heFNjb3JlGAcgASgNIrMCCg1QUk9fTG9naW5Vc2VyEgsKA3Vp",
            "ZBgBIAEoDRIQCgh1c2VyTmFtZRgCIAEoCRIsCgdhdmF0YXJzGAMgAygLMhsu",
            "UFJPX0xvZ2luVXNlci5BdmF0YXJzRW50cnkSHQoHa2lsbExvZxgEIAEoCzIM",
            "LlBST19LaWxsTG9nEiYKBGl0ZW0YBSADKAsyGC5QUk9fTG9naW5Vc2VyLkl0",
            "ZW1FbnRyeRIOCgZoZWFkSWQYBiABKA0SIQoJYmF0dGxlTG9nGAcgASgLMg4u",
            "UFJPX0JhdHRsZUxvZxouCgxBdmF0YXJzRW50cnkSCwoDa2V5GAEgASgNEg0K",
            "BXZhbHVlGAIgASgNOgI4ARorCglJdGVtRW50cnkSCwoDa2V5GAEgASgNEg0K",
            "BXZhbHVlGAIgASgNOgI4ASLRAgoMUFJPX1VzZXJJbmZvEgsKA3VpZBgBIAEo",
            "DRIQCgh1c2VyTmFtZRgCIAEoCRIrCgdhdmF0YXJzGAMgAygLMhouUFJPX1Vz",
            "ZXJJbmZvLkF2YXRhcnNFbnRyeRIQCghib3JuVGltZRgEIAEoDRIgCglib3Ju",
            "Rm9yY2UYBSABKAsyDS5QUk9fVmVjdG9yMkQSDAoEdGVhbRgGIAEoDRIfCgZ1",
            "cGRhdGUYByABKAsyDy5QUk9fVXNlclVwZGF0ZRIlCgRidWZmGAggAygLMhcu",
            "UFJPX1VzZXJJbmZvLkJ1ZmZFbnRyeRIOCgZoZWFkSWQYCSABKA0aLgoMQXZh",
            "dGFyc0VudHJ5EgsKA2tleRgBIAEoDRINCgV2YWx1ZRgCIAEoDToCOAEaKwoJ",
            "QnVmZkVudHJ5EgsKA2tleRgBIAEoDRINCgV2YWx1ZRgCIAEoDToCOAEitwEK",
            "C1BST19QaHlzaWNzEgsKA3VpZBgBIAEoDRIOCgZpdGVtSWQYAiABKA0SDQoF",
            "Y2ZnaWQYAyABKA0SGgoDcG9zGAQgASgLMg0uUFJPX1ZlY3RvcjJEEh0KBm9y",
            "aVBvcxgFIAEoCzINLlBST19WZWN0b3IyRBIRCglhcGVhclRpbWUYBiABKA0S",
            "DwoHZGlzdHJveRgHIAEoCBIOCgZoaWRkZW4YCCABKAgSDQoFaGl0SWQYCSAB",
            "KA0idwoSUFJPX0JhdHRsZVByb3BlcnR5EgoKAmhwGAEgASgNEg0KBW1heEhw",
            "GAIgASgNEg0KBWxldmVsGAMgASgNEgsKA2V4cBgEIAEoDRIOCgZza2lsbHMY",
            "BSADKA0SGgoDcG9zGAYgASgLMg0uUFJPX1ZlY3RvcjJEIkEKCFBST19Gb29k",
            "EgoKAmlkGAEgASgNEg0KBWNmZ0lkGAIgASgNEhoKA3BvcxgDIAEoCzINLlBS",
            "T19WZWN0b3IyRCLiAQoOUFJPX0dhbWVSZXN1bHQSCgoCaWQYASABKA0SDQoF",
            "a2lsbHMYAiABKA0SDQoFZGVhZHMYAyABKA0SEgoKZG91YmxlS2lsbBgEIAEo",
            "DRISCgp0cmlwbGVLaWxsGAUgASgNEhEKCXVsdHJhS2lsbBgGIAEoDRIPCgdy",
            "YW1wYWdlGAcgASgNEhIKCmZpcnN0Qmxvb2QYCCABKA0SDwoHZ29kTGlrZRgJ",
            "IAEoDRINCgVzY29yZRgKIAEoDRIMCgRyYW5rGAsgASgNEhgKBnJld2FyZBgM",
            "IAMoCzIILkl0ZW1OdW0iJQoEQ29zdBIQCghjb25maWdJZBgBIAEoDRILCgNu",
            "dW0YAiABKA0iKAoHSXRlbU51bRIQCghjb25maWdJZBgBIAEoDRILCgNudW0Y",
            "AiABKA0iTgoIU2hvcEl0ZW0SFgoEaXRlbRgBIAMoCzIILkl0ZW1OdW0SFAoF",
            "Y29zdDEYAiADKAsyBS5Db3N0EhQKBWNvc3QyGAMgAygLMgUuQ29zdCKAAQoL",
            "QWxsR2FtZUluZm8SHwoIdXNlckxpc3QYASADKAsyDS5QUk9fVXNlckluZm8S",
            "DwoHZW5kVGltZRgCIAEoDRIQCghleHBGb29kcxgDIAMoDRIcCgZwaHlzaWMY",
            "BCADKAsyDC5QUk9fUGh5c2ljcxIPCgdyb29tS2V5GAUgASgJKosBCghSb29t",
            "VHlwZRISCg5ST09NX1RZUEVfTk9ORRAAEhsKF1JPT01fVFlQRV9BUkVOQV9J",
            "Tl9USU1FEAESGAoUUk9PTV9UWVBFX0JPWDJEX1JPT00QAhIXChNST09NX1RZ",
            "UEVfVEVBTV9ST09NEAMSGwoXUk9PTV9UWVBFX1NVUlZJVkFMX1JPT00QBCrw",
            "AQoJVXNlclN0YXRlEhYKElVTRVJfU1RBVEVfT0ZGTElORRAAEhMKD1VTRVJf",
            "U1RBVEVfREVBRBABEhMKD1VTRVJfU1RBVEVfV1VESRACEhQKEFVTRVJfU1RB",
            "VEVfQU5HRVIQAxIVChFVU0VSX1NUQVRFX1NISUVMRBAEEhcKE1VTRVJfU1RB",
            "VEVfRUxFQ1RSSUMQBRIWChJVU0VSX1NUQVRFX1ZFUlRJR08QBhIVChFVU0VS",
            "X1NUQVRFX1NJTEVOVBAHEhgKFFVTRVJfU1RBVEVfT05fR1JPVU5EEAgSEgoO",
            "VVNFUl9TVEFURV9NQVgQCSq5AQoLQ29udHJvbFR5cGUSFQoRQ09OVFJPTF9U",
            "WVBFX0xFRlQQABIWChJDT05UUk9MX1RZUEVfUklHSFQQARITCg9DT05UUk9M",
            "X1RZUEVfVVAQAhIVChFDT05UUk9MX1RZUEVfRE9XThADEhsKF0NPTlRST0xf",
            "VFlQRV9RVUlDS19MRUZUEAQSHAoYQ09OVFJPTF9UWVBFX1FVSUNLX1JJR0hU",
            "EAUSFAoQQ09OVFJPTF9UWVBFX01BWBAGKkUKDVJlY29ubmVjdFR5cGUSGQoV",
            "UkVDT05ORUNUX1RZUEVfSU5ST09NEAASGQoVUkVDT05ORUNUX1RZUEVfSU5H",
            "QU1FEAEqNwoJU3RvcmVUeXBlEhMKD1NUT1JFX1RZUEVfTk9ORRAAEhUKEVNU",
            "T1JFX1RZUEVfTk9STUFMEAEqUAoKQXZhdGFyU2xvdBIUChBBVkFUQVJfU0xP",
            "VF9OT05FEAASFAoQQVZBVEFSX1NMT1RfTUFJThABEhYKEkFWQVRBUl9TTE9U",
            "X1NIQURPVxACYgZwcm90bzM="));
    // The dependency array holds ConfigReflection.Descriptor, because the bytes refer to types
    // from that file and cannot be resolved without it. The first array lists six top-level enum
    // types, and the second lists fifteen message types in the order their messages appear in the
    // bytes. Each entry carries the CLR type, its static Parser and the C# property names in field
    // order. Protobuf uses those names to find the properties by reflection, so renaming a
    // property without updating its string breaks descriptor setup. The null arguments mean those
    // messages declare no oneofs or nested enums. PRO_LoginUser and PRO_UserInfo each list two
    // nested message slots. Both slots are null because those nested messages have no CLR class of
    // their own.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Unity.ConfigReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::RoomType), typeof(global::UserState), typeof(global::ControlType), typeof(global::ReconnectType), typeof(global::StoreType), typeof(global::AvatarSlot), }, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_Vector2D), global::PRO_Vector2D.Parser, new[]{ "X", "Y" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_PlayerBuff), global::PRO_PlayerBuff.Parser, new[]{ "BuffId", "EndTime" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_UserUpdate), global::PRO_UserUpdate.Parser, new[]{ "Mask", "Pos", "Veloity", "MaxEnergy", "Anger", "Score", "BallNum", "Kills", "Deads", "State", "Control", "SkillId", "KillInOnce", "MaxKillOneLife", "Energy", "EatenExpFoods", "Exp", "Level", "LevelPoint" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_KillLog), global::PRO_KillLog.Parser, new[]{ "DoubleKill", "TripleKill", "UltraKill", "Rampage", "FirstBlood", "GodLike", "MaxKill", "Kills" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_BattleLog), global::PRO_BattleLog.Parser, new[]{ "Win", "Mvp", "TotalBatlle", "TotalKill", "MaxKill", "TotalScore", "MaxScore" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_LoginUser), global::PRO_LoginUser.Parser, new[]{ "Uid", "UserName", "Avatars", "KillLog", "Item", "HeadId", "BattleLog" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_UserInfo), global::PRO_UserInfo.Parser, new[]{ "Uid", "UserName", "Avatars", "BornTime", "BornForce", "Team", "Update", "Buff", "HeadId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_Physics), global::PRO_Physics.Parser, new[]{ "Uid", "ItemId", "Cfgid", "Pos", "OriPos", "ApearTime", "Distroy", "Hidden", "HitId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_BattleProperty), global::PRO_BattleProperty.Parser, new[]{ "Hp", "MaxHp", "Level", "Exp", "Skills", "Pos" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_Food), global::PRO_Food.Parser, new[]{ "Id", "CfgId", "Pos" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PRO_GameResult), global::PRO_GameResult.Parser, new[]{ "Id", "Kills", "Deads", "DoubleKill", "TripleKill", "UltraKill", "Rampage", "FirstBlood", "GodLike", "Score", "Rank", "Reward" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Cost), global::Cost.Parser, new[]{ "ConfigId", "Num" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ItemNum), global::ItemNum.Parser, new[]{ "ConfigId", "Num" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ShopItem), global::ShopItem.Parser, new[]{ "Item", "Cost1", "Cost2" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::AllGameInfo), global::AllGameInfo.Parser, new[]{ "UserList", "EndTime", "ExpFoods", "Physic", "RoomKey" }, null, null, null)
        }));
  }
  #endregion

}

#endregion Designer generated code
