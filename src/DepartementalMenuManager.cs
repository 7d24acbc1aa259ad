/*
 * Navigates the menu to a URL: the map object selected before is set back to mode 0, the one
 * whose data has that URL is set to mode 1 and the camera moves to view it.
 */
public class DepartementalMenuManager : MenuManager
{
    private MapObject mSelected;

    public void NavigateTo(string pUrl)
    {
        CurrentUrl = pUrl;
        if (mSelected != null)
        {
            mSelected.SetMode(0);
        }

        BaseApplication.GetModule(out AMapModule lModule);
        mSelected = lModule.MapObjects.Find(l => l.Data.URL == pUrl);
        if (mSelected != null)
        {
            mSelected.SetMode(1);
            BaseApplication.GetInstance().CameraMgr.transform.position = mSelected.GetCamPositionToViewObject(pUrl);
        }
    }
}
