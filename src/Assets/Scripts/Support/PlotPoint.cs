/*
 * Holds the text for one story or tutorial step and fills it from a fixed table written into the
 * code. A caller creates an empty instance and then calls GeneratePlotPointDetails with a step
 * number. That call stores the number and, for ids 0 through 57, sets the title, body text and
 * closing quote from literal strings. The choices dictionary, plotImage and numChoices are never
 * written here, so they keep whatever values they get from other code. On a fresh instance those
 * are an empty dictionary, null and 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlotPoint
{
    public int id;
    public string title;
    public string description;
    /// <summary>
    /// Created with the object, so it is never null on a new instance, even though this class adds
    /// nothing to it.
    /// </summary>
    public Dictionary<string, string> choices = new Dictionary<string, string>();
    public string plotImage;
    /// <summary>
    /// Nothing here ties this to choices.Count, so the two can disagree unless whoever fills them
    /// keeps them in step.
    /// </summary>
    public int numChoices;
    /// <summary>
    /// Every case of the switch sets this together with title and description.
    /// </summary>
    public string plotQuote;

    /// <summary>
    /// Leaves every text field null, so the object has no content until GeneratePlotPointDetails
    /// runs.
    /// </summary>
    public PlotPoint()
    {

    }
    /// <summary>
    /// Looks up a step by number and overwrites id, title, description and plotQuote. id is
    /// assigned before the switch, so an id with no matching case (below 0 or above 57) still
    /// changes id while the three strings keep their earlier values, which are null on a fresh
    /// instance. Calling it twice on one object replaces the first call's text: 3 then 8 leaves
    /// only the step-8 text.
    /// </summary>
    public void GeneratePlotPointDetails(int plotID)
    {
        id = plotID;
        // Case labels run without gaps from 0 to 57. A new step needs a new case, and C# rejects a
        // repeated case label at compile time.
        switch (plotID)
        {
            // Opening step. Its body has two paragraphs split by \n\n and names the Heroes and
            // Overview menu buttons word for word, so renaming those buttons leaves this text out
            // of date.
            case 0:
                title = "First Things First";
                description = "Your chosen hero was standing out in a field near a ruined city like some sort of idiot. The first order of business is finding a base of operations. How convenient would it be if you found something perfect for that purpose nearby?  Be careful, as enemies roam the area.\n\nGet more information on your hero by clicking the 'Heroes' button in the menu bar on the left side of the screen. Click 'Overview' to get more information about every aspect of your progress.  Other buttons are for features that will be unlocked over time.  Good luck!";
                plotQuote = "\"Very few remember the world that was and so there is no name for the event that caused this, like 'the snap.'  For most, this world is all they've ever known.\" - Historian";
                break;
            // Combat tutorial that tells the player clicking an enemy focuses the hero on it. This
            // is description only; this method sets no targeting behaviour.
            case 1:
                title = "Battle Basics";
                description = "While adventuring you will frequently be attacked by roving enemies.  Your heroes will automatically attack whatever they feel like.  Click an enemy to tell your hero to focus on that one.  Later on you'll get skills and items to use, making combat more complicated.  For now, your hero will just smash.\n\nThis zone only has these weaksauce Mr. Barfy enemies.  Later zones will have stronger enemies!";
                plotQuote = "\"When the Scientomologists broke the world, strange creatures started appearing.  Some are obvious mutants of what was, but some are from nightmares or perhaps even Hell.\" - Historian";

                break;
            // Explains health and Awesome Power regeneration, with the abbreviations HP and AP
            // written into the text. Renaming those stats in the UI needs a matching edit here.
            case 2:
                title = "Health, Damage, and Regeneration";
                description = "Whenever your adventuring heroes have less than full health, they will slowly regenerate health (HP) automatically no matter whether they are in a map or battle or not. Initially this is fairly slow, but later upgrades and bonuses will speed it up.\n\nThe same is true of Awesome Power (AP), but that is for skills which you'll gain access to soon enough.";
                plotQuote = "\"For some as of yet unknown reason, the new energy permeating the world heals people more quickly.  Some say this is the manifestation of the awesome energy field that the Scientomologists are unable to fully suppress.\" - Historian";
                break;
            // Story step in which the fortress is gained. The text announces it, but this method
            // only sets strings, so running it grants nothing.
            case 3:
                title = "You Now Have a Fortress!";
                description = "Stuck in some webbing behind that giant spider you see a small stout man.  He says his name is Iggy Ignoramus and tells you about a cave nearby that would serve admirably as a base.  He leads you to it and you find that it is just perfect.\n\nYou tell him you are going to make it into your fortress and to repay you for saving him, he offers to serve as your construction foreman and help you build up this new fortress.  You readily agree.  Things are really looking up!";
                plotQuote = "\"The Scientomologists disrupted the electromagnetic spectrum somehow, so most technology no longer works.  Without electricity, many of the people who remained returned to living in caves\" - Historian";
                break;
            // Dungeon warning. The capitalized WARNING and the rule that fleeing restarts the
            // dungeon are plain text, and nothing in this class enforces them.
            case 4:
                title = "Dungeon Basics";
                description = "Wow, a creepy dungeon!  It is dank and smelly, and enemies lurk around every bend.  You need to be extra careful in here!\n\nWARNING! Monsters are stronger in a dungeon than in the associated overworld, so be sure you are strong enough. If you flee a dungeon, you have to start over from the very beginning.";
                plotQuote = "\"Many people actively opposed the Scientomologist takeover, but it quickly became apparent that they would need to go into hiding to survive.  A smart rebel will find and recruit them.\" - Historian";
                break;
            // States how hidden dungeons are found as a general rule. The text names no specific
            // area, so it fits whichever area triggers it.
            case 5:
                title = "Finding Dungeons";
                description = "There is a hidden dungeon in each area and at some point you will find clues to where the entrance is and an event will start that will have your heroes searching for it.  Dungeons are special maps that offer significant rewards, often in the form of unlocks, but the enemies there are more difficult than the ones on which the dungeons are found.";
                plotQuote = "\"The caves that people fled into were often subsequently infested with monsters, leaving those people trapped inside.  Killing the monsters didn't help - they always came back in similar numbers.\" - Historian";
                break;
            // Asks for a tavern and mentions paying in mullets, which step 17 explains as the
            // currency. Nothing in the ids makes the reader see 17 first.
            case 6:
                title = "Build a Tavern, Hire Some Heroes";
                description = "Your foreman, Iggy Ignoramus, suggests that you build a tavern so you can attract some other heroes to potentially join you in your quest.  He found some wood laying around he could use for the task.  He just needs some mullets from you to get started.";
                plotQuote = "\"There is a prophecy... that the 69 Dorks of Destiny will unite and restore The Awesome Theory and rid the world of the stupidity of the Scientomologists.\" - Historian";
                break;
            // Gives a click path from the fortress tab to Hire Heroes and says three heroes come
            // twice a day. These figures are literal, so changing tavern rules means editing this
            // string too.
            case 7:
                title = "To Hire Heroes, Click on the Tavern";
                description = "Now that you have a (crappy) tavern, heroes will starting showing up.  Click on the on the Tavern's manage building button in the fortress tab, then click 'Enter Tavern', then 'Hire Heroes' to see them.  At first only three will show up twice a day.  Upgrade your tavern to get more heroes to show up more often.";
                plotQuote = "\"The Awesome Theory is said to be a relic of incredible power that can heal the broken world.\" - Historian";
                break;
            // Introduces mini, regular and maxi bosses. The last line speaks of a spider miniboss
            // as already present, so the wording assumes that fight is about to start.
            case 8:
                title = "Of bosses, Mini, Regular, and Maxi";
                description = "At the end of each section of an area or dungeon, you'll encounter either a mini boss, a regular boss, or a maxi boss.  It will be tougher than the usual monsters in that area, but it will also often drop better stuff when you kill it.  Be careful, bosses can be strong and crafty.\n\nHey, look, here is a nasty giant spider miniboss to fight!";
                plotQuote = "\"Legends say the Scientomologists tried to destroy The Awesome Theory, but it resisted their efforts.\" - Historian";
                break;
            // Announces the explorer and his guild building. The quotation marks around Explorer's
            // Guild are escaped with \" so the literal stays a single string.
            case 9:
                title = "An Explorer Joins Your Forces";
                description = "Wandering in the bowels of the dungeon you find a lost explorer.  You give him helpful directions on how to get out of this slimy mudhole and in return he offers to set up an \"Explorer's Guild\" in your fortress.  You just need to build the structure to house it first.  Hopefully he won't get lost on the way back.";
                plotQuote = "\"The Scientomologists were able to disassemble The Awesome Theory.  And so they did, and carried the 42 resultant parts to every corner of the world.\" - Historian";
                break;
            // Build prompt for the mullet farm. Like the other build prompts, it only describes
            // the building and sets no unlock state.
            case 10:
                title = "Build a Mullet Farm";
                description = "You see a ghostly baseball player climbing out of a well so you go investigate.  Turns out the spirit is a buddy of your father's and he tells you that if you build it, he will come... and farm it, 'it' in this case being a mullet farm.";
                plotQuote = "\"Some people report having a feeling of being guided by a mysterious force, not quite like a voice in their head, leading them towards conflict with the Scientomologists\" - Historian";
                break;
            // Quarry prompt. The body is a single paragraph with no \n breaks, so it shows as one
            // block of text.
            case 11:
                title = "Build a Quarry for Your Miner";
                description = "You came across some guy poking around in a shallow cave.  Turns out he is a miner who was looking for some ore deposits and just went into the wrong cave.  You tell him about your wrong cave and he sounds interested, having nothing better to do.";
                plotQuote = "\"Even a single piece of The Awesome Theory can theoretically shield you from detection by the Scientomologist hunters.\" - Historian";
                break;
            // Lab prompt. The body is one long joke that still ends on the actual instruction,
            // building a place for the scientist.
            case 12:
                title = "Build a Lab for Your Researcher";
                description = "In a hugely surprising twist, there is a random person you've freed by killing that boss just now.  I bet you didn't see that coming.  Too bad this person is totally worthless in every way and won't unlock anything.  Wait, what? She will?  Oh, I guess she is some sort of new fangled scientist that is just dying for a place to set up a lab.  You figure you could build a place for her to get started.";
                plotQuote = "\"Science did not go away when the world broke, but it did change significantly and now requires new methods to discover its secrets.\" - Historian";
                break;
            // Barracks prompt. Its mention of needing more than three heroes is a literal count;
            // no hero cap is read from data.
            case 13:
                title = "Build a Barracks So You Can Have More Heroes";
                description = "You've ran out of places to have your heroes sleep.  You figure that you're going to need more than three heroes, so you better build someplace to put them.  You also figure you can build some crappy dormitory and call it a barracks so it sounds better.";
                plotQuote = "\"No one knows who the 69 dorks of destiny are or where they can be found.  Must they be specific people, or just be in the right place at the right time?\" - Historian";
                break;
            // Mine prompt. The text assumes a quarry upgrade has already been finished, but the
            // switch checks no such condition.
            case 14:
                title = "Build a Mine to Get Some Gems";
                description = "After completing that last quarry upgrade, your miner discovered a vein of gems near the quarry.  These gems could be valuable and useful for constructing other facier blinged out buildings.  You should build a mine to start harvesting these gems.";
                plotQuote = "\"Precious stones only have value for what they do.  Non-mullet wealth is no longer a thing.\" - Historian";
                break;
            // Expedition unlock text. The limit of one expedition at a time is typed as the digit
            // 1 in the string, not computed.
            case 15:
                title = "Expeditions Are Now Available";
                description = "Now that your nice and shiny Explorer Guild is built, you can undertake expeditions.  Go to the newly unlocked tab and check them out.  You can only do 1 at a time right now, but you can improve that by upgrading your Explorer Guild.";
                plotQuote = "\"The geography of the world is nothing like what it was.  No maps exist, and GPS is no longer a thing.  Humanity must explore the world anew.\" - Historian";
                break;
            // Sawmill prompt in two paragraphs separated by \n\n. The second paragraph carries the
            // actual build request.
            case 16:
                title = "Build a Sawmill to Make Wood";
                description = "You see a lone lumberjack chopping at a tree with a tiny axe.  You strike up a conversation and apparently he just really has a thing for turning trees into logs.  You could sure use someone like that so you offer him a place in your fortress.\n\nHe says he knows how a sawmill could be constructed if you have the materials for it.";
                plotQuote = "\"Industry no longer exists.  People must depend on specialized craftsman for just about anything.\" - Historian";
                break;
            // Lore step on the mullet currency. It gives no instructions, only background, and the
            // three double-quote escapes in its quote keep the attribution outside the speech.
            case 17:
                title = "WTF is the Deal With the Mullets?";
                description = "When the world fell, all economic systems ceased to exist.  Traditional money had no meaning.  Many things tried to take the place of money: hamsters, pizza boxes, nunchucks, but none of them stuck.\n\nEventually it was noticed that mullets were growing everywhere, even out of the ground, and everyone just started using them for money.  Makes total sense!";
                plotQuote = "\"Of all the phenomena that emerged after the world broke, spontaneous mullet growth has to be the strangest.  Some speak in whispers about an all powerful, sentient mullet that can grant blessings in exchange for offerings.  Sounds like bull, but worth investigating\" - Historian";
                break;
            // Assigning activities to heroes. The text has three paragraphs joined by two \n\n
            // pairs and a click path from the heroes tab to the activity icon beside the avatar.
            case 18:
                title = "Different Activities Are Available";
                description = "Now that you have hired a second hero, you need to choose what you want that hero to do.  You can assign heroes to a variety of tasks by clicking on the heroes tab, then click on the hero, then click on the activity icon next to the hero's avatar.\n\nSetting it to 'adventuring' will have them help your first hero fight monsters, while setting it to 'building' will make your construction and building upgrades happen faster, for example.\n\nYou want as many heroes as you can get - they are the most important facet of power and progress.";
                plotQuote = "\"Finding the 69 Dorks of Destiny and assembling the 42 pieces of The Awesome Theory is the only hope for defeating R. Lon Blubbard.\" - Historian";
                break;
            // First of three steps (19, 20, 21) that announce a new expedition type. All three
            // titles share the prefix 'A New Expedition Type is Available:' followed by the type
            // name.
            case 19:
                title = "A New Expedition Type is Available: Monster Lairs";
                description = "After dumptrucking that miniboss just now, you overheard a random nerf herder talk about some famous monster lairs that can found throughout the land that could hide some great loot.  That sounds like a great target for your expeditions!";
                plotQuote = "\"No one knows why the monsters emerged, and why so many of them resemble those in our stories and nightmares.\" - Historian";
                break;
            // Second expedition-type announcement. The text links it to completed research, but
            // that link exists only in the wording.
            case 20:
                title = "A New Expedition Type is Available: Ritual Sites";
                description = "That reseach you just completed allows you to undertake expeditions to Scientomologist ritual sites.  No one knows what kind of stupid stuff goes on there, but it is worth a shot to check out.  So get off your butt and do it already!";
                plotQuote = "\"Apparently, Scientomologists have devices that can block the field that wrecks technology, allowing them to continue to use all the gadgets inside their strongholds.\" - Historian";
                break;
            // Third expedition-type announcement, with the same title prefix as steps 19 and 20.
            case 21:
                title = "A New Expedition Type is Available: Old Ruins";
                description = "Your researchers have discovered the location of many old building that have fallen into ruins and now monsters use them as toilets.  They could have useful stuff in there. You should send some expeditions to them.";
                plotQuote = "\"The ruins of civilization peppers the globe.  Some treasures exist in these ruins, but dangers lurk also.\" - Historian";
                break;
            // Boss step. Step 8 also explains bosses; the two are separate ids with independent
            // text, so editing one does not change the other.
            case 22:
                title = "Bosses";
                description = "At the end of dungeons you'll find a stereotypical RPG trope, the boss.  They'll be the strongest thing you've fought to that point, and will have some minions with them to boot.  Be careful and be ready - they'll eat you and turn you into a turd later.";
                plotQuote = "\"Heroes have to worry not just about monsters, but also the hearts of evil men who use the devastation as an excuse to pillage and destroy\" - Historian";
                break;
            // Faction introduction. It warns of drawbacks and a cost but names none, so the
            // specifics are left to whatever screen shows factions.
            case 23:
                title = "About Factions";
                description = "There are other forces in the world that are also resisting R. Lon Blubbard and his Scientomologists and they've aligned themselves into several factions.  Some of these factions have reached out to your group, offering membership.  You may now chose to join a faction if you wish - but be careful, they can offer powerful benefits, but an alliance also comes with drawbacks and a cost.";
                plotQuote = "\"Many have realized that the only chance to resist the Scientomologist regime is thorugh banding together, though there is still disagreement about which banner to unite under.\" - Historian";
                break;
            // Training hall prompt. The HINT paragraph after \n\n states an extra skill slot for
            // all heroes as the benefit; this method grants nothing itself.
            case 24:
                title = "Build a Training Hall";
                description = "Oh look, you found a guidance counselor during your adventuring.  That seems worthless... but maybe you can bring them back to your dumpster cave and help guide your heroes into being less bad at their jobs by building a training hall or something!  Brilliant!\n\nHINT: Building the training hall will give you another skill slot for all your heroes!";
                plotQuote = "\"Jobs can give you purpose, and purpose can give you power.\" - Philosopher";
                break;
            // Skills unlock text. It gives class level 2 for the default skill, the same figure
            // repeated in step 34, so the two strings must stay consistent.
            case 25:
                title = "Skills Are Now Available";
                description = "Your class (aka your job) leveled up, giving you access to a skill.  All classes unlock their default skill at class level 2 and those skills are automatically equipped.\n\nLater you will unlock more skills and more skill slots to equip them.\n\nGo to the heroes tab, click a hero, then click the skills tab to see info on your skills and to equip them (when you get more).";
                plotQuote = "\"This process of learning new skills out of thin air is new, but what is not new is getting better at the things you practice, these skills included.\" - Historian";
                break;
            // Explains the clickable 'roamers'. Single quotes need no escaping inside a C#
            // double-quoted string, unlike the \" used elsewhere.
            case 26:
                title = "What Are These Things Floating Around?";
                description = "In this weird world, random garbage will float and bounce around all the time.  Be quick and click on these 'roamers' to discover what secrets they may hide, but be careful, not all of them are good.";
                plotQuote = "\"Mysteries literally float around waiting to be discovered in this new world\" - Historian";
                break;
            // Portal room step. A character speaks in escaped \" marks across paragraphs, and the
            // text names a second area that this method does not open.
            case 27:
                title = "Build the Portal Room to Reach New Places";
                description = "You've found a strage man babbling to himself about crazy super advanced math and portals to new worlds and the end of the world and other nonsense.  Once he sees you, he seems to come back to reality a little bit.\n\n\"You!  You can help me open the required portals, find and construct the Awesome Theory, and save us all!  Give me a place to work and I can use map fragments to open portals to new places!  I can open one right away in your fortress!\"\n\nThe portal to the second area, Slime (West)World has been opened and you can now build the Portal Room to open more new portals!";
                plotQuote = "\"Going somewhere without knowing the where is extremely dangeous, best to have an instantaeous travel portal to be safe.\" - Historian";
                break;
            // Death and resurrection rules: a longer countdown after each death, a shorter one
            // after staying alive, and a forced exit when the whole party dies at once. All of
            // this is description only.
            case 28:
                title = "Dying is a Fact of Life";
                description = "Oh noes! One of your heroes died!  Not a huge deal, honestly.  Heroes who have died will resurrect when the countdown timer expires, but be careful, each time they die the countdown is longer, but not dying for a while will shorten it.\n\nIf all your heroes die at the same time, you'll be dragged out of that area by ghost ninjas and will have to wait a bit to adventure again.  So don't do that, ok?";
                plotQuote = "\"Fortunately, death is often no longer permanent due to the strange energies permeating the world.  It is still mighty inconveient, though.\" - Historian";
                break;
            // Equipment tutorial: click once to compare, click again to equip, plus the trash icon
            // and the red X. These UI details are literal text that must follow any UI change by
            // hand.
            case 29:
                title = "Go Equip Your Equipment";
                description = "You stumble upon a strange talking tree that seems annoyed, but yet still has a gift for you.  How lucky!  You can equip these boxers by going to your hero and clicking the equipment tab.  Click the equipment once to compare it to what you are currently wearing (which is nothing right now, stop being naked you weirdo!).  Then click it again to equip it.\n\nClick the little trash can icon to trash it.  When equipped, click the red X to unequip it. All pretty standard stuff, really.";
                plotQuote = "\"Traditional guns, being chemical and not electrical, should still work, but don't for unknown reasons, so swords, knives, and clubs are the weapons of choice for most.\" - Historian";
                break;
            // Shrine prompt. A speech block in escaped quotes sits between two narration
            // paragraphs, with \n\n on both sides.
            case 30:
                title = "Build a Shrine For the OMEGA MULLET";
                description = "You have found the most luxurious, strange, glowing mullet floating in the air at the end of this dungeon.  Even more amazingly, it can speak.\n\n\"Behold! We are the OMEGA MULLET!  Build us a shrine worthy of our divine hairy majesty.  Do this for us and we shall condescend to grant you blessings if you appropriately bribe us.\"\n\nOK, that is super weird, but hey, let's go build a shrine!";
                plotQuote = "\"After learning of a sentient god-like mullet, nothing can surprise me anymore.\" - Historian";
                break;
            // Architectnodrome prompt in three paragraphs, the last of which states the building
            // is unlocked.
            case 31:
                title = "Build the Architectnodrome for Blueprints";
                description = "You have come across a dapper gentleman out in the wilderness.  He claims to be an architect from the old world and says he'll craft blueprints for you if you provide him a nice space to do so.\n\nYou have an idea, how about building a giant (just for show) battle tank for him to make blueprints in?  You could call it The Architectnodrome!\n\nThe Architectnodrome has been unlocked, go build it!";
                plotQuote = "\"Some jokes are just so bad they are not even really jokes, just pathetic attempts at humor that fail quietly.\" - Historian";
                break;
            // Tunnel clearing. The text states a precondition, that the party must not already be
            // in a map; this class does not check it.
            case 32:
                title = "Clear Tunnels for More Building Space";
                description = "The cave you have chosen to build your fortress in has plenty of space to build structures deeper in, but that space is filled with vile creatures that get stronger as you go.\n\nYou must clear those tunnels of these creatures before you can use the space.  Note that your adventuring party must not already be in a map to start clearing tunnels.  Good luck!";
                plotQuote = "\"It unfortunately is the ultimate fate of some adventurers to be eaten and then turned into a turd later.\" - Historian";
                break;
            // Talents: four branches, where the branch matching the hero's class is cheapest,
            // adjacent branches cost more and the opposite one double. The cost rule is only
            // described here, not computed.
            case 33:
                title = "Hero Talents Are Available";
                description = "Another way to customize your heroes and make them stronger/better is talents.  Click on a hero in the hero tab and then click on the talents tab.\n\nTalents branch out into the 4 archtypes: Brawler, Engineer, Rogue, and Magus.  If a hero's class matches the talent branch, the cost of the talent is the cheapest.The braches adjacent cost a little more, and talents on the opposite side cost double!  It is best, at least at first, to stick with talents that match your hero's class.\n\nNOTE: Heroes gain talent points for leveling up just about anything: overall level, activity level, skill levels, etc.";
                plotQuote = "\"A wide variety of talented individuals will be required to overthrow the tyranny of the Scientomologists.\" - Historian";
                break;
            // Class changes: the Noob class must reach level 3, classes change once per day, and
            // skills come at levels 2, 4, 6, 8 and 10. Level 2 repeats step 25, so the two must be
            // changed together.
            case 34:
                title = "You Can Now Change Classes";
                description = "Once a hero hits level 3 on its initial Noob class, the 4 basic classes become available, each with their own strengths and weaknesses.  Choose carefully, though you can change classes once per day.  Classes gain access to their default skill at level 2, and additional skills at levels 4, 6, 8, and 10.  Classes also have their own unique passive abilities.  Finally, classes modify a hero's stats, and those mods will improve as the class levels.";
                plotQuote = "\"It is hard to know one's calling without trying out a whole bunch of things first.\" - Philosopher";
                break;
            // Item tutorial. It names the 'Auto Items' setting and says items must first be moved
            // into the adventure bag; both are literal UI references.
            case 35:
                title = "Items and How to Use Them";
                description = "In the dirt nearby you found a small cracked vial filled with a gaseous stench.  If you smash this vial of farts at the feet of your enemies, the stench will weaken them for a time.\n\nBefore using an item, you must go to your inventory and add the item to your adventure bag.  As long as 'Auto Items' is enabled in the bottom right settings panel, heroes will automatically use items in your adventure bag from time to time.  These items can make the difference between success and failure in battle!";
                plotQuote = "\"For as long as stuff has existed, so has hoarding.\" - Philosopher";
                break;
            // Monster materials, written as a single paragraph with no line breaks. It names
            // crafting and building upgrades as later uses.
            case 36:
                title = "Monster Materials";
                description = "Monsters often drop materials in battle, either a part of themselves or something they were holding when you killed them.  You can see what you have collected in your inventory. These materials might seem useless right now,  but you'll eventually use them for all sorts of things, like crafting equipment, upgrading buildings.";
                plotQuote = "\"Human ingenuity often shows up when the oppressed need to make weapons out of random crap to fight persecution.\" - Historian";
                break;
            // Offline progress. The body speaks of a sample image and 'the example above', yet
            // this method never sets plotImage, so any picture must be assigned elsewhere.
            case 37:
                title = "Offline Progress";
                description = "This is a sample offline progress image.\n\nIf you close the game, your heroes will keep on doing what they were doing while you're gone.  You will gain XP and levels, and later features will continue to progress.  When you come back, you'll see a summary like the example above of what you gained while you were gone.";
                plotQuote = "\"The great thing about autonomy is how people can just do stuff without direct intervention.\" - Philosopher";
                break;
            // Interventions: one to start, usable once per day, with both limits upgradeable
            // later. The numbers are stated as words in the text.
            case 38:
                title = "Interventions";
                description = "If your heroes are about to get wiped out you can focus your limited power to affect the real world and intervene in combat to save them.  You start with one intervention and you can only use it once per day, but you'll be able to upgrade both of those things as you go.";
                plotQuote = "\"There is evidence of unseen forces affecting the world for both good and ill.  No one knows how or why.\" - Historian";
                break;
            // Blacksmith prompt. The second paragraph lists salvage, reroll, upgrade and later
            // crafting as what the forge enables.
            case 39:
                title = "Oh Look, a Blacksmith";
                description = "It looks that enemy had a captive... and what do you know, that captive has a skill you could use and would like to come to your fortress to use it.  Go build a forge so this guy can get to work.\n\nOnce you build a forge, this guy will be able to salvage, reroll, and upgrade your gear, as well as eventaully craft entirely new gear.";
                plotQuote = "\"Nothing in the history of mankind has caused as much innovation as the need to kill stuff.\" - Historian";
                break;
            // Artifactician step. Its body has three \n in a row, so two blank lines appear before
            // the professor's speech.
            case 40:
                title = "An Artifactician has been found!";
                description = "In a strange room just past the boss you found a strange dude in a strange chair who immediately starts yammering at you in a strange manner.\n\n\nFinally!  I am Professor Y-ne and I have important work to do!  You see these 2 mysterious artifacts?  There are many in the world and I must study them - build me an Artifactory this instant so I can do so!\"\n\nHis bossiness is annoying, but having an artifact expert on your team should help a lot so you decide to take with with you and do what he says.";
                plotQuote = "\"Study that which you don't understand and if understanding doesn't eventually blossom, maybe you're just dumb.\" - Philosopher";
                break;
            // Workers step. The asterisks around *workers* are literal characters in the string
            // and appear as typed unless the display treats them specially.
            case 41:
                title = "Workers Working on Work that Works";
                description = "Your heroes need help since they are so few and that is where *workers* come in.  Workers are nameless, faceless people that you can assign to various tasks around the fortress to help make things go faster or whatever.  A few have just showed up to help, and new ones come by every so often as they hear about your plight and make the trek to the fortress.\n\nThe Residential District building (more like a series of caves, but whatevs) is now available - upgrade it to increase how many workers you can have and speed up how often they show up.";
                plotQuote = "\"Many cultures have built amazing things on the backs of the common laborer... but history suggests you should pay a living wage.\" - Historian";
                break;
            // Awesome Particles. The text tells the player to hover over the particle icon in the
            // top bar to see unlocks.
            case 42:
                title = "Awesome Particles Surround us, Bind Us";
                description = "If the Force wasn't explained by something super dumb like midiclorians, it would instead be explained by something super cool like Awesome Particles which are tiny little bits of awesome that are in everything... but the more awesome something is, the more awesome particles it has.  See?  Way cooler than the Star Trek thing.\n\nWhen you accomplish stuff, you will accumulate these awesome particles and when you reach certain thresholds, you'll get bonuses and even unlock stuff.  Hover over the particle icon in the top bar to see what you've unlocked so far.";
                plotQuote = "\"Luminous beings are we, not this crude matter.  You must feel the Awesome around you.  Here, between you, me, the tree, the rock—everywhere, yes.  Even between the land and the ship.\" - Gandork the Purple";
                break;
            // Resources step. The body refers to resources shown at the top of the window from
            // this point on.
            case 43:
                title = "Resources?  All you need is a drop of dew and the energy of the Universe";
                description = "Now you'll see these resources at the top of the window from here on out.  These are your primary resources.  They'll be the ones you use most often for stuff.  You'll acquire and spend them in various ways.  You'll often want to keep on an eye out on how much of each of these you have, hence their promenent spot on the screen.";
                plotQuote = "\"You fell victim to one of the classic blunders! The most famous of which is, 'never get involved in a land war in Asia,'\" - Sicilian";
                break;
            // Storage shed prompt. The plans found under the monster exist only in the narrative.
            case 44:
                title = "Where is Marie Kondo When You Need Her?";
                description = "You are starting to build up a large amount of, uh, junk, and it would be handy to have a better way to store it.  Luckily, under the corpse of that monster you found the plans to build a storage shed.  Sounds perfect.";
                plotQuote = "\"Why do dragons never get any guff for hoarding?\" - Stupid Question Guy";
                break;
            // A second construction foreman, after the first in step 3. The text places him at the
            // end of a hidden area.
            case 45:
                title = "Another Foreman, What Are the Chances?";
                description = "At the end of this hidden area you find Sho'nuff, the former Shogun of Harlem.  He used to be a master of martial arts, but after getting spanked by Leroy Green he decided to get a haircut and go into construction and it turned out that he was pretty good at it.  For helping him get out of this area he agrees to join the team!";
                plotQuote = "\"Am I the baddest mofo low down around this town?\" - Sho'nuff, way back in the day";
                break;
            // New artifact, to be taken to the artifact expert introduced in step 40.
            case 46:
                title = "A floating electric gem... no biggie";
                description = "At the end of this hidden area you find a mysterious gem that floats in teh air with energy surging around it.  It is a new artifact!  Better get this back to Y-ne ASAP and figure out how to unlock its power.";
                plotQuote = "\"Mysterious affair, electricity\" - Samuel Beckett";
                break;
            // Another artifact, this time found at the end of an overworld rather than in a hidden
            // area.
            case 47:
                title = "Educational Toys are the Best";
                description = "At the end of this overworld in the rubble around the town you find a giant building block that seems to be infused with all the building talent of everyone who ever played with interlocking bricks.  You take the artifact, knowing it will help you build stuff.";
                plotQuote = "\"We shape our buildings; thereafter, they shape us.\" - Winston Churchill";
                break;
            // Summoner classes: one helper now and up to four later, summoned after the skill is
            // learned at class level 2, as the text states.
            case 48:
                title = "Need a Little Help?";
                description = "You've unlocked a class that can summon a combat helper.  Once you learn the skill at class level 2, your hero can summon something to the box to the right of your heroes.  Right now you can only have 1, but you'll eventually be able to have up to 4 at once.  Try to, uh, catch them all or something!";
                plotQuote = "\"Help is for the weak.  You should do everything yourself, to include everything.\" - Redundant Alpha Guy";
                break;
            // Alchemist step. It introduces the series of shops that steps 52 and 55 later add to
            // as the marketplace.
            case 49:
                title = "Hey look, an Alchemist!  What's an Alchemist?";
                description = "You've encountered an itinerant alchemist on the side of the road and strike up a conversation.  Turns out she is amenable to your cause and is interested in finding a permanent place to do business.  You know just the place in your slimy cave where you could set up a series of shops for this alchemist and hopefully more business people like her later!";
                plotQuote = "\"Alchemy sounds selfish, shouldn't it be alchewe instead?  Alche-us?\" - Bad Language Joke Guy";
                break;
            // Blue stones breaking into the mine. It asks for a gate built with the skills of the
            // portal specialist from step 27.
            case 50:
                title = "A Different Reality Intrudes";
                description = "While expanding your mine a worker noticed an area where strange blue stones have started to poke through the fabric of the world.  If this continues it could eventually destroy your fortress.  Time to leverage the portalogist's skills and build a gate here to harvest these stones before they become a problem.";
                plotQuote = "\"Whatever reality those stones are from has to be better than this toilet reality.\" - Optimist Prime";
                break;
            // Library prompt. The hermit joins on the promise of a library built for him.
            case 51:
                title = "Back in my Day, TV Was Called Books";
                description = "At the top of the tower you find a weird old hermit surrounded by stacks of books.  Turns out he has a passion, but all the books here are worthless garbage.  he wants to set up and run a real library somehwere one day.  You offer to build him one if he joins you and so he does!";
                plotQuote = "\"Are you kidding? Fencing, fighting, torture, revenge, giants, monsters, chases, escapes, true love, miracles...\" - Grandpa";
                break;
            // Apothecary. Unlike the build prompts, the text says her marketplace shop is set up
            // right away.
            case 52:
                title = "The Name's Forrest, Forrest Forrest";
                description = "Deep in the woods you come across an overgrown house that looks occupied.  It takes a while, but you find and convince the occupant that you're A) not a bunch of douches, and B) fighting the scientomologists.  Turns out she is an apothecary who was run out of her home by those jerkbags, so she is more than willing to come along and help the cause.  She'll set up a shop in the marketplace right away!";
                plotQuote = "\"Items that should not be possible to exist actually exist and that is just far out, am I right?\" - Hippie";
                break;
            // Orb upgrade that unlocks a new expedition type. The theme matches steps 19 to 21,
            // but the title does not use their shared prefix.
            case 53:
                title = "A Magical Orb Shall Show the Way";
                description = "That last upgrade finally pushed that Orb of Containment over the edge!  It erupted with power and you realize something is a little different.  It takes a minute to figure out, but eventually you realize that artifact unlocked the 'Loot Loathsome Laboratory' expedition type!  Maybe you'll be able to find some new research projects at these laboratories?";
                plotQuote = "\"If you can't get smarter, at least try to get less dumb.\" - Idiot";
                break;
            // Infinite portals. The text states that map fragments are used up on every entry,
            // unlike other maps.
            case 54:
                title = "To Infinity, But Maybe Not Beyond";
                description = "The portal master has made a breakthrough!  He has discovered a new type of portal that lead to infinite lands full of possibilities (and rewards)!  The first one has been unlocked for you, but he is going to need a LOT of map fragments to discover more, and unlike other maps you'll need to consume map fragments each time you enter one.  Can you reach infinity?  Of course not, but you should at least try!";
                plotQuote = "\"I cannot help it - in spite of myself, infinity torments me.\" - Alfred de Musset";
                break;
            // Marketplace shop. Its quote is about battle stances rather than the shop described
            // in the body.
            case 55:
                title = "An Elephant to Remember";
                description = "After clearing out that tunnel you discover that you've freed an elephant dude who had been trapped down there for some time by all the monsters.  Turns out he is a salesman and was waiting to talk to you about your car's extended warranty.  But since you don't have a car, he is willing to settle for setting up shop in your marketplace.  Go check out Babar's Bizarre Bazaar when you have a chance.";
                plotQuote = "\"Changing your battle stance in combat can make the difference between defeating and being eaten by a tough boss.\" - Tactician";
                break;
            // Garden prompt. The speech in the second paragraph is wrapped in escaped quotes.
            case 56:
                title = "That's a Lot of Corn";
                description = "At the end of the dungeon you come upon a giant cavern that is filled with corn.  So, so, so much corn.  Even the walls and ceiling are made of corn.  The corn is so densely packed that it would be a struggle to try to get through it.  While trying to figure out what to do, your heroes are approached by a, uh, corn being.\n\n\"Hey, I'm Cornholio!  I've heard of you guys!  Can I join you?  I'm great at gorwing stuff, I can manage a killer garden for you if you build a space for me.\"  You're sold, go build that garden!";
                plotQuote = "\"You'll be surprised at what growing some random plants will do for you... I'm not trolling you, I swear.\" - Foreshadowing Fred";
                break;
            // Last case, so ids above 57 fall past the switch. The body contains <b>really</b>, a
            // rich-text bold tag that renders as bold only in a text component that parses rich
            // text; anywhere else the tags appear as typed.
            case 57:
                title = "Form a Line";
                description = "At the end of the secret area you find a hidden building tucked away that looks like some kind of church.  Turns out it is a church of the future sight construction foreman (this is a <b>really</b> niche religion I'm guessing), and just stepping foot into the place has given you the ability to start training your foremen to queue up future construction efforts.  How unexpected!";
                plotQuote = "\"Planning ahead is certainly way better than planning behind... unless you like behinds, of course.\" - Obvious Quote Dude";
                break;

        }
    }
}
