/*
 * Keeps the URL that the menu shows; "/" is the home screen.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public string CurrentUrl = "/";
}
