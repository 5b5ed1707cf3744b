/*
 * Returns random flavour text for the game's UI and battle log: hero and fortress names,
 * reactions, rumors, battle titles and NPC lines. Each public static method builds a fresh list of
 * string literals, draws one index uniformly with Unity's integer Random.Range and returns that
 * entry. The methods share no state and can be called in any order. GetRumor is the one that takes
 * a level: it first picks one of three pools and then a line from that pool. GetSurprisePhrase and
 * GetAmbushPhrase read the hero's name into some entries before the draw.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so callers use RandomGenerators.GetX() directly and never need an
/// instance of this MonoBehaviour on a GameObject. Because each call rebuilds its list, editing a
/// pool only means editing the literal inside the matching method.
/// </summary>
public class RandomGenerators : MonoBehaviour {

    /// <summary>
    /// Picks one hero name from a fixed pool with equal odds per entry. An entry listed twice would
    /// be drawn twice as often. Nothing stops two heroes from getting the same name.
    /// </summary>
    public static string GetRandomName()
    {
        // The list is rebuilt on every call, so adding or removing an entry needs no other change:
        // the count read below always matches the literal.
        List<string> names = new List<string> { "Abrobadar", "Achilles", "Adolin", "Adriotagia", "Ajax", "Akane", "Akeem", "Akira", "Al Giordont'o", "Alastair", "Albert Turdstein", "Aldur", "Allanon", "Amano Jyaku", "Andrade", "Apollo", "Arondir", "Artax", "Asharak", "Ashertmarn", 
            "Atalantia", "Athena", "Atlas", "Atreyu", "Atropos", "Austin Powturds", "Azure", "Balthazar", "Barf the Mog", "Barfunkle", "Bastian", "Beaver", "Beavis", "Belgarath", "Bilbutt Barfgins", 
            "Bill", "Bill Cipher", "Bink", "Bionic Commode", "Bob-Omb", "Bomb Tomadil", "Bortus", "Brand", "Bruenor", "BuckraMega", "Buttface", "Butthead", "Camber of Culdi", "Candyman", "Captain Buttbeard", 
            "Captain Beardbutt", "Captain Mal", "Caramon", "Cardenia", "Cassius", "Catti-Brie", "Cecil", "Ce'Nedra", "Chud", "Chayla", "Chris Oak", "Chris Maple", "Chris Elm", "Chris Fir", 
            "Chris Birch", "Chonk", "Chunk", "Cid", "Clotho", "Cloud", "Clu", "Cypher", "Dalinar", "Darken Rahl", "Darrow", "Darth Turd", "Dazen Guile", "Dingus", "Dipper", "Dirk Putz", "Drake Faewylde", "Drizzt Do'Turden", "Drool", "Dumptruck", 
            "Durnik", "Durzo Blint", "Dyler Turden", "Eastley", "Edgar", "Egg Shen", "Ehlana", "Eleven", "Elrond", "Emerald", "Ender Wiggin", "Envy Adams", "Eriond", "Eshonai", "Esmerelda", "Eventine", "Falkor", "Faart McStaench", "Fix-It Ralph", "F'lar", "The Flatulator",
            "Flinx", "Frodork", "Gaea", "Galadriel", "Gannondork", "Garion", "Gavin Guile", "Gemma", "Gestahl", "Ghent", "Gideon Graves", "Gilgamesh", "Gmork", "Goblin King", "Goldmoon", 
            "Goondalf", "Gracie Law", "The Grinch", "Grogu", "Gromph", "Halbrand", "Hand Solo", "Harry Pooper", "Harry Pooter", "Herculess", "Hero McHeroFace", "Corporal Hicks", "Hoban", 
            "Hopper", "Hudson", "Hugh Janis", "Hugh Mann", "Huma", "Hurgle Gurgle", "Iago", "Ian Cormac", "Icarus", "Inara", "Isildur", "Jabba", "Jakc Burton", "Jafar", "Jafart", "Jagang", "Jarlaxle", "Jasnah", "Jaxom",
            "JeanClaudeVanTurd", "Jehosefart", "Jerle", "John Carter", "John Connor", "Jupiter", "Jupiturd", "Kahlan", "Kain", "Kalimar", "Kal Torak", "Kaladin", "Kaneda", "Karris", "Kazander",
            "Kefka", "Kelley", "Kelsier", "Kim Pine", "King Barfthur", "King Krappa", "Kiva", "Knives Chao", "Kraid", "Kronk", "Kurzgesagt", "Kvothe", "Kylara", "Kyle Reese", "Lachesis", "Lessa", "Lightning", "lim_dul", "Lo Pan", "Locke", 
            "Loki", "LoneStarr", "Lucas Lee", "Luijerk", "Luke Farttalker", "Lulu", "Lysander", "Maarken", "Madmartigan", "Sadmartigan", "Badmartigan", "Radmartigan", "Fadmartigan", "Mabel", "Miao Yin", "Mando", "Mandorallen", "Marioops", "Mars", "Marty McFart", "McDouchen", "McLovin", "Merciless Ming", "Mercury", "Merlin", "Merry", "Methuselah",
            "Mike Oxsmall", "Minerva", "Mishra", "Mnementh", "Moelach", "More Cowbell", "Morgana", "Mork from Dork", "Morpheus", "The Moundturd", "Mr. Barfy", "Mr. Universe", "Ned Ryerson", "Ned the Head", "Needlenose Ned",
            "Neo", "NeoMaxiZoomDweebie", "Nerf Herder", "Newt", "Neysa", "Nicci", "Nickelwise", "Dimewise", "Quarterwise", "Dollarwise", "Northley", "Nox", "Nyx", "Odin", "Odyssius", "Oliver", "Orion", "Otter", "Percival",
            "Pippin", "Pluto", "Polgara", "Primus", "Prince Candy", "Princess Buttergallon", "Princess Butterpint", "Princess Butterquart", "Princess Cupperbutt", "Q", "Quartus", "Quintus",
            "R2-Derp2", "Rachela", "Raiden", "Raistlin", "Ramona Flowers", "Ranma", "Regis", "Ridley", "Ringold", "Ripley", "River", "Rohan", "Rosa", "The Rowan", "Rubbish Clop", "Rydia",
            "Rysn", "Sabin", "Sad Gilmore", "Salmissra", "Samfool Gamgee", "Sarah Connor", "Saturn", "Scott Pilgrim", "Secondus", "Señor Sharts", "SensiosHa", "Septimus", "Setzer", "Sevro",
            "Sextus", "shadowpyre", "Shallan", "Shamalamadingdong", "Sharty Shorts", "Shea", "Shepherd Book", "Sigmoid Fraud", "Silk", "Simon Belmont", "Simon Belsnot", "Sioned", "Sir Spew", "Slappy",
            "Slartibartfast", "Slartifartfast", "Sloth", "Solid Stank", "Sos the Rope", "Sour Bill", "Southley", "SmellsLikeTeenFarts", "Sparhawk", "The Special", "Stan", "Steven Stills", "Stile",
            "Strider", "Striturd", "Sturm", "Switch", "Sylphrena", "Tanis", "Tasselhoff", "Tatewaki Kuno", "TazerFace", "Ted Lasso", "Roy Kent", "Keely Jones", "Coach Beard", "Jamie Tartt", "Led Tasso", "Teia", "Terra", "Tertius", "Tetsuo",
            "Thanatos", "Thanus", "The Operative", "Thor", "Thunder", "Tidus", "Trent", "Tristan", "Tron", "Turd for Brains", "Una", "Uncle Buck", "Uranus", "Urza", "Venus", "Vicks", "Vin", "Vitruvius", "Vultan", "Wakka", "Wang Chi", "Wang Chung",
            "Wart", "Wash", "Wedge", "Westley", "Wreck-It Felix", "Wren", "Wulfgar", "Wyatt Burp", "Wyatt Slurp", "WyldStyle", "Yoduh", "Yvainne", "Yzma", "Zakath", "Zarathustra",
            "Zartax", "Zaxxon", "Zedar", "Zedd", "Zelduh", "Zero", "Zeus", "Zoe", "Zubrette", "Zuse", "Zuul", "4th Stooge" };
        // max first holds the entry count and is then reused for the chosen index, so after the
        // next line it no longer means a maximum.
        int max = names.Count;
        // The int overload of Random.Range includes the lower bound and excludes the upper, so the
        // result runs from 0 to Count - 1 and is always a valid index. For example, with 8 entries
        // it yields 0 through 7.
        max = Random.Range(0, max);
        // This indexing is in range only because the list is never empty. An empty literal would
        // make Range(0, 0) return 0, and names[0] would throw.
        return names[max];
    }

    /// <summary>
    /// Same uniform draw as GetRandomName, over the fortress-name pool. No check keeps a new pick
    /// from matching an earlier one.
    /// </summary>
    public static string GetRandomFortressName()
    {
        List<string> names = new List<string> { "The Fart Shack", "Dutch Ovenland", "Slimy Mudhole", "McDowell's", "Wally World", "Cave McCaveFace", "Chateau Stench", "Fort Forty McFort", 
            "Forty McFortFace", "NotABunker", "ThisIsn'tMyHouse", "WhereIkeepMyMullet", "BigHouse on the Mullet", "Just a Sewer", "Super Awesome Cave!", "Your Parents' Basement",
            "Cave", "The Butt, er, Bat Cave", "Caving Inn", "Concave", "Hotel Califartia", "Hotel Crapifornia", "Butt Bunker", "Camel Tot", "Crapalot", "Snotting Hill",
            "Diarrhea Depths", "Guano Gulley", "Turd Tunnels", "Constipation Cavern", "Crap Castle", "Dung Digs", "Flatulence Flophouse", "Poopy Pigsty", "Douchecanoe Den", "Colon Cavern",
            "Rectum Residence", "Arse Apartment", "Fort Fartstain", "Turdstone Manor" };
        // Each of the entries has a 1 in Count chance. Appending an entry shrinks every other
        // entry's odds evenly.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks a success message from 8 entries. Each has a 1/8 chance, because the index drawn from
    /// Range(0, 8) is 0 through 7.
    /// </summary>
    public static string GetCongrats()
    {
        List<string> names = new List<string>
        { "Great job, nerd!", "Yeah, yeah, good for you, now beat it, dork.", "Whooptie freaking doo, no one cares, but good job, I guess.", "Congraturdlations!",
          "You did good, kiddo.", "Uh, yay, or whatever.", "You suck less now!", "Everyone is surprised at your success." };
        // The same count-then-index pattern as the other pickers. The list must stay non-empty for
        // the lookup two lines down to be valid.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 11 refusal lines. Each call is independent, so the same line can come up twice
    /// in a row.
    /// </summary>
    public static string GetRejection()
    {
        List<string> names = new List<string>
        {
            "Yo, turd, you can't do that right now.", "You got turds in your ears?  I said you can't do that.",
            "Hey turd for brains, no means no.", "Look, you can keep pushing, but that turd has sailed.", "A turd walks into a bar, now it's a popsicle.  Also, no.", "No can do, so beat it, nerd.", 
            "Stop being so dumb, that's a big no.", "Nice try, Fartimus Maximus, but no.", "Negative, ya dingus. Now go away before I taunt you for a second time.", "Nope!  Go chow on some farts.", "Get lost and go dutch oven yourself."
        };
        // With 11 entries, Random.Range(0, 11) returns 0 through 10.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 10 insults uniformly. Each line has a 10% chance per call.
    /// </summary>
    public static string GetInsult()
    {
        List<string> names = new List<string>
        {
            "You look like the wet side of a fart.", "You make turbo dorks seem cool.", "You smell like a sack of unwiped buttholes.", "Did you find your brain in a bowling alley lost and found?",
            "I've heard farts that sound smarter than you.", "Calling you 'turd for brains' is insulting to turds.", "Your mother was a hamster and your father smelt of elderberries.", "You miserable, vomitous mass.", "Beat it, nerd!",
            "Moron!  Your bus is leaving!"
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 15 victory lines. Each line has a 1 in 15 chance.
    /// </summary>
    public static string GetWinBattle()
    {
        List<string> names = new List<string>
        {
            "Surprisingly, you won that battle!", "You won?  How lucky!", "You won... for now", "You won... this time", "Victory!", "Victurdry!", "Winner winner chicken turd!", "Looks like losers win sometimes",
            "Win now, loser forever", "Win now, loser always", "You won?  How?", "You won?  Is this a dream?", "You won, but they weren't trying", "Blah, blah, blah, winning, whatever", "You remain unflushed!"
        };
        // Range's upper bound is exclusive, so passing Count rather than Count - 1 is what lets
        // the last entry be drawn at all.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 7 lines for when the party runs from a fight. Each line has a 1/7 chance.
    /// </summary>
    public static string GetRunAwayPhrase()
    {
        List<string> names = new List<string>
        {
            "You bravely ran away!", "Better to run than be pantsed", "Yeah, that's right, keep running", "OK, but you can't run from what you are!", "Run, Forrest, run!", "Coward, thy name is you",
            "Have somewhere better to be?"
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 6 messages about replaying a map. The index comes from Range(0, 6), so it runs
    /// 0 through 5.
    /// </summary>
    public static string GetRestartMap()
    {
        List<string> names = new List<string>
        {
            "Now your heroes are heading back to do it all over again... because they're bored, or idiots.",
            "Time to run that map again... because your heroes have nothing better to do.", "Time to re-run that same map... wooo, fun.", "Time to grind that map again because this is an RPG and that is what you do.", "Didn't you just finish that map?  Time to do it again I guess.",
            "Time to grind that map again, this is how we know we're playing a real old school RPG."
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 4 idle-party messages. Each has a 25% chance per call.
    /// </summary>
    public static string GetChilling()
    {
        List<string> names = new List<string>
        {
            "Your heroes are now chilling out waiting for your instructions, because they lack will and even proper brains.", "Your heroes are done doing the thing and now they're doing nothing because they're brain dead zombies.",
            "Your heroes finished that area and are now standing around picking their noses.", "Your idiots, I mean heroes, are ready for a new thing to do now."
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 3 party-defeat messages. Each is about 33% likely.
    /// </summary>
    public static string GetWipedOut()
    {
        List<string> names = new List<string>
        {
            "Your heroes have been defeated.  Ghost Ninjas have dragged them back to your fortress where they will resurrect... eventually.",
            "Your super lame hero party got annihilated.  Great job, stooge.  Now you have to wait for them to resurrect.", "Pathetically, your team got dumptrucked just now.  Better luck next time."
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 6 flee lines. Every entry ends with a trailing space and an unfinished clause,
    /// so it reads correctly only when more text is appended after it. Any new entry should keep
    /// that trailing space.
    /// </summary>
    public static string GetFleePhrase()
    {
        List<string> names = new List<string>
        {
            "Like a bunch of wussies, your heroes fled ", "Like stereotypical Frenchmen, your heroes ran away from ", "Like a gaggle of weiners, your heroes fled ", "Like a husband when it is time to do chores, your heroes vanished from ",
            "Like a turd getting flushed, your heroes disappeared from ", "Like beer at a frat party, your heroes disappeared from "
        };
        // Random.Range(0, 6) gives 0 to 5, covering all six flee openers.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one interjection from a long pool, with equal odds per entry. Duplicated wording
    /// elsewhere in the list would raise that wording's share.
    /// </summary>
    public static string GetExclamation()
    {
        List<string> names = new List<string>
        {
            "Holy farts!", "By the OMEGA MULLET's holy locks!", "What the freak just happened?!", "Wowzers!", "Holy boogers!", "Cheese and crackers!", "Mega turds!", "Double turds!", "Triple turds!",
            "Quadruple turds!", "Mother of all turds!", "Double farts!", "Triple farts!", "Balls!", "Baller!", "Redonkulous!", "Slap the fat douche!", "Totally bonkers!", "That was bananas!", "Rad!", "Gnarly!",
            "Whoop!", "Sick!", "Hooray!", "Stronk!", "Stonks!", "Dude!", "Far out!", "Holy mullets!", "Whoa!", "Righteous!", "Bodacious!", "What?  What!", "That was like one in a dozen!", "Door the shut front!",
            "Totes Magoats!", "Hutts' Butts!"
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 4 expedition-failure stories, each with a 25% chance. The method only returns
    /// text and changes no game state.
    /// </summary>
    public static string GetExpeditionFailMessage()
    {
        List<string> names = new List<string>
        {
            "Your expedition team fell asleep on the side of the road and got robbed.  They were unable to finish the expedition and returned to the fortress with nothing except shame.",
            "Your expedition team putzed around too much and ran out of food, so they had to come back with nothing to show for it.  You really should fire these nerds.",
            "Scientomologists ambushed your expedition team and they were lucky to escape with their lives.  The loot they had acquired was all stolen.  Curses!",
            "Turns out that expedition was a scam.  When the team arrived at the destiniation all that was there was a note about wanting to contact us about our car's extended warranty and a phone number."
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks a rumor whose pool depends on level. Pool 1 holds general and status-effect tips, pool
    /// 2 holds ten progression tips and pool 3 holds four late tips. First a tier is drawn from 1
    /// to level, then a line is drawn uniformly inside that tier.
    /// </summary>
    public static string GetRumor(int level)
    {
        // Declared once and assigned inside whichever branch runs, since each branch does its own
        // count-then-index draw.
        int max;
        // Random.Range(1, level + 1) gives 1 through level inclusive. At level 1 it always gives
        // 1. At level 2 it gives 1 or 2, each half the time. At level 3 each tier gets a third.
        // Any value of 3 or more falls to the last branch, so at level 5 the odds are 1/5 for tier
        // 1, 1/5 for tier 2 and 3/5 for tier 3.
        int rng = Random.Range(1, level + 1);
        // level 1
        if (rng == 1)
        {
            // Tier 1 pool. It is the only pool reachable at level 1, and it stays in the draw at
            // every higher level.
            List<string> names = new List<string>
            {
                "Upgrading some buildings could unlock other buildings, so maybe you should do it even if doesn't seem super useful?", "Word on the street is... you're ugly.", "Regular attacks have a 5% base chance to cancel a pending skill - intelligence helps prevent it and perception helps make it happen.",
                "Any time you gain any amount of a resource, there is a chance you'll get 1 of a premium version of that resource instead.", "You can make most pop up boxes go away by clicking them.", "You should make manual backup saves once in a while in case your auto-save gets borked somehow - that might save your bacon.",
                "More heroes and higher stats will help you explore maps faster.", "You don't pay me so these tips are my only income.  Please continue, I HAVE 5 KIDS TO FEED!", "Skills are either magic-based or physical-based.  Magic skills work better with more intelligence and physical skills work better with more aptitude.",
                "The standard measure of distance here is the kilomullet (km).  That is the length of 1,000 average sized mullets.", "Stance change bonuses increase the longer a hero has held their current stance.", "Your current foreman will only make training progress when no construction is going on.  Other foremen will train all the time.",
                "Higher activity levels will increase the bonus the hero provides to that feature and will garner some talent points.", "The first secret area will unlock a new building that will help you store more stuff.  It's ok, I guess.", "If you're sick of that douchy foreman, Iggy Ignoramus, consider exploring the second secret area...",
                "I heard that another construction foreman is lost out there in a hidden area.  Having another of those could be useful.", "The third secret area will unlock a new building that will help out a whole bunch.  I recommend getting that thing ASAP.", "Awesome is measured in Awesome Units (AU).  One AU is 42.7 ampere watt epochs per siemen ohm meter electron.",
                "If you're having trouble with a boss, just re-run a map for a while.  A couple levels and little bit of equipment should do the trick.", "The 'burn' effect reduces HP by 1%/sec (partially nullified by regeneration) and causes you to take 10% more damage from skills.", "The 'frozen' effect makes the action guage fill 33% slower and causes you to do 25% less regular attack damage.",
                "The 'stoned' effect makes the action guage fill 4x slower, but you take half damage from regular attacks and your regular attacks deal 2x damage.", "The 'inspired' effect makes your skills execute 25% faster and reduces the delay for your next action after a skill by 25%.", "The 'bleed' effect reduces HP by 1%/sec (partially nullified by regeneration), causes a character to take 10% more damage from regular attacks and their regular attacks do 75% daamge.","The 'awesomified' effect increases all stats by 20%", "The 'stupidified' effect decreases all stats by 20%", "The 'barrier' effect decreases all incoming damage by 50%, but the duration of the effect is reduced by 1 second per damage reduced.",
                "The 'sleep' effect stops the battle guage completely and greatly increases crits received and greatly reduces dodge.  Taking a hit reduces the duration of sleep.", "The 'fear' effect makes the character quake with fear and do nothing on a combat turn 40% of the time.", "The 'berzerk' effect increases damage dealt by 25%, but the character will only attack.",
                "The 'dazed' effect makes the character do nothing on a combat turn 25% of the time and increases the chance that a skill will fail.", "The 'seal' effect prevents a character from using skills.", "The 'inept' effect prevents a character from using items.", "The 'sharp sight' effect doubles the chance of landing a critical hit.",
                "The 'lure' effect causes adversaries to target the lured character with attacks almost all the time.", "The 'poison' effect causes characters to lose HP instead of gain HP at the regeneration rate.", "The 'regen' effect causes characters to regenerate HP at triple their usual rate."
            };
            // Here max switches from the tier roll's companion to this pool's count. Its value
            // from any earlier use is not read.
            max = names.Count;
            // A second, independent draw. The tier roll in rng does not bias which line inside the
            // pool is picked.
            max = Random.Range(0, max);
            return names[max];
        }
        else if (rng == 2) // level 2
        {
            // Tier 2 holds 10 lines. At level 2 each one has a 1/2 × 1/10 = 1/20 chance per call.
            List<string> names = new List<string>
            {
                "Earning expedition and research feature levels will give all the associated teams more upgrade points to use.",
                "Many items have weaker effects on minibosses and even weaker effects on bosses.", "Deep progress into infinity portals can be very rewarding.", "Higher rarity heroes have better stats, but also need more XP to level.",
                "Research efficiency is one of the better long term investments.", "Rumor has it that the guy you're talking to right now thinks you're an idiot and should leave.", "There is a way to unlock the ability the auto-renew blessings... but that is all I know.", "The 2nd Noob skill, Decent Belch, is underrated.  You should level most heroes to Noob level 4 to acquire it for use.", "I hear tell that talent points are gained from levels, class levels, and skill levels, among other things.",
                "Some douche told me that when you unlock a new feature, you often unlock new research projects, expedition types, books, or other stuff."
            };
            // Count is 10, so the next draw returns 0 through 9.
            max = names.Count;
            max = Random.Range(0, max);
            return names[max];
        }
        else // level 3
        {
            // Tier 3 holds 4 lines. At level 3 each one has a 1/3 × 1/4 = 1/12 chance.
            List<string> names = new List<string>
            {
                "Powerful artifacts or new books can be found in deeper tunnels and some secret areas.", "Super secret stuff coming soon!", "I am one step closer to retiring from my life of crime thanks to your dumb donations.",
                "When adding properties to equipment at the blacksmith, it will usually be a specific one that item is known for, but there is a small chance it will be some other random one"
            };
            // The draw over the 4 tier-3 lines returns an index from 0 to 3.
            max = names.Count;
            max = Random.Range(0, max);
            return names[max];
        }
    }

    /// <summary>
    /// Picks one of 16 remarks about the hero currently selected. None of them reads any hero data,
    /// so the text does not depend on which hero is picked.
    /// </summary>
    public static string GetSelectedHeroQuip()
    {
        List<string> names = new List<string>
        {
            "No, not that one!  I think something is wrong with their brain... if they even have one.", "Yeah, that's a good choice.  Strong back... even if it is more crooked than a Scientomologist's brain stem.",
            "That there is the oldest hero I've ever seen in my entire life.  How is it still alive?", "Yes, take that one!  The stench of that one has been killing me for hours!", "That is definitely the shiniest rock in the box.",
            "Are you sure?  Seems like a giant tool to me.", "That one tried to pay for ale with pocket lint.", "I've met dumber people... barely.", "Never before have I seen an actual turd look and act so much like a person.", "They're all risky, but that one might be the biggest risk of all.",
            "That one has potential... potential to be pain in your butt.", "You know what they say, the turd never falls far from the butt... or something like that.", "That one could be cannon fodder, at least.",
            "That douche makes crappy heroes look awesome.", "Idiot, thy name is that hero.", "That one seems surprisingly decentish... at least compared to the usual refuse that lands in here."
        };
        // With 16 entries each quip has a 1/16 chance. The index from Range(0, 16) runs 0 through
        // 15.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }


    /// <summary>
    /// Picks one of 9 lines for the portal-opening character. Each line has a 1/9 chance, and the
    /// choice does not depend on any building level.
    /// </summary>
    public static string GetCartographerTalk()
    {
        List<string> names = new List<string>
        {
            "I love math... math is great... especially quantum divergent infinitely recursive non-Euclidian geometry... that is how I open these portals, after all",
            "Upgrade this building to help me open better portals for you, duh!", "There are some weird forces at work in the world and portals can lead to impossible places.", "I'm busy, what do you need?",
            "Secret areas will have extra challenges, but reap better rewards.", "Secret areas get harder each time you complete them, but they'll keep giving you better rewards for each completion as well.",
            "The further along we go, the harder the portals are to open and the more fragments I need to do the required calculations.", "No one is perfect... I hate it, but sometimes I fail in opening a portal.",
            "Infinity portals are weird.  I don't even understand them.  Unlike the other portals, I need to use fragments every time you enter one."
        };
        // Same count-then-index draw. Range(0, 9) gives 0 through 8.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one short activity phrase for resupply time from a long pool, with equal odds per
    /// entry. The phrases carry no trailing punctuation.
    /// </summary>
    public static string GetResupply()
    {
        List<string> names = new List<string>
        {
            "Packing the, uh, packs", "Getting head stuck in a sack", "Wistfully gazing at the horizon", "Looking for snacks", "Filling the booze, er, waterskins",
            "Tying your shoes", "Finding your lucky stick", "Procrastinating", "Crop dusting those actually doing something", "Peeing on the fire", "Burying the privvy",
            "Stuffing food into your pockets", "Taking a pre-adventure dump", "Making pants not be on backwards anymore", "Kicking rocks", "Making a sandwich", "Taking a break",
            "Contemplating existentialism", "Laughing at your own joke", "Getting tangled up in a rope", "Being productively productive", "Complaining", "Scraping poop off your boots",
            "Staring off into space", "Sneaking away for a nap", "Making armpit fart noises", "Actually helping", "Wandering aimlessly", "Climbing a tree"
        };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 8 preemptive-strike lines. 3 of them insert hero.name, so about 3/8 of results
    /// mention the hero. The whole list, name entries included, is built before the draw, so hero
    /// is read on every call even when the chosen line does not use it.
    /// </summary>
    public static string GetSurprisePhrase(Hero hero)
    {
        // The concatenations run while the list is built, so the name is captured as it is at call
        // time.
        List<string> names = new List<string>
        {
            "Preemptive strike!  The enemies were so startled they pooped their pants a little!",
            "Preemptive strike!  The party surprised the enemies so much they nearly had a seizure!",
            "Preemptive strike!  The enemies were so stunned that one dropped a liver it was snacking on!",
            "Preemptive strike!  You scared the farts right out of these enemies... phew, stench!",
            "Preemptive strike!  " + hero.name + "'s horrid, but well-timed belch startled the enemies!",
            "Preemptive strike!  These dumb enemies weren't even paying attention!",
            "Preemptive strike!  " + hero.name + " threw a rock to distract the enemies!",
            "Preemptive strike!  " + hero.name + "'s BO is so bad that the enemies were stunned a bit!"
        };
        // Range(0, 8) gives 0 through 7, so each of the eight lines, with or without the name, is
        // equally likely.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 5 ambush lines, and 4 of them contain hero.name, so 4 in 5 results name the
    /// hero. As in GetSurprisePhrase, hero is read while building the list, before the draw.
    /// </summary>
    public static string GetAmbushPhrase(Hero hero)
    {
        // Each name entry is built by concatenation at list creation, so any change to the hero's
        // name shows up only in later calls.
        List<string> names = new List<string>
        {
            "Enemies interrupted the party's fart contest and ambushed them!", "" + hero.name + " was busy taking a dump and the enemies ambushed the party!",
            "The enemies snuck up on the party while " + hero.name + " was daydreaming... it is an ambush!", "" + hero.name + " was too occupied with their wedgie and didn't notice these enemies!  Ambush!",
            "" + hero.name + " was scratching their butt instead of watching out for enemies!  Ambush!"
        };
        // With 5 entries the index from Random.Range(0, 5) runs 0 through 4.
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 11 battle-start titles. Each has a 1/11 chance.
    /// </summary>
    public static string GetBattlePhrase()
    {
		// The literal is on one line, but the pattern is the same as the other pickers: any entry
		// added here joins the uniform draw with no other change.
		List<string> names = new List<string> { "Monster Attack!!!11oneonesix", "Mash Some Monsters!", "Fight!  Fight!  Fight!", "Do You Ever Even Read This?", "Over There, a Squirrel!", "Fighty Fight Time", "Enter Egregious Enemies", "Monsters or Whatever I Guess", "Fighting and Stuff", "More Grinding, Yay", "Fighting or Whatever" };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 8 titles for a pot-breaking event. Each has a 12.5% chance.
    /// </summary>
    public static string GetBreakPotsPhrase()
    {
        List<string> names = new List<string> { "Public Vandalism!", "Breaking Stuff for no Reason", "Smash Things Belonging to Others!", "They Were Ugly Pots Anyway", "RPGs Sure Hate Pots!", "All Pots Must Die!", "Smoking Some Pots!", "Die Pots!  Die!  Die!  Die!" };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 8 titles for a teacher encounter. The draw is uniform over indices 0 through 7.
    /// </summary>
    public static string GetStrangeTeacherPhrase()
    {
		List<string> names = new List<string> { "Strange Teacher!", "Insufferable Instructor!", "Peculiar Professor!", "Curious Coach!", "What's Up With This Weird Dude?", "Astonishing Advisor!", "Mystifying Mentor!", "Terrific (Terrible?) Tutor!" };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }

    /// <summary>
    /// Picks one of 7 treasure-hunt titles. Each has a 1/7 chance, and the pool, like every pool
    /// here, is rebuilt on each call rather than cached.
    /// </summary>
    public static string GetTreasureHuntPhrase()
    {
        List<string> names = new List<string> { "Treasure Hunt!", "Quest For Booty!", "No One Knows How to Use a Paper Map!", "X Marks the, uh, Something!", "Woo, Finding Lost Stuff!", "Scavenger Hunt!", "Sidequest is the Bestquest" };
        int max = names.Count;
        max = Random.Range(0, max);
        return names[max];
    }
}
