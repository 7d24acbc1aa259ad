/*
 * Content keys that a search result row reads to find its picture.
 */
public class SearchItemData : InfosEnum
{
    /// <summary>
    /// Marks these keys as data keys, where the Dpt style lists return Style.
    /// </summary>
    public override EnumerationType GetEnumType() { return EnumerationType.Data; }
    public override MenuType GetMenuType() { return MenuType.MenuItem; }
    public override string GetRefClassName() { return "SearchItem"; }

    public SearchItemData(string name, InfosType type, string desc) : base(name, type, desc) { }

    /// <summary>
    /// Each Value is the JSON key that is looked up; the type and description passed here are not
    /// kept by InfosEnum's constructor.
    /// </summary>
    public static SearchItemData Images = new SearchItemData("Images", InfosType.Array, "Liste des images");
    public static SearchItemData Medias = new SearchItemData("Medias", InfosType.Array, "Liste des médias");
    public static SearchItemData Medias_URL = new SearchItemData("URL", InfosType.String, "Lien du média");
}
