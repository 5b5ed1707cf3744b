using System.Linq;
using UnityEngine;

public partial class SkillDatabase : MonoBehaviour
{
    public Combat combat;

    public SkillData[] GetSkillForClass(int classID)
    {
        return combat.skillData.Where(x => x.classID == classID).ToArray();
    }

    public SkillData GetDefaultClassSkill(int classID)
    {
        var list = combat.skillData.Where(x => x.classID == classID).Where(x => x.tier == 1).ToArray();
        if (list.Length == 0) return null;
        return list[0];
    }

    public SkillData GetSkillData(int skillID)
    {
        return combat.skillData.Find((SkillData data) => data.id == skillID);
    }
}
