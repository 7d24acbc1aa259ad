/*
 * Style keys of a menu list item: the icon shown without a picture and its background colour.
 */
public class DptMenuListItemStyle : InfosEnum
{
    public override EnumerationType GetEnumType() { return EnumerationType.Style; }
    public override MenuType GetMenuType() { return MenuType.MenuItem; }
    public override string GetRefClassName() { return "DptMenuListItem"; }

    public DptMenuListItemStyle(string name, InfosType type, string desc) : base(name, type, desc) { }

    public static DptMenuListItemStyle icon = new DptMenuListItemStyle("DptMenuListItem_icon", InfosType.Image, "Icône affichée sans image");
    public static DptMenuListItemStyle bgColor = new DptMenuListItemStyle("DptMenuListItem_bgColor", InfosType.Color, "Couleur de fond de l'icône");
}
