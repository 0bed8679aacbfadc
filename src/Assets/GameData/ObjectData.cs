/*
 * Holds the catalogue of objects the game can draw, each pairing a sprite with a difficulty and a
 * set of properties looked up by name through MasterData.PropertyData. GetAll builds the catalogue
 * once and caches it. GetRandom filters that cache using GlobalGameManager.Instance.Day,
 * GetRandomList repeats GetRandom, and GetRandomSizeList first picks a count and then calls
 * GetRandomList. The sprites list must be filled before the first call, because entries index into
 * it directly. getSpecial builds two extra objects on its own, apart from the cache and the random
 * draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ObjectData : GenericData
{
    /// <summary>
    /// Read by position: GetAll uses entries 0 to 53, and getSpecial reads entries 64 and 65 of
    /// MasterData.ObjectData's sprites, so a shorter list throws ArgumentOutOfRangeException while
    /// the objects are built.
    /// </summary>
    public List<Sprite> sprites;
    /// <summary>
    /// Cache set by the first GetAll that completes; it stays null until then.
    /// </summary>
    private List<ObjectModel> list = null;

    /// <summary>
    /// After the first call this returns the same list instance every time, so a caller that adds,
    /// removes or edits entries changes what GetRandom draws from later. Names repeat across many
    /// rows (Box, Briefcase, Suitcase), and rows differ by sprite and by a difficulty from 0 to 3
    /// that GetRandom compares against the day.
    /// </summary>
    public List<ObjectModel> GetAll()
    {
        if(list != null)
        {
            return list;
        }

        // The field is assigned only after the whole initializer finishes. If a GetByName call
        // throws on an unknown name, or a sprite index is missing, the cache stays null and the
        // next call rebuilds from scratch. Each GetByName call returns a new PropertyModel, so two
        // rows listing Yellow hold separate instances with the same Name.
        list = new List<ObjectModel>()
        { 
            new ObjectModel{Name = "Briefcase", Image = sprites[0], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Brown handle")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[1], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Black handle")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[2], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Brown handle")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[3], Difficulty = 3, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Black handle")}},
            new ObjectModel{Name = "Backpack", Image = sprites[4], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Red"), MasterData.PropertyData.GetByName("Red handle")}},
            new ObjectModel{Name = "Backpack", Image = sprites[5], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Red"), MasterData.PropertyData.GetByName("Red handle")}},
            new ObjectModel{Name = "Backpack", Image = sprites[6], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Red"), MasterData.PropertyData.GetByName("Red handle")}},
            new ObjectModel{Name = "Backpack", Image = sprites[7], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Red"), MasterData.PropertyData.GetByName("Red handle")}},
            new ObjectModel{Name = "Teddy bear", Image = sprites[8], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Squishy"), MasterData.PropertyData.GetByName("Blue ribbon")}},
            new ObjectModel{Name = "Teddy bear", Image = sprites[9], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Squishy"), MasterData.PropertyData.GetByName("Pink ribbon")}},
            new ObjectModel{Name = "Teddy bear", Image = sprites[10], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Squishy"), MasterData.PropertyData.GetByName("Green ribbon")}},
            new ObjectModel{Name = "Teddy bear", Image = sprites[11], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Squishy"), MasterData.PropertyData.GetByName("Yellow ribbon")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[12], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Brown handle")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[13], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Brown handle")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[14], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Brown handle")}},
            new ObjectModel{Name = "Briefcase", Image = sprites[15], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Rectangular"), MasterData.PropertyData.GetByName("Brown"), MasterData.PropertyData.GetByName("Brown handle")}},
            new ObjectModel{Name = "Box", Image = sprites[16], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[17], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[18], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[19], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[20], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[21], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[22], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[23], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[24], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[25], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[26], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[27], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[28], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[29], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[30], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[31], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[32], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[33], Difficulty = 3, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[34], Difficulty = 3, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[35], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[36], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[37], Difficulty = 3, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[38], Difficulty = 3, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Box", Image = sprites[39], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Bat", Image = sprites[40],Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Weapon")} },
            new ObjectModel{Name = "Scissors", Image = sprites[41], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Pointed"), MasterData.PropertyData.GetByName("Sharp")}},
            new ObjectModel{Name = "Alcohol", Image = sprites[42], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Alcohol")}},
            new ObjectModel{Name = "Spray", Image = sprites[43], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Spray")}},
            new ObjectModel{Name = "Knife", Image = sprites[44], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Weapon"), MasterData.PropertyData.GetByName("Sharp"), MasterData.PropertyData.GetByName("Pointed")}},
            new ObjectModel{Name = "Explosive", Image = sprites[45], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Explosive")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[46], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Red")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[47], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Yellow")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[48], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Green")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[49], Difficulty = 0, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Purple")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[50], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Blue")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[51], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Orange")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[52], Difficulty = 1, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Blue")}},
            new ObjectModel{Name = "Suitcase", Image = sprites[53], Difficulty = 2, PropertyList = new List<PropertyModel>(){MasterData.PropertyData.GetByName("Pink")}},

        };
        return list;
    }

    /// <summary>
    /// Builds a fresh two-item list on each call; it is not cached and not part of GetAll, so
    /// GetRandom never returns these objects. Sprites come from MasterData.ObjectData rather than
    /// this instance's field, at indices 65 and 64, and both objects have Difficulty 0.
    /// </summary>
    public List<ObjectModel> getSpecial()
    {
        return new List<ObjectModel>()
        {
            new ObjectModel{Name = "Alien gun", Image = MasterData.ObjectData.sprites[65], PropertyList = new List<PropertyModel>{ MasterData.PropertyData.GetByName("Weapon")}, Difficulty = 0},
            new ObjectModel{Name = "Magic lamp", Image = MasterData.ObjectData.sprites[64], PropertyList = new List<PropertyModel>{ MasterData.PropertyData.GetByName("Yellow")}, Difficulty = 0}
            
        };
    }

    /// <summary>
    /// Picks one catalogue entry, each allowed entry with equal chance, drawing with replacement;
    /// the result is the cached instance itself, not a copy.
    /// </summary>
    public ObjectModel GetRandom()
    {
        // Day 3 ignores difficulty and limits the pool to the 24 Box rows, whose difficulties
        // range from 0 to 3.
        if(GlobalGameManager.Instance.Day == 3)
        {
            List<ObjectModel> lista = GetAll().FindAll(obj => obj.Name.Equals("Box"));
            return lista[UnityEngine.Random.Range(0, lista.Count)];
        }
        // This local list shadows the cache field. Any other day allows each entry whose
        // difficulty does not exceed the day. For example, Day 0 gives the 23 difficulty-0 rows,
        // 10 of them Box, so a Box comes up with probability 10/23. From Day 4 on, all 54 rows
        // qualify because none is above 3. A negative day leaves the pool empty, and the indexing
        // below then throws.
        List<ObjectModel> list = GetAll().FindAll(obj => obj.Difficulty <= GlobalGameManager.Instance.Day);

        // Unity's integer Random.Range excludes its upper bound, so the index falls between 0 and
        // Count - 1.
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Makes n independent GetRandom draws, so the same cached instance can appear more than once;
    /// n of zero or less gives an empty list.
    /// </summary>
    public List<ObjectModel> GetRandomList(int n)
    {
        List<ObjectModel> list = new List<ObjectModel>();

        for(int i = 0; i < n; i++)
        {
            list.Add(GetRandom());
        }

        return list;
    }

    public List<ObjectModel> GetRandomSizeList(int min, int max)
    {
        // Adding 1 makes max reachable, since the integer Range excludes its upper bound. For min
        // 0 and max 3 the size is 0, 1, 2 or 3, each equally likely.
        int r = UnityEngine.Random.Range(min, max+1);
        // Writes the chosen size to the Unity console on every call.
        Debug.Log(r);
        // A size of zero returns an empty list without calling GetRandom.
        if (r == 0) return new List<ObjectModel>();

        return GetRandomList(r);
    }

}
