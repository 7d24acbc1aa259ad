/*
 * Style key of a fiche list item: the colour of its pin.
 */
public class DptFicheListItemStyle : InfosEnum
{
    public override EnumerationType GetEnumType() { return EnumerationType.Style; }
    public override MenuType GetMenuType() { return MenuType.MenuItem; }
    public override string GetRefClassName() { return "DptFicheListItem"; }

    public DptFicheListItemStyle(string name, InfosType type, string desc) : base(name, type, desc) { }

    public static DptFicheListItemStyle Color = new DptFicheListItemStyle("DptFicheListItem_Color", InfosType.Color, "Couleur du pin");
}
