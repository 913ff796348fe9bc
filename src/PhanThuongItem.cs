/*
 * Shows one prize entry: the description goes through the money-text conversion into txtTenPT, and
 * an image URL, when present, is loaded into image.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhanThuongItem : MonoBehaviour
{
    public RawImage image;
    public Text txtTenPT;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetData(AwardsVongQuay awardsVongQuay)
    {
        txtTenPT.text = Utility.Convert.ChangeTextToCurrentMoney(awardsVongQuay.description);
        if (!string.IsNullOrEmpty(awardsVongQuay.image))
        {
            // The loaded texture is applied only while the image component still exists.
            ServerWeb.GetImageFromUrl(awardsVongQuay.image, null, delegate(Texture texture)
            {
                if (!image.IsDestroyed() && image != null)
                {
                    image.texture = texture;
                    image.SetNativeSize();
                }
            });
        }
        
    }
}
