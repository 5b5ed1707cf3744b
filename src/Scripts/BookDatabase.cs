/*
 * Acts as a hardcoded catalogue of library books. GetBookData maps a sparse integer id to a newly
 * built BookData, loading its sprite from Resources at Icons/Library/ followed by the id, and
 * returns null for any id it does not list. GetUnlockableBooks runs a caller-supplied id list
 * through GetBookData and keeps the books whose unlockedBy equals the requested UnlockType.
 * Nothing is cached or stored on the component, so every lookup allocates a new object and
 * performs a new Resources.Load. In the listed entries, ids below 500 are account books and ids
 * from 500 up are hero books.
 */
using System.Collections.Generic;
using UnityEngine;

public class BookDatabase : MonoBehaviour
{
    /// <summary>
    /// Each case builds its BookData with an object initializer, so any field a case omits keeps
    /// its default: unlockedBy and upgradeDisplayType become the zero value of their enums. Because
    /// each call returns a new instance, a caller may change its fields without affecting later
    /// lookups. Resources.Load returns null when no sprite exists at the path, which leaves
    /// bookImage null rather than throwing. Percent entries use small fractions such as .01 for
    /// bonusPerLevel, while flat entries use whole numbers such as 4.
    /// </summary>
    static public BookData GetBookData(int id)
    {
        // Ids are sparse, so gaps such as 4 or 12 fall through to default and yield null; a new
        // book needs its own distinct case label.
        switch (id)
        {
            // Available by default, with a percent studySpeed bonus of .01 and unlockedBy left at
            // its enum default; 7 chapters at 50000 give a product of 350000.
            case 1:
                return new BookData()
                {
                    id = id,
                    name = "Library Basics",
                    type = BookType.account,
                    flavorText = "What makes a good library?  I have no idea, maybe try reading this book, eh?",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 7,
                    baseTimePerChapter = 50000,
                    bonusType = GlobalModTypes.studySpeed,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = true,
                };

            // Here 8 × 55000 = 440000. It is not unlocked by default, yet unlockedBy is not set,
            // so it carries the zero UnlockType value and is returned only by GetUnlockableBooks
            // calls for that value.
            case 2:
                return new BookData
                {
                    id = id,
                    name = "Library Intermediates",
                    type = BookType.account,
                    flavorText = "Don't just make a better library, make a better library faster",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 8,
                    baseTimePerChapter = 55000,
                    bonusType = GlobalModTypes.libraryXpBoost,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = false,
                };
            // Here 9 × 65000 = 585000, the longest per-chapter time among ids 1 to 3; like id 2 it
            // is locked by default and has no explicit unlockedBy.
            case 3:
                return new BookData
                {
                    id = id,
                    name = "Library Advanceds",
                    type = BookType.account,
                    flavorText = "What is better than making the effect of what you study better?  What?",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 9,
                    baseTimePerChapter = 65000,
                    bonusType = GlobalModTypes.studyEffect,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = false,
                };

            // Ids 4 to 9 have no case. Here 12 × 45000 = 540000, with a percent workerGainTime
            // bonus of .01 per level, and the book is available by default.
            case 10:
                return new BookData
                {
                    id = id,
                    name = "Bringing Workers to Yards With Milkshakes",
                    type = BookType.account,
                    flavorText = "No one has any idea what milkshakes have to do with anything... or even what a milkshake is anymore, but this will help you gain workers faster.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 12,
                    baseTimePerChapter = 45000,
                    bonusType = GlobalModTypes.workerGainTime,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = true,
                };

            // This is a flat modifier, so bonusPerLevel 1 is a whole number rather than the
            // fractions used with ModType.percent; 15 × 44000 = 660000.
            case 11:
                return new BookData
                {
                    id = id,
                    name = "Combating Undercrowding",
                    type = BookType.account,
                    flavorText = "Want to stuff more people into tiny little spaces?  This book is for you!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 44000,
                    bonusType = GlobalModTypes.maxWorkers,
                    modType = ModType.flat,
                    bonusPerLevel = 1,
                    unlockedByDefault = true,
                };
            // A flat buildingSpace bonus of 5 per level across 8 chapters; 8 × 47000 = 376000. The
            // integer literals assigned here widen to double for both numeric fields.
            case 19:
                return new BookData
                {
                    id = id,
                    name = "Tetris For Dummies",
                    type = BookType.account,
                    flavorText = "Get better at fitting blocks together so you can do the same for buildings when you build them.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 8,
                    baseTimePerChapter = 47000,
                    bonusType = GlobalModTypes.buildingSpace,
                    modType = ModType.flat,
                    bonusPerLevel = 5,
                    unlockedByDefault = true,
                };
            // Here 10 × 48000 = 480000, with a percent buildSpeed bonus of .01, and the book is
            // available by default.
            case 20:
                return new BookData
                {
                    id = id,
                    name = "Un-Unmaking Buildings",
                    type = BookType.account,
                    flavorText = "Get faster at the opposite of smashing buildings into bits",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 48000,
                    bonusType = GlobalModTypes.buildSpeed,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = true,
                };
            // The first entry in the switch with an explicit unlock source. Because unlockedBy is
            // expedition, GetUnlockableBooks with UnlockType.expedition includes it; 10 × 52000 =
            // 520000.
            case 21:
                return new BookData
                {
                    id = id,
                    name = "Measure Once, Cut Twice",
                    type = BookType.account,
                    flavorText = "Use less stuff when turning stuff into buildings by throwing away the measuring tape and using a chainsaw for everything",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 52000,
                    bonusType = GlobalModTypes.buildEfficiency,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };

            // bonusPerLevel .02 is double the .01 used by every earlier percent entry; 10 × 51000
            // = 510000. It is locked by default, with unlockedBy left at the enum default.
            case 30:
                return new BookData
                {
                    id = id,
                    name = "Searching for Bobby Finishyou",
                    type = BookType.account,
                    flavorText = "Want to find more rare creatures that will likely kill you?  Well, here's how!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 51000,
                    bonusType = GlobalModTypes.rareEnemyChance,
                    modType = ModType.percent,
                    bonusPerLevel = .02,
                    unlockedByDefault = false,
                };

            // A fractional step of .015 per level over 15 chapters; 15 × 50000 = 750000, and no
            // unlock source is set.
            case 40:
                return new BookData
                {
                    id = id,
                    name = "Of Beakers and Potions",
                    type = BookType.account,
                    flavorText = "Items are kinda bad, but this book can make them only sorta bad instead!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 50000,
                    bonusType = GlobalModTypes.itemBoost,
                    modType = ModType.percent,
                    bonusPerLevel = .015,
                    unlockedByDefault = false,
                };
            // A percent bonus of .025 on interventionPointRegen; 12 × 42000 = 504000. Like ids 2,
            // 3, 30 and 40, it is locked by default with no unlockedBy.
            case 50:
                return new BookData
                {
                    id = id,
                    name = "Intervening For Turbodorks",
                    type = BookType.account,
                    flavorText = "Are your heroes a bunch of idiots?  Intervene more often with the secrets in this book!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 12,
                    baseTimePerChapter = 42000,
                    bonusType = GlobalModTypes.interventionPointRegen,
                    modType = ModType.percent,
                    bonusPerLevel = .025,
                    unlockedByDefault = false,
                };
            // One of three entries that set upgradeDisplayType, here to reduxPercent, paired with
            // a .02 percent alchConvertCost bonus; 16 × 45000 = 720000.
            case 60:
                return new BookData
                {
                    id = id,
                    name = "Alchemy for Alcheturds",
                    type = BookType.account,
                    flavorText = "Alchemists are generally crooks, so read up for tips on how to get a better exchange rate for your resources.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 16,
                    baseTimePerChapter = 45000,
                    bonusType = GlobalModTypes.alchConvertCost,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    modType = ModType.percent,
                    bonusPerLevel = .02,
                    unlockedByDefault = false,
                };
            // The value .030 is the same double as .03. Here 20 × 48000 = 960000, and the book
            // unlocks through expedition.
            case 61:
                return new BookData
                {
                    id = id,
                    name = "Accelerated Agile Alchemy",
                    type = BookType.account,
                    flavorText = "Teach your alchemist how to break conversion projects into phases and emphasize continuous collaboration and improvement",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 20,
                    baseTimePerChapter = 48000,
                    bonusType = GlobalModTypes.alchConvertSpeed,
                    modType = ModType.percent,
                    bonusPerLevel = .030,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };
            // Unlike its neighbours 61 and 64, this alchemy book is available by default. Its .05
            // per level is the largest percent step in the table; 20 × 40000 = 800000.
            case 62:
                return new BookData
                {
                    id = id,
                    name = "Vast Vats and Where to Find Them",
                    type = BookType.account,
                    flavorText = "Learn how to either make bigger alchemy vat or fit more stuff into the ones you have, I guess",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 20,
                    baseTimePerChapter = 40000,
                    bonusType = GlobalModTypes.alchMaxVatCapacity,
                    modType = ModType.percent,
                    bonusPerLevel = 0.05,
                    unlockedByDefault = true,
                };
            // Id 63 has no case, so GetBookData(63) returns null. Here 10 × 52000 = 520000, with
            // an expedition unlock and a .025 percent bonus.
            case 64:
                return new BookData
                {
                    id = id,
                    name = "Cherry Tots of Fire",
                    type = BookType.account,
                    flavorText = "If you get this reference, you're old.  Also, this book is all about speeding up that apothecary brewing so you can get your new fangled consumables faster",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 52000,
                    bonusType = GlobalModTypes.apothecaryBrewSpeed,
                    modType = ModType.percent,
                    bonusPerLevel = 0.025,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };


            // The second reduxPercent entry, with a percent heroHireCost bonus of .02; 10 × 50000
            // = 500000, unlocked by expedition.
            case 70:
                return new BookData
                {
                    id = id,
                    name = "How to Influence People",
                    type = BookType.account,
                    flavorText = "Influence here meaning getting people to work for you for cheap.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 50000,
                    bonusType = GlobalModTypes.heroHireCost,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    modType = ModType.percent,
                    bonusPerLevel = .02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };

            // An account book whose bonus is startingHeroStats at .02 percent; 10 × 55000 =
            // 550000, unlocked by expedition.
            case 71:
                return new BookData
                {
                    id = id,
                    name = "Strength of Attraction",
                    type = BookType.account,
                    flavorText = "Figure out how to encourage stronger heroes to show up to your tavern.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 55000,
                    bonusType = GlobalModTypes.startingHeroStats,
                    modType = ModType.percent,
                    bonusPerLevel = .02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };


            // 57500 is the only per-chapter time in the table that is not a whole thousand; 10 ×
            // 57500 = 575000.
            case 72:
                return new BookData
                {
                    id = id,
                    name = "Strange Heroes and How to Find THem",
                    type = BookType.account,
                    flavorText = "Annoying by all the crappy heroes showing up?  With these tips, you can attact more awesome heroes!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 10,
                    baseTimePerChapter = 57500,
                    bonusType = GlobalModTypes.heroRarity,
                    modType = ModType.percent,
                    bonusPerLevel = .02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };


            // fleeTimerRedux uses ModType.percent but leaves upgradeDisplayType at its default,
            // unlike ids 60, 70 and 511; 12 × 59000 = 708000.
            case 80:
                return new BookData
                {
                    id = id,
                    name = "Flight of the Conchoads: A Survival Guide",
                    type = BookType.account,
                    flavorText = "Get better at bravely running away from combat more quickly... you know, so you don't die.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 12,
                    baseTimePerChapter = 59000,
                    bonusType = GlobalModTypes.fleeTimerRedux,
                    modType = ModType.percent,
                    bonusPerLevel = 0.025,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };




            // 14 chapters at 64000 give 896000; fleeSuccessChance at .02 percent, unlocked by
            // expedition.
            case 81:
                return new BookData
                {
                    id = id,
                    name = "Flight of the Navigaturd",
                    type = BookType.account,
                    flavorText = "When you try to bravely run away, this book will teach how to bravely be more successful at it",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 14,
                    baseTimePerChapter = 64000,
                    bonusType = GlobalModTypes.fleeSuccessChance,
                    modType = ModType.percent,
                    bonusPerLevel = 0.02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };




            // Here 20 × 50000 = 1000000, with a percent mullets bonus of .02 and an expedition
            // unlock.
            case 100:
                return new BookData
                {
                    id = id,
                    name = "Mulletation Nation",
                    type = BookType.account,
                    flavorText = "Still need more mullets?  Who doesn't?  Read this for my guaranteed passive mullet income strategy!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 20,
                    baseTimePerChapter = 50000,
                    bonusType = GlobalModTypes.mullets,
                    modType = ModType.percent,
                    bonusPerLevel = 0.02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };




            // The only entry unlocked by UnlockType.infinityPortal, so it is the only book that a
            // GetUnlockableBooks call for that type can return; 15 × 72000 = 1080000.
            case 145:
                return new BookData
                {
                    id = id,
                    name = "Shopping on Credit",
                    type = BookType.account,
                    flavorText = "Charge! Charge! Charge those purchases... and those artifacts, I guess.  This book is perfect for those who hate dleayed gratification.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 72000,
                    bonusType = GlobalModTypes.artifactChargeSpeed,
                    modType = ModType.percent,
                    bonusPerLevel = 0.025,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.infinityPortal,
                };

            // At 75000 this has the largest per-chapter time in the table, and 16 × 75000 =
            // 1200000 is also the largest product. It is unlocked by tunnel.
            case 150:
                return new BookData
                {
                    id = id,
                    name = "Researching For Bobby Fletcher",
                    type = BookType.account,
                    flavorText = "Research slowness got you down?  Take a peek into this here book for the secrets on how to cut corners and falsify research!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 16,
                    baseTimePerChapter = 75000,
                    bonusType = GlobalModTypes.researchSpeed,
                    modType = ModType.percent,
                    bonusPerLevel = 0.02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.tunnel,
                };







            // Hero books start at 500 and use much shorter chapters: 7 × 9000 = 63000, against
            // 350000 for account book 1, which grants the same studySpeed bonus type.
            case 500:
                return new BookData
                {
                    id = id,
                    name = "Studying for Noobs",
                    type = BookType.hero,
                    flavorText = "Studying is more than just reading, duh!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 7,
                    baseTimePerChapter = 9000,
                    bonusType = GlobalModTypes.studySpeed,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = true,
                };

            // Here 15 × 10000 = 150000, with a percent damage bonus of .01, and the book is
            // available by default.
            case 510:
                return new BookData
                {
                    id = id,
                    name = "What's Your Damage?",
                    type = BookType.hero,
                    flavorText = "The 'damage' here means brain damage, but it also helps increase damage, weirdly.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 10000,
                    bonusType = GlobalModTypes.damage,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = true,
                };


            // The third reduxPercent entry, paired with a percent damageReduction bonus of .01; 15
            // × 10000 = 150000.
            case 511:
                return new BookData
                {
                    id = id,
                    name = "Crime and Punishment",
                    type = BookType.hero,
                    flavorText = "How to take more punishment, though you've done no crimes... well, no serious crimes, anyway.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 10000,
                    bonusType = GlobalModTypes.damageReduction,
                    modType = ModType.percent,
                    upgradeDisplayType = UpgradeDisplayType.reduxPercent,
                    bonusPerLevel = .01,
                    unlockedByDefault = true,
                };
            // Ids 512 through 520 share 15 chapters of 8000 (a product of 120000), a flat bonus of
            // 4 and default availability; they differ only in bonusType and text.
            case 512:
                return new BookData
                {
                    id = id,
                    name = "Attack the Crock",
                    type = BookType.hero,
                    flavorText = "How to smash things and not make friends.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.attack,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat defense.
            case 513:
                return new BookData
                {
                    id = id,
                    name = "Defend Your Honor (and Your Face)",
                    type = BookType.hero,
                    flavorText = "How to keep your face from being smashed in.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.defense,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat intelligence.
            case 514:
                return new BookData
                {
                    id = id,
                    name = "Get Smart",
                    type = BookType.hero,
                    flavorText = "Reading increases knowledge, not intelligence... but just go with me here.  Something about a shoe phone?",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.intelligence,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat spirit.
            case 515:
                return new BookData
                {
                    id = id,
                    name = "Spiritualness for Non-Spiritualness Types",
                    type = BookType.hero,
                    flavorText = "Boost your spirit.  Not school spirit, but a similar thing, I guess.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.spirit,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat agility.
            case 516:
                return new BookData
                {
                    id = id,
                    name = "Speed Reading",
                    type = BookType.hero,
                    flavorText = "Increase your agility, not your ability to read faster.  This title is misleading.  How can reading a book make you faster anyway?",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.agility,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat luck.
            case 517:
                return new BookData
                {
                    id = id,
                    name = "How to Get Lucky",
                    type = BookType.hero,
                    flavorText = "No, not that kind of lucky.  Just improve your regular old luck.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.luck,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat aptitude.
            case 518:
                return new BookData
                {
                    id = id,
                    name = "Use Tools Instead of Being a Tool",
                    type = BookType.hero,
                    flavorText = "Increase your aptitude and make yourself less of a jerk while you are at it.",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.aptitude,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat mulletude.
            case 519:
                return new BookData
                {
                    id = id,
                    name = "As the Mullet Turns",
                    type = BookType.hero,
                    flavorText = "This cheesy drama somehow increases your mulletude",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.mulletude,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };
            // Same layout as 512, with flat perception; this is the last of the step-4 group.
            case 520:
                return new BookData
                {
                    id = id,
                    name = "Now You See Me",
                    type = BookType.hero,
                    flavorText = "Like magic, your perception will increase",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.perception,
                    modType = ModType.flat,
                    bonusPerLevel = 4,
                    unlockedByDefault = true,
                };

            // Same chapter layout as 512 to 520, but with a flat maxHP step of 10 instead of 4.
            case 521:
                return new BookData
                {
                    id = id,
                    name = "Life, Itself",
                    type = BookType.hero,
                    flavorText = "Increase your max HP (not Harry Pooper by the way)",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.maxHP,
                    modType = ModType.flat,
                    bonusPerLevel = 10,
                    unlockedByDefault = true,
                };
            // A flat maxAP step of 5 per level; 15 × 8000 = 120000, and the book is available by
            // default.
            case 522:
                return new BookData
                {
                    id = id,
                    name = "More Skills, Not Better Skills",
                    type = BookType.hero,
                    flavorText = "Increase your max AP so you can do more skills",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 8000,
                    bonusType = GlobalModTypes.maxAP,
                    modType = ModType.flat,
                    bonusPerLevel = 5,
                    unlockedByDefault = true,
                };
            // allstats grants flat 2, half the single-stat step of 4, with 28000 per chapter for a
            // product of 420000. It is the only book from 500 to 523 that is not available by
            // default.
            case 523:
                return new BookData
                {
                    id = id,
                    name = "Be Better (At Everything)",
                    type = BookType.hero,
                    flavorText = "Ancient secrets can increase all your stats a little and just be better at everything",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 15,
                    baseTimePerChapter = 28000,
                    bonusType = GlobalModTypes.allstats,
                    modType = ModType.flat,
                    bonusPerLevel = 2,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };

            // Ids 524 to 534 have no case and return null. Here 17 × 10000 = 170000, with a
            // percent critChance bonus of .02, unlocked by tunnel.
            case 535:
                return new BookData
                {
                    id = id,
                    name = "How To Be More Critical",
                    type = BookType.hero,
                    flavorText = "More critical with your hits, anyway.  Stab them monsters in all the tender spots with this book!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 17,
                    baseTimePerChapter = 10000,
                    bonusType = GlobalModTypes.critChance,
                    modType = ModType.percent,
                    bonusPerLevel = .02,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.tunnel,
                };

            // At 6000 this is the shortest per-chapter time, yet its 20 chapters give 120000, the
            // same product as 512; unlocked by expedition.
            case 540:
                return new BookData
                {
                    id = id,
                    name = "Be More Like a Zombie",
                    type = BookType.hero,
                    flavorText = "Want to infect people with negative statuses whenever you touch them?  Find out how inside!",
                    bookImage = Resources.Load<Sprite>("Icons/Library/" + id.ToString()),
                    numChapters = 20,
                    baseTimePerChapter = 6000,
                    bonusType = GlobalModTypes.inflictStatusChance,
                    modType = ModType.percent,
                    bonusPerLevel = .01,
                    unlockedByDefault = false,
                    unlockedBy = UnlockType.expedition,
                };


            // Any unlisted id, including 0 and negative values, returns null, so callers that read
            // fields from the result must check for null.
            default:
                return null;
        }
    }


    /// <summary>
    /// Filters bookList in its own order, so the output keeps the input order, and a repeated id
    /// yields two separate BookData instances. Every entry must be an id that GetBookData handles,
    /// because its result is read without a null check. Books that never set unlockedBy carry the
    /// enum's zero value, so asking for that UnlockType returns them too. For example, {21, 64,
    /// 150} with tunnel returns only book 150, since 21 and 64 are expedition.
    /// </summary>
    static public List<BookData> GetUnlockableBooks(UnlockType unlockType, int[] bookList)
    {
        // An empty bookList skips the loop, so the method returns this empty list and never null.
        List<BookData> unlocks = new List<BookData>();

        foreach (int entry in bookList)
        {
            // Each lookup builds a new BookData and reloads its sprite, even for books that the
            // comparison below then discards.
            BookData item = GetBookData(entry);

            // This is a plain enum equality test; unlockedByDefault is not consulted, so a book
            // available by default can still match.
            if(item.unlockedBy == unlockType)
            {
                unlocks.Add(item);
            }
        }



        // The caller owns the returned list; nothing is kept on the component.
        return unlocks;
    }
}
