/*
 * Represents one particle-count milestone: the constructor takes the count it requires and the
 * count currently owned, records whether it is met, and looks up the bonus text, award message and
 * bonus category tied to that exact count. All state is set once in the constructor and held in
 * public fields; nothing in this class updates it afterwards.
 */
using UnityEngine;

public class ParticleMilestone {
    /// <summary>
    /// Copied unchanged from the constructor argument and also used as the switch key, so it
    /// identifies which bonus this milestone carries.
    /// </summary>
    public int particlesRequired;
    public string bonusDesc;
    public string awardMsg;
    /// <summary>
    /// A snapshot taken at construction; owning more particles later does not change it unless
    /// another object sets this field.
    /// </summary>
    public bool reached;
    /// <summary>
    /// Seven thresholds (200, 400, 800, 1500, 3000, 6000, 12000) all map to intervention, so this
    /// value alone cannot tell which intervention was unlocked; bonusDesc or particlesRequired is
    /// needed for that.
    /// </summary>
    public GlobalModTypes bonusType;

    /// <summary>
    /// For example, particlesReqd 300 with particlesOwned 250 gives reached false and bonusType
    /// buildSpeed, while 300 owned gives reached true because the test uses greater-or-equal.
    /// </summary>
    public ParticleMilestone(int particlesReqd, int particlesOwned) {

        particlesRequired = particlesReqd;

        //is milestone currently reached?
        if (particlesOwned >= particlesReqd) {
            reached = true;
        } else {
            reached = false;
        }

        // Only exact listed counts match and there is no default branch, so a value such as 150
        // leaves bonusDesc and awardMsg null and bonusType at the enum's default value.
        switch (particlesReqd) {
            // Thresholds step by 100 up to 1000, then by 250 up to 3000, then double to 6000 and
            // 12000.
            case 100:
                bonusDesc = "-5% hiring hero cost";
                awardMsg = "Heroes cost 5% less to hire!  You still smell like feet, though.";
                bonusType = GlobalModTypes.heroHireCost;
                break;
            case 200:
                bonusDesc = "A new Intervention: Definite Defenzor";
                awardMsg = "You now have access to a new intervention!  Intervene wisely!";
                bonusType = GlobalModTypes.intervention;
                break;
            case 300:
                bonusDesc = "+5% construction speed";
                awardMsg = "Buildings now take 5% less time to build and upgrade!  Thank the OMEGA MULLET, those things take too long!";
                bonusType = GlobalModTypes.buildSpeed;
                break;
            case 400:
                bonusDesc = "A new Intervention: Rain of Death";
                awardMsg = "You now have access to a new intervention!  Don't waste it!";
                bonusType = GlobalModTypes.intervention;
                break;
            case 500:
                bonusDesc = "-5% blacksmith upgrade costs";
                awardMsg = "Upgrade costs at the blacksmith are now 5% less!  Better go make your junk less bad, stat!";
                bonusType = GlobalModTypes.blacksmithCosts;
                break;
            case 600:
                bonusDesc = "+5% XP gains";
                awardMsg = "Your heroes now get 5% more XP from killing monsters and stuff. You are cooking with fire now!";
                bonusType = GlobalModTypes.xp;
                break;
            case 700:
                bonusDesc = "+5% artifact charge speed";
                awardMsg = "Artifacts take 5% less time to charge!  Happy day!!";
                bonusType = GlobalModTypes.artifactChargeSpeed;
                break;
            case 800:
                bonusDesc = "A new Intervention: Evilest Eye";
                awardMsg = "You now have access to a new intervention!  Don't let it go to your head!";
                bonusType = GlobalModTypes.intervention;
                break;
            case 900:
                bonusDesc = "+5% expedition speed";
                awardMsg = "Expedition teams will now travel 5% faster!  Better get a move on!";
                bonusType = GlobalModTypes.expedSpeed;
                break;
            // 1000 is the last threshold in the 100-step run; the next case is 1250.
            case 1000:
                bonusDesc = "+5% Intervention Point recharge speed";
                awardMsg = "Your intervention points will now charge 5% faster!  Time to stick your nose in!";
                bonusType = GlobalModTypes.interventionPointRegen;
                break;
            case 1250:
                bonusDesc = "+5% research speed";
                awardMsg = "Your research efforts will now proceed 5% faster!  Get your discovery on!";
                bonusType = GlobalModTypes.researchSpeed;
                break;
            case 1500:
                bonusDesc = "A new Intervention: Instant Pre-Workout";
                awardMsg = "You now have access to a new intervention!  Do it for the right reasons!";
                bonusType = GlobalModTypes.intervention;
                break;
            case 1750:
                bonusDesc = "-5% alchemy cost";
                awardMsg = "Your alchemist can now convert resources 5% cheaper!  Neat-o cheeto!";
                bonusType = GlobalModTypes.alchConvertCost;
                break;
            case 2000:
                bonusDesc = "+5% blessing duration";
                awardMsg = "Your blessings will last 5% longer!  What a blessed blessing!";
                bonusType = GlobalModTypes.blessingDuration;
                break;
            // This is the only bonus in the table whose description gives a flat amount (+100)
            // rather than a 5% change.
            case 2250:
                bonusDesc = "+100 building space";
                awardMsg = "You can now build more building in your fortress!  Better get building!";
                bonusType = GlobalModTypes.buildingSpace;
                break;
            case 2500:
                bonusDesc = "+5% study speed";
                awardMsg = "Your heroes will study in the library 5% faster!  Speed reading time!";
                bonusType = GlobalModTypes.studySpeed;
                break;
            case 2750:
                bonusDesc = "+5% feature XP";
                awardMsg = "Now your features will get better faster!  Faster better!  Better faster!";
                bonusType = GlobalModTypes.featureXP;
                break;
            case 3000:
                bonusDesc = "A new Intervention: Shockwave";
                awardMsg = "You now have access to a new intervention!  Your farts smell less bad!";
                bonusType = GlobalModTypes.intervention;
                break;
            // From here the spacing doubles instead of growing by 250, and both remaining cases
            // unlock an intervention.
            case 6000:
                bonusDesc = "A new Intervention: Purificationization";
                awardMsg = "You now have access to a new intervention!  You are now less ugly!";
                bonusType = GlobalModTypes.intervention;
                break;
            case 12000:
                bonusDesc = "A new Intervention: Avatar of Obliteration";
                awardMsg = "You now have access to a new intervention!  Holy crap this one is stronk!";
                bonusType = GlobalModTypes.intervention;
                break;
        }
    }


}
