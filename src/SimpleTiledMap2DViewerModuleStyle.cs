/// <summary>
/// Declares the style keys that SimpleTiledMap2DViewerModule reads from its Style: the map file
/// link, start coordinates, and images and paddings for the home map button, a logo, the close
/// button and a second image on the map. Each key has a stored name, a value type and a French
/// description. The overrides mark the set as module style entries and tie it to the module class
/// by name.
/// </summary>
public class SimpleTiledMap2DViewerModuleStyle : InfosEnum
{
    public SimpleTiledMap2DViewerModuleStyle(string name, InfosType type, string desc) : base(name, type, desc) { }

    public override InfosEnum.EnumerationType GetEnumType()
    {
        return InfosEnum.EnumerationType.Style;
    }

    public override MenuType GetMenuType()
    {
        return InfosEnum.MenuType.Module;
    }

    public override string GetRefClassName()
    {
        return "SimpleTiledMap2DViewerModule";
    }

    /// <summary>
    /// Setup skips the whole module when this string is missing or empty; its .pdf ending is
    /// swapped for .zip to find the tile archive.
    /// </summary>
    public static SimpleTiledMap2DViewerModuleStyle MapFile = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapFile", InfosEnum.InfosType.String, "Lien sur la map à afficher");
    public static SimpleTiledMap2DViewerModuleStyle MapCoords = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapCoords", InfosEnum.InfosType.Vector3, "Coordonnées de départ sur la carte");
    public static SimpleTiledMap2DViewerModuleStyle MapButtonImage = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapButton", InfosEnum.InfosType.Image, "Image du bouton permettant d'ouvrir la map");
    /// <summary>
    /// Paddings are Vector4 values read as left, top, right, bottom; the module uses x and w as the
    /// lower-left offset and negated z and y as the upper-right offset.
    /// </summary>
    public static SimpleTiledMap2DViewerModuleStyle MapButtonPadding = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapButton_Padding", InfosEnum.InfosType.Vector4, "Padding du bouton sur le menu principal (left, top, right, bottom)");
    public static SimpleTiledMap2DViewerModuleStyle MapLogo = new SimpleTiledMap2DViewerModuleStyle("PDFModule_LogoOnMap", InfosEnum.InfosType.Image, "Logo affiché sur la carte");
    public static SimpleTiledMap2DViewerModuleStyle MapLogoPadding = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapLogo_Padding", InfosEnum.InfosType.Vector4, "Padding du logo de la map (left, top, right, bottom)");
    public static SimpleTiledMap2DViewerModuleStyle CloseMapIcon = new SimpleTiledMap2DViewerModuleStyle("PDFModule_CloseMapIcon", InfosEnum.InfosType.Image, "Couleur du bouton de fermeture");
    public static SimpleTiledMap2DViewerModuleStyle CloseMapPadding = new SimpleTiledMap2DViewerModuleStyle("PDFModule_CloseMapPadding", InfosEnum.InfosType.Vector4, "Padding du bouton de fermeture (left, top, right, bottom)");
    public static SimpleTiledMap2DViewerModuleStyle MapQR = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapQR", InfosEnum.InfosType.Image, "Image pour afficher une autre info sur la carte 2D");
    public static SimpleTiledMap2DViewerModuleStyle MapQRPadding = new SimpleTiledMap2DViewerModuleStyle("PDFModule_MapQRPadding", InfosEnum.InfosType.Vector4, "Padding de l'image QR (left, top, right, bottom)");
}
