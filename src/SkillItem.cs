/// <summary>
/// Skill pick-up (cfgid 920010-920020).
/// </summary>
public class SkillItem : SceneItem
{
}
