/*
 * Builds one search result row for a data node: the title text, a pin coloured from the node's
 * style, and a thumbnail chosen from the node's content JSON. Init sets the text and colour at
 * once and starts SetImage as a coroutine. SetImage either loads the cached thumbnail of the first
 * non-video picture and fades it in, or falls back to a style icon and background colour. Clicks
 * are handled by the inherited NavigateOnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleJSON;
using System.IO;

public class SearchItem : SearchItemBase, IMenu<SearchItemStyle,SearchItemData>
{
	public Image pinSquare;

	private Style currentStyle;

	public RectTransform RectTr { get; set; }
	public DataNode CurrentData { get; set; }
	public bool IsSelected { get; set; }

	public bool IsPopup { get { return false; } }

	public void Init(DataNode pDesc, Transform pParent, Style pStyle)
	{
		RectTr = GetComponent<RectTransform>();
		CurrentData = pDesc;
		URL = pDesc.URL;
		RectTr.SetParent(pParent);

		// Clears any earlier texture so the row shows no image until SetImage assigns one.
		RectTr.Find("MediaMask/Image").GetComponent<RawImage>().texture = null;
		pinSquare.color = pDesc.Behaviour.MainStyle.GetColor (DptFicheListItemStyle.Color);

		RectTr.SetParent (pParent);

		transform.Find ("Text").GetComponent<Text> ().text = CurrentData.Name;

		StartCoroutine (SetImage(pStyle, pDesc));
	}

	/// <summary>
	/// Picks the picture in two passes: the first non-video entry of the Images array, and only if
	/// none is found there, the URL field of the first non-video entry in Medias.
	/// </summary>
	IEnumerator SetImage(Style pStyle, DataNode pDesc)
	{
		JSONNode lPicture = null;
		if (CurrentData.ContentNode [SearchItemData.Images.Value] != null) {
			for (int i = 0; i < CurrentData.ContentNode [SearchItemData.Images.Value].Count; i++) {
				JSONNode lTmpN = CurrentData.ContentNode [SearchItemData.Images.Value] [i];
				if(!MediaManager.GetInstance().IsVideo(lTmpN))
				{
					lPicture = lTmpN;
					break;
				}
			}
		}

		if (lPicture == null && CurrentData.ContentNode [SearchItemData.Medias.Value] != null) {
			for (int i = 0; i < CurrentData.ContentNode [SearchItemData.Medias.Value].Count; i++) {
				JSONNode lTmpN = CurrentData.ContentNode [SearchItemData.Medias.Value] [i] [SearchItemData.Medias_URL.Value];
				if(!MediaManager.GetInstance().IsVideo(lTmpN))
				{
					lPicture = lTmpN;
					break;
				}
			}
		}

		RawImage lImg = RectTr.Find ("MediaMask/Image").GetComponent<RawImage> ();
		string lThumb = MediaManager.GetInstance ().GetThumbnailPath (lPicture);
		// The && skips File.Exists when no picture was found; a picture whose thumbnail file is
		// not on disk also takes the fallback branch.
		if (lPicture != null && File.Exists (lThumb)) {
			// Starts transparent so the loaded texture does not appear before the fade.
			lImg.color = new Color (1, 1, 1, 0);
			yield return TexturesUtils.TextureFromFile_Coroutine(lThumb, lImg);
			Utils.FitRectTr(RectTr.Find("MediaMask/Image").GetComponent<RawImage>(),
				RectTr.Find ("MediaMask").GetComponent<RectTransform>() );

			float lStartTime = Time.time;
			float lTime = 0f;
			Color lStartColor = lImg.color;

			WaitForEndOfFrame lWait = new WaitForEndOfFrame();
			// Fades over 0.3 s: 0.15 s after the start lTime is 0.5, so alpha is half-way;
			// Color.Lerp clamps lTime above 1, so the loop ends at exactly white.
			while(lTime < 1f)
			{
				lTime = (Time.time - lStartTime) / .3f;
				lImg.color = Color.Lerp(lStartColor, Color.white, lTime);
				yield return lWait;
			}
		} else {
			RectTr.Find ("MediaMask/Image").GetComponent<RawImage> ().texture = pStyle.GetTexture2D (DptMenuListItemStyle.icon);
			RectTr.Find ("PinSquare").GetComponent<Image> ().color = pStyle.GetColor (DptMenuListItemStyle.bgColor);

			// Nodes using the DptFirstFicheItem template replace the generic icon and colour that
			// were just set.
			if (pDesc.Behaviour.MenuItemTemplate.ToString () == "DptFirstFicheItem") {
				RectTr.Find ("MediaMask/Image").GetComponent<RawImage> ().texture = pStyle.GetSprite (DptFirstFicheItemStyle.icon).texture;
				RectTr.Find ("PinSquare").GetComponent<Image>().color = pStyle.GetColor(DptFirstFicheItemStyle.bgColor);
			}

			Utils.FitRectTr(RectTr.Find("MediaMask/Image").GetComponent<RawImage>(),
				RectTr.Find ("MediaMask").GetComponent<RectTransform>() );
		}
	}

	public IEnumerator OnOpen()
	{
		yield break;
	}

	public IEnumerator OnClose()
	{
		try{
			Destroy(gameObject);
		}
		catch{
		}

		yield break;
	}

	public void Select(DataNode pNode)
	{

	}

	public void Deselect(DataNode pNode)
	{

	}
}
