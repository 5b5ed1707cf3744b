/*
 * Fills an ExploreManager's dungeonEvents collection with nine fixed dungeon encounters. Each
 * encounter is a DungeonEvent carrying an ID, a DungeonEventType, an intro description, two player
 * choices, and a success and a failure message for each choice. BuildDungeonEventDatabase does all
 * of the work. It builds each event in turn, sets its fields, and adds it straight to the
 * manager's collection, so the event data ends up held by the manager rather than by this
 * component. The exploreManager field must be assigned before the method is called, and the events
 * are only present in the manager once the call has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// A MonoBehaviour, so it lives on a GameObject and its public fields are serialized and set in the
/// Unity inspector; it keeps no event data of its own.
/// </summary>
public class DungeonEventDatabase : MonoBehaviour
{
    /// <summary>
    /// Destination for every event built below. If this is left unassigned, the first Add call
    /// throws a NullReferenceException right after DE1 is built, and no event reaches any
    /// collection.
    /// </summary>
    public ExploreManager exploreManager;
    public Sprite[] eventImages;
    
    /// <summary>
    /// Each call creates nine new DungeonEvent objects and appends them in ascending ID order: 0,
    /// 10, 20 and so on up to 80. Nothing here clears dungeonEvents first, so anything already in
    /// it stays ahead of these entries. If the collection starts empty, position i holds ID 10 * i;
    /// for example, the miniBoss event, ID 50, is the sixth added and sits at index 5.
    /// </summary>
    public void BuildDungeonEventDatabase()
    {

        //########################################################################################################
        //Branching path V V V

        DungeonEvent DE1 = new DungeonEvent();
        // IDs step by 10 from 0, one per event, so the nine events here use 0 through 80 with no
        // repeats.
        DE1.dungeonEventID = 0;
        // Every event in this method gets a different DungeonEventType value, so within this set
        // the type identifies one event as surely as the ID does.
        DE1.dungeonEventType = DungeonEventType.branchingPath;
        // The intro shown before the player picks; it ends by asking for a choice that matches the
        // two options listed next.
        DE1.eventDescription = "You come to a fork in the tunnel.  To the left you hear scratching and other animal-type noises, but to the right you hear nothing but deathly still silence.  Your torch even seems to barely penetrate the gloom in that direction.  Which way will you go?";
        // choiceDescription, choiceSuccessText and choiceFailText are parallel lists. Entry 0 of
        // each belongs to the first option and entry 1 to the second. Every event here supplies
        // exactly two entries in all three lists. Reordering or extending one list without the
        // others pairs an option with another option's outcome text.
        DE1.choiceDescription = new List<string> { "Go towards the animal noises, they are probably just squirrels", "Go towards the sounds of nothing. That means there is probably nothing there, right?" };
        DE1.choiceSuccessText = new List<string> { "Those noises were being made by enemies, but luckily for you they are just run of the mill guys and not super monsters or anything.", "In an incredible stroke of luck, the ominous silence was due to... absolutely nothing.  There is nothing down this way.  Time to carry on." };
        // Same order as choiceDescription: entry 0 is the failure message for the first option and
        // entry 1 for the second.
        DE1.choiceFailText = new List<string> { "Ooooh, bad choice, those noises were being made by some particularly stronk enemies and they just noticed you.", "Uh oh, that silence was due to everything being incredibly afriad of that monstrous enemy right in front of you.  I hope it isn't as strong as it looks!" };
        // A fraction between 0 and 1, here 0.7. It is one value per event shared by both options,
        // since no per-option chance is set. Across the nine events it runs from 0.6 for the
        // cursed chest and the bridge up to 0.85 for the vendor.
        DE1.baseSuccessChance = 0.7f;

        // Each event is added as soon as it is filled in. If an exception interrupts the method
        // partway, the events added before that point remain in the collection.
        exploreManager.dungeonEvents.Add(DE1);
        //########################################################################################################


        //########################################################################################################
        //distractedEnemies V V V

        DungeonEvent DE2 = new DungeonEvent();
        // Second event, so it is appended directly after the branching-path event with ID 0.
        DE2.dungeonEventID = 10;
        DE2.dungeonEventType = DungeonEventType.distractedEnemies;
        DE2.eventDescription = "You see a group of strong enemies fighting over the corpse of a hero.  It looks like they are trying to eat it... gross.  What will you do?";
        // Option 0 is the direct attack and option 1 the sneak; the success and fail lists below
        // follow that same order.
        DE2.choiceDescription = new List<string> { "Charge while yelling curses and epithets and attack the enemies and hope to demolize them and take them by surprise", "Attempt to sneak around them and hope that they will not notice your party while they are distracted by their quarrel and their... meal." };
        DE2.choiceSuccessText = new List<string> { "Your tactic worked, the enemies panicked and tripped over each other trying to prepare for your attack.", "You manage to stay quiet despite the stench of rotting meat and sneak around the enemies and continue on your way." };
        DE2.choiceFailText = new List<string> { "Well, turns out the enemies knew you were there the whole time and this was a trap.  Now they have the drop on you.  Nice job.", "You snuck right into a perfect area for an ambush and now you have to fight while still smelling that corpse.  Gross." };
        // 0.75 sits between the branching path's 0.7 and the 0.8 used by most of the later events.
        DE2.baseSuccessChance = 0.75f;

        exploreManager.dungeonEvents.Add(DE2);
        //########################################################################################################


        //########################################################################################################
        //resourceTrader V V V

        DungeonEvent DE3 = new DungeonEvent();
        DE3.dungeonEventID = 20;
        DE3.dungeonEventType = DungeonEventType.resourceTrader;
        DE3.eventDescription = "You have a trader hanging out in a room in this dungeon.  He doesn't want help, but he does want to trade.  Are you interested?";
        DE3.choiceDescription = new List<string> { "Take him up on his generous but suspicious trade offer", "Pass on this offer, like a selfish jerk" };
        DE3.choiceSuccessText = new List<string> { "The trader takes your stuff, gives you his stuff, doffs his hat, and disappears down a corridor, probably to get eaten by a monster.  Seemed like a nice guy, too.", "The trader expressed his regret you could not make a deal and walked off the way you came, whistling a merry tune.  What a weirdo." };
        // The \" escapes inside this C# literal produce real quotation marks around the trader's
        // line in the displayed failure text.
        DE3.choiceFailText = new List<string> { "The trader takes your stuff and as you are reaching to grab his, he points behind you and says \"What in the world could that be?!\" You turn, but nothing is there, and when you turn back, he is gone. He stole your stuff!  What a jerk!", "The trader does not take your refusal well and calls out to his enforcers to teach you lesson in manners." };
        // Same 0.8 as the shortcut, miniBoss and finalBoss events; only the vendor is higher and
        // only the chest and bridge lower.
        DE3.baseSuccessChance = 0.8f;

        exploreManager.dungeonEvents.Add(DE3);
        //########################################################################################################


        //########################################################################################################
        //shortCut V V V

        DungeonEvent DE4 = new DungeonEvent();
        DE4.dungeonEventID = 30;
        // A shortCut event; unlike the fight-only events, its first option's success text
        // describes progress rather than a battle.
        DE4.dungeonEventType = DungeonEventType.shortCut;
        DE4.eventDescription = "You see a narrow crack in the wall with a faint light in the distance.  It seems like it might be a short cut based on the geography of the dungeon.  Do you want to take it?";
        DE4.choiceDescription = new List<string> { "Give the shortcut a try, worst case is you get trapped in a narrow tunnel with flesh eating rats, right?", "Take no chances, and just go the normal boring way." };
        DE4.choiceSuccessText = new List<string> { "Well would you look at that, it really was a shortcut!  You can tell you are further along the dungeon thanks to that little detour.", "Better normal and boring than trapped in a narrow tunnel and eaten by ROUSs, right?" };
        DE4.choiceFailText = new List<string> { "Oh great, the narrow crack led back to where you've already been, and before you go back through it, a minor rockslide make it impassable.  I guess you should feel lucky that the rockslide didn't happen while you were in the tunnel!", "Maybe you should have taken the shortcut - as soon as you turn the next corner a horde of strong enemies heard you coming and have been waiting for you." };
        // 0.8, matching the trader; the value is stored exactly as written, with no scaling in
        // this method.
        DE4.baseSuccessChance = 0.8f;

        exploreManager.dungeonEvents.Add(DE4);
        //########################################################################################################


        //########################################################################################################
        //vendor V V V

        DungeonEvent DE5 = new DungeonEvent();
        DE5.dungeonEventID = 40;
        DE5.dungeonEventType = DungeonEventType.vendor;
        DE5.eventDescription = "You run across a cave-to-cave salesman, who is very happy to see you.  Would you like to take him up on his great limited once in a lifetime offer?";
        DE5.choiceDescription = new List<string> { "What a great deal, go for it!  I'm sure it won't end up collecting dust on a shelf somewhere.", "This guy seems susper sus, get the heck out of here before he knocks you out and tries to harvest your liver." };
        DE5.choiceSuccessText = new List<string> { "You paid up and got your thing as advertised with no shenanigans.  How unexpected and lucky!", "You tell the guy that you have to go get your wallet and then you run away.  He was surprised at this manuever and so you got away without incident.  Lucky!" };
        DE5.choiceFailText = new List<string> { "You pay up and the merchant turns to get your item... then looks back and smirks at you.  He runs away and before you can give chase, an enemy suddenly attacks.  Great, there is no way you are going to catch that guy.", "The salesman doesn't take rejection nicely.  He calls his enforcer out to encourage you pay up... or die." };
        // 0.85 is the highest base chance among the nine events.
        DE5.baseSuccessChance = 0.85f;

        exploreManager.dungeonEvents.Add(DE5);
        //########################################################################################################


        //########################################################################################################
        //encounter with miniBoss V V V

        DungeonEvent DE6 = new DungeonEvent();
        DE6.dungeonEventID = 50;
        // miniBoss type with ID 50; both of its options lead into the same fight and differ only
        // in who gets the advantage.
        DE6.dungeonEventType = DungeonEventType.miniBoss;
        DE6.eventDescription = "A stronger than usual enemy is in the tunnel up ahead.  It looks like there is no avoiding this douche, what would you like to do?";
        DE6.choiceDescription = new List<string> { "Charge in like crazy people hoping to take the enemy by surprise.", "Approach the enemy carefully, wary of traps and sudden attacks." };
        // Entry 1 is the careful approach, whose success text describes a fight with no advantage
        // for either side.
        DE6.choiceSuccessText = new List<string> { "Your crazy person gamble paid off - the enemy was taken aback by your insanity and you got the jump on it!", "A careful approach offers less risk and less reward.  Both you and the enemy come into the battle without an apparent advantage." };
        DE6.choiceFailText = new List<string> { "It appears the enemy was waiting for exactly this tactic and ended up surprising you instead.", "Your careful approach gave the enemy the chance to spring a trap on you which tangled you up a bit, giving it an advantage." };
        DE6.baseSuccessChance = 0.8f;

        exploreManager.dungeonEvents.Add(DE6);
        //########################################################################################################


        //########################################################################################################
        //encounter with final boss V V V

        DungeonEvent DE7 = new DungeonEvent();
        DE7.dungeonEventID = 60;
        // finalBoss type with ID 60, added seventh, so its position follows the miniBoss event.
        DE7.dungeonEventType = DungeonEventType.finalBoss;
        DE7.eventDescription = "It appears the end of the dungeon is ahead and the stronger thing you've seen so far is up there.  What to do?";
        DE7.choiceDescription = new List<string> { "Gird your loins for a fight and get in there, this is going to be hairy!", "Flee this powerful creature like a coward and live to fight another day." };
        // Entry 1, the flee option, is the only success text in this method that speaks of having
        // to start the area over.
        DE7.choiceSuccessText = new List<string> { "Because your loins were sufficiently girded, you entered combat with this monstrosity at a mild advantage.  Go smash some face!", "You were able to get out of there unscathed, but enemies are going to reinfest this whole area and you'll have to start over next time." };
        DE7.choiceFailText = new List<string> { "You did not gird your loins enough as you peed yourself a little when you got close to this thing and saw how terrifying it was.  Good luck not dying!", "You tried to flee but tripped on your own feet in your terror.  This gave the boss a chance to pounce.  Prepare to maybe die!" };
        DE7.baseSuccessChance = 0.8f;

        exploreManager.dungeonEvents.Add(DE7);
        //########################################################################################################


        //########################################################################################################
        //cursed chest V V V

        DungeonEvent DE8 = new DungeonEvent();
        DE8.dungeonEventID = 70;
        // cursedChest type with ID 70; both options' failure texts lead to a fight.
        DE8.dungeonEventType = DungeonEventType.cursedChest;
        DE8.eventDescription = "There is a totally innocuous chest surrounded by bones of previous adventurers.  Nothing sus about this.  What next?";
        DE8.choiceDescription = new List<string> { "It is just a chest, nothing to be afraid of.  Open that thing already!", "Chest?  More like portal to the underworld.  No thanks, let's walk far around this thing." };
        DE8.choiceSuccessText = new List<string> { "Oh look, loot!  You were right, nothing to be afraid of at all, except maybe free riches!", "You went as far around this thing as you could... and nothing happened as you left it behind.  Whew!" };
        DE8.choiceFailText = new List<string> { "Once you touched the chest it was swallowed up by a giant ground beast you now have to fight.  Who could have forseen this?  ", "In your haste to avoid the chest, you came upon a group on enemies that took you unaware!" };
        // 0.6, tied with the bridge for the lowest base chance in this set.
        DE8.baseSuccessChance = 0.6f;

        exploreManager.dungeonEvents.Add(DE8);
        //########################################################################################################


        //########################################################################################################
        //Bridge V V V

        DungeonEvent DE9 = new DungeonEvent();
        DE9.dungeonEventID = 80;
        // bridgeCrossing type with ID 80, the largest ID in this set.
        DE9.dungeonEventType = DungeonEventType.bridgeCrossing;
        DE9.eventDescription = "You come upon a chasm with a bridge crossing it.  A powerful looking brigand is standing in front of it and demands payment.  Now what?";
        DE9.choiceDescription = new List<string> { "Powerful, schmowerful, time to cave in that douche's face!", "A fight with a strong dude like that might not be smart right now, pay up, I guess." };
        DE9.choiceSuccessText = new List<string> { "Looks like that douche was all talk and ran away.  Time to cross a bridge.", "You paid up and were allowed to cross without being asked about your name, favorite color, or quest... how disappointing." };
        DE9.choiceFailText = new List<string> { "The brigand approaches... and gets even scarier up close.  Myabe you made a mistake itching for a fight?", "The brigand takes your money, and then sends some cronies after you after you cross the bridge anyway.  What a douche." };
        DE9.baseSuccessChance = 0.6f;

        // Last Add of the method; after it, nine events have been appended in ID order.
        exploreManager.dungeonEvents.Add(DE9);
        //########################################################################################################


    }
    
    
}
