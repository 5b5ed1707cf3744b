/// <summary>
/// Tracks the saved progress of one readable book: whether it is unlocked, how many chapters are
/// done, progress toward the current chapter and which hero is reading it. MakeStudyProgress is the
/// per-tick entry point: it adds progress, calls CompleteChapter when the current chapter's
/// requirement is passed, and then grants library XP. DetermineBonus and DetermineMasteryStars read
/// chaptersComplete against the book's chapter count to get the book's effect and its star count.
/// </summary>
[System.Serializable]
public class Book
{
    public int id;
    public bool unlocked;

    public int chaptersComplete;
    public double currentChapterProgress;
    public double currentChapterRequired;
    
    /// <summary>
    /// CheckIn clears this to 0; SetReader stores a hero id.
    /// </summary>
    public int hero_reader_id;

    public Book()
    {

    }

    /// <summary>
    /// A new book starts with no chapters read, and needs the base time for its first chapter.
    /// </summary>
    public Book(BookData data)
    {
        id = data.id;
        currentChapterRequired = data.baseTimePerChapter;
        unlocked = data.unlockedByDefault;
    }

    public void CheckIn()
    {
        hero_reader_id = 0;
    }

    public void CompleteChapter(BookData data, GameManager GM)
    {
        chaptersComplete++;
        currentChapterProgress = 0;
        GM.player.GainResource(ResourceType.particles, 1, GM, false, false);

        // Counts the pass through the book the next chapter belongs to; with 10 chapters,
        // finishing chapter 11 gives ceil(1.1) = 2.
        double masteryModifier = System.Math.Ceiling((double)chaptersComplete / data.numChapters);
        // The division here is integer division, so the middle factor rises by one per ten
        // chapters. With base 100 and 10 chapters, after 11 chapters the requirement is 100 * 2 *
        // 2 = 400.
        currentChapterRequired = data.baseTimePerChapter * (1 + chaptersComplete / 10) * masteryModifier;
    }

    public double DetermineBonus(BookData data, double globalBookBonus)
    {
        double total = 0;
        // Books of the studyEffect type ignore the global book bonus.
        if (data.bonusType == GlobalModTypes.studyEffect)
        {
            globalBookBonus = 1;
        }

        if(chaptersComplete <= data.numChapters)
        {
            return chaptersComplete * data.bonusPerLevel * globalBookBonus;
        }
        else
        {
            // Beyond one full read, each further block of numChapters chapters gives half the
            // per-chapter bonus of the block before. With 10 chapters, bonus 1 and 25 chapters
            // read, the total is 10 + 10 * 0.5 + 5 * 0.25 = 16.25, before the global bonus.
            total += data.numChapters * data.bonusPerLevel;
            int remainder = chaptersComplete - data.numChapters;

            int halving = 2;
            while(remainder > 0)
            {
                if(remainder > data.numChapters)
                {
                    total += data.numChapters * (data.bonusPerLevel / halving);
                    halving *= 2;
                    remainder -= data.numChapters;
                }
                else
                {
                    total += remainder * (data.bonusPerLevel/halving);
                    remainder = 0;
                }
            }
        }

        total *= globalBookBonus;
        
        return total;
    }

    public double DetermineChapterProgress()
    {
        return currentChapterProgress / currentChapterRequired;
    }

    public int DetermineMasteryStars(BookData data)
    {
        int stars = 0;

        // Stars equal the number of whole passes through the book, for example 25 chapters of a
        // 10-chapter book give 2.
        int progress = chaptersComplete;

        while(progress >= data.numChapters)
        {
            stars++;
            progress -= data.numChapters;
        }

        return stars;
    }

    public void MakeStudyProgress(float duration, double totalBonus, BookData data, GameManager GM)
    {
        // Progress stops once five full passes are done.
        if (chaptersComplete >= data.numChapters * 5)
        {
            return;
        }

        double frameProgress = duration * totalBonus;

        currentChapterProgress += frameProgress;
        if (currentChapterProgress > currentChapterRequired)
        {
            // The overflow is saved before CompleteChapter, which resets progress and raises the
            // requirement, so it carries into the next chapter. At most one chapter completes per
            // call.
            double newprogrss = currentChapterProgress - currentChapterRequired;
            CompleteChapter(data, GM);
            if(data.type == BookType.hero)
            {
                GM.cheevManager.CheckCheevProgress(10050, 0);
            }
            currentChapterProgress = newprogrss;
        }

        // The bonus of the account's book with id 2 scales only the XP below, because the chapter
        // progress has already been added.
        Book atlas = GM.player.GetAccountBook(2);
        if(atlas.chaptersComplete > 0)
        {
            double mod = 1;
            BookData atlasData = BookDatabase.GetBookData(2);
            mod += atlas.DetermineBonus(atlasData, GM.libraryManager.globalStudyEffectBonus);
            frameProgress *= mod;
        }

        // Library XP is the frame's progress divided by 500. It goes to the party assigned to
        // study.
        GM.player.GetFeature(Feature.library).GainXP(frameProgress / 500, GM, GM.heroManager.GetParty(Activities.study));
    }

    public void SetReader(int heroId)
    {
        hero_reader_id = heroId;
    }

    public void Unlock()
    {
        unlocked = true;
    }
}
