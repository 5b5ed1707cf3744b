/*
 * Holds one skill slot: an id, the equipped skill, a cast percentage and a lock flag.
 */
using System;

[Serializable]
public class EquippedSkillHolder {
    public int id;
    public Skill skill;
    public float castPercentage;

    public bool locked;

    public EquippedSkillHolder()
    {

    }
    public EquippedSkillHolder(int id)
    {
        this.id = id;

    }

    public void ClearSkill(){
        skill = null;
        castPercentage = 0.0f;
    }

    public string GetFormattedCastPercentage(){
        // castPercentage is a fraction, so 0.25 shows as "25%".
        return (castPercentage*100).ToString("n0")+"%";
    }

    public void LoadSkill(Skill skill, float castPercentage = 5.1f){
        this.skill = skill;
        // The default of 5.1 fails this check, so a call without a percentage keeps the old value.
        // Only values below 5.0 are stored.
        if(castPercentage < 5.0f){
          this.castPercentage = castPercentage;
        }
        
    }
}
