/*
 * How a data node shows itself: its own style and the menu item template that it asks for.
 */
public class NodeBehaviour
{
    public Style MainStyle;
    public Template MenuItemTemplate;
}
