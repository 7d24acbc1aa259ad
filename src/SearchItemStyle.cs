/*
 * Style keys of a search result row; the row reads the keys of the menu item styles.
 */
public class SearchItemStyle : InfosEnum
{
    public override EnumerationType GetEnumType() { return EnumerationType.Style; }
    public override MenuType GetMenuType() { return MenuType.MenuItem; }
    public override string GetRefClassName() { return "SearchItem"; }

    public SearchItemStyle(string name, InfosType type, string desc) : base(name, type, desc) { }
}
