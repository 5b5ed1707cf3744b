/*
 * Holds the fields describing one library book: its text and sprite, chapter count and per-chapter
 * time, the bonus it grants, and how it unlocks.
 */
using UnityEngine;

public class BookData
{
    public int id;
    public string name;
    public BookType type;
    public string flavorText;
    public Sprite bookImage;

    public int numChapters;
    public double baseTimePerChapter;

    public GlobalModTypes bonusType;
    public ModType modType;
    public UpgradeDisplayType upgradeDisplayType;
    public double bonusPerLevel;

    public bool unlockedByDefault;
    public UnlockType unlockedBy;

}
