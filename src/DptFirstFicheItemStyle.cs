/*
 * Style keys of the first fiche item: the icon shown without a picture and its background colour.
 */
public class DptFirstFicheItemStyle : InfosEnum
{
    public override EnumerationType GetEnumType() { return EnumerationType.Style; }
    public override MenuType GetMenuType() { return MenuType.MenuItem; }
    public override string GetRefClassName() { return "DptFirstFicheItem"; }

    public DptFirstFicheItemStyle(string name, InfosType type, string desc) : base(name, type, desc) { }

    public static DptFirstFicheItemStyle icon = new DptFirstFicheItemStyle("DptFirstFicheItem_icon", InfosType.Image, "Icône affichée sans image");
    public static DptFirstFicheItemStyle bgColor = new DptFirstFicheItemStyle("DptFirstFicheItem_bgColor", InfosType.Color, "Couleur de fond de l'icône");
}
