/*
 * Menu item templates that a data node can ask for; All is the default.
 */
public enum Template
{
    All,
    DptFirstFicheItem
}
