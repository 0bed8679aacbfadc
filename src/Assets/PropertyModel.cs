/// <summary>
/// One named property of an item, with a flag for whether it is illegal; ObjectModel holds a list
/// of these.
/// </summary>
public class PropertyModel
{
    public string Name { get; set; }
    public bool Ilegal { get; set; }
}
