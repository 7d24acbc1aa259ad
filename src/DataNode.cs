/*
 * One node of the config: {"name", "url", "template", "style": {..}, "content": {..}}.
 */
using System;
using SimpleJSON;

public class DataNode
{
    public string Name;
    public string URL;
    public JSONNode ContentNode;
    public NodeBehaviour Behaviour;

    public DataNode(JSONNode pNode, string pFolder)
    {
        Name = pNode["name"];
        URL = pNode["url"];
        ContentNode = pNode["content"];
        Behaviour = new NodeBehaviour();
        Behaviour.MainStyle = new Style(pNode["style"], pFolder);
        // A missing or unknown template gives All; Enum.TryParse is case-sensitive and also
        // accepts numbers, so "1" gives DptFirstFicheItem.
        Behaviour.MenuItemTemplate = Enum.TryParse(pNode["template"].Value, out Template lTemplate) ? lTemplate : Template.All;
    }
}
