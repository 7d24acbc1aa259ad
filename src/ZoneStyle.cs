/*
 * Defines three zone style settings as shared static instances: an integer palette index, a
 * highlight on/off flag and an override color. Every instance reports the Style enumeration, the
 * MapObject menu and "Zone" as its reference class.
 */
public class ZoneStyle : InfosEnum
{
    public override EnumerationType GetEnumType() { return EnumerationType.Style; }
    public override MenuType GetMenuType() { return MenuType.MapObject; }
    public override string GetRefClassName() { return "Zone"; }

    public ZoneStyle(string name, InfosType type, string desc) : base(name, type, desc, Template.All, null) { }

    public static ZoneStyle colorIndex = new ZoneStyle("Zone_colorIndex", InfosType.Integer, "Couleur choisies parmis la palette enregistrée dans le shader");
    public static ZoneStyle selectionHighlighting = new ZoneStyle("Zone_selectionHighlighting", InfosType.Boolean, "Activation ou non de la surbrillance lrosque la zone est sélectionnée");
    public static ZoneStyle zoneColor = new ZoneStyle("Zone_mainColor", InfosType.Color, "Couleur de surcharge de la zone");
}
