/*
 * Base of the style and data key lists. Value is the name under which a key is stored in the
 * config; the value type, description, template and default describe the key for editing tools,
 * which are not part of this program.
 */
public abstract class InfosEnum
{
    public enum InfosType { String, Integer, Boolean, Color, Image, Vector3, Vector4, Array }

    public enum EnumerationType { Style, Data }

    public enum MenuType { Module, MapObject, MenuItem }

    public string Value { get; private set; }

    protected InfosEnum(string pName, InfosType pType, string pDesc)
    {
        Value = pName;
    }

    protected InfosEnum(string pName, InfosType pType, string pDesc, Template pTemplate, string pDefault) : this(pName, pType, pDesc) { }

    public abstract EnumerationType GetEnumType();

    public abstract MenuType GetMenuType();

    public abstract string GetRefClassName();
}
