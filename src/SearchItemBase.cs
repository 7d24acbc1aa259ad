/*
 * Click handler shared by search rows: hides the keyboard, tells the search controller an item was
 * chosen, then navigates the menu to URL.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

public class SearchItemBase : MonoBehaviour
{
    public string URL;

    void Start()
    {

    }

    public void NavigateOnClick()
    {
        FindObjectOfType<SearchEngineController>().CloseKB();
        FindObjectOfType<SearchEngineController>().OnClickOnItem();
        FindObjectOfType<DepartementalMenuManager>().NavigateTo(URL);
    }
}
