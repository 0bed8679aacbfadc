/*
 * Defines the fixed set of object properties, each a name with an Ilegal flag, and looks one up by
 * name; ObjectData resolves its rows' properties through GetByName on MasterData.PropertyData.
 */
using System;
using System.Collections.Generic;

public class PropertyData : GenericData
{
    /// <summary>
    /// Builds a new list of 23 new PropertyModel instances on every call, 6 of them with Ilegal
    /// true (Weapon, Pointed, Alcohol, Sharp, Explosive, Spray); nothing is cached.
    /// </summary>
    public List<PropertyModel> GetAll()
    {
        return new List<PropertyModel>()
        {
            new PropertyModel{Name = "Rectangular", Ilegal = false}, new PropertyModel{Name = "Brown",  Ilegal = false}, new PropertyModel{Name = "Black handle",  Ilegal = false}, new PropertyModel{Name = "Brown handle",  Ilegal = false}, new PropertyModel{Name = "Red",  Ilegal = false}, new PropertyModel{Name = "Red handle",  Ilegal = false},
            new PropertyModel{Name = "Squishy",  Ilegal = false}, new PropertyModel{Name = "Pink ribbon",  Ilegal = false}, new PropertyModel{Name = "Blue ribbon",  Ilegal = false}, new PropertyModel{Name = "Green ribbon",  Ilegal = false}, new PropertyModel{Name = "Yellow ribbon",  Ilegal = false}, new PropertyModel{Name = "Yellow",  Ilegal = false},
            new PropertyModel{Name = "Orange",  Ilegal = false}, new PropertyModel{Name = "Green",  Ilegal = false}, new PropertyModel{Name = "Pink",  Ilegal = false}, new PropertyModel{Name = "Purple",  Ilegal = false}, new PropertyModel{Name = "Blue",  Ilegal = false}, 
            new PropertyModel{Name = "Weapon",  Ilegal = true}, new PropertyModel{Name = "Pointed",  Ilegal = true},new PropertyModel{Name = "Alcohol",  Ilegal = true}, new PropertyModel{Name = "Sharp",  Ilegal = true}, new PropertyModel{Name = "Explosive",  Ilegal = true}, new PropertyModel{Name = "Spray",  Ilegal = true}
        };
    }

    public PropertyModel GetByName(string name)
    {
        // Matches by exact, case-sensitive string equality and returns the first hit. Because the
        // list is rebuilt each time, every call allocates the full set and returns a distinct
        // instance.
        PropertyModel property =  GetAll().Find(x => x.Name == name);
        // An unknown name throws an Exception whose message ends with the requested name, rather
        // than returning null.
        if(property == null)
        {
            throw new Exception("FAIL - PropertyData.GetByName - " + name);
        }
        return property;
    }
}
