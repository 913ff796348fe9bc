/// <summary>
/// Wraps native sharing and camera features. SMS and mail composing go straight to the share
/// utility. Image picks from the gallery or camera arrive asynchronously through OnImgPick and are
/// forwarded to the event dispatcher. The pick handler is attached in Awake and detached in
/// OnDestroy.
/// </summary>
public class NativeManager : Singleton<NativeManager>
{
    void Awake()
    {
        UM_Camera.Instance.OnImagePicked += OnImgPick;
    }
    
    public override void OnDestroy()
    {
        UM_Camera.Instance.OnImagePicked -= OnImgPick;
        base.OnDestroy();
    }

    public void showSMSComposer(string[] recipients, string body)
    {
        UM_ShareUtility.SendSMS(body, recipients);
    }

    public void showMailComposer(string toAddress, string subject, string body)
    {
        UM_ShareUtility.SendMail(subject, body, toAddress);
    }
    
    /// <summary>
    /// Always reports true; no platform check is made.
    /// </summary>
    public bool IsSMSAvailable()
    {
        return true;
    }
    
    public void GetImageFromGallery()
    {
        UM_Camera.Instance.GetImageFromGallery();
    }
    public void GetImageFromCamera()
    {
        UM_Camera.Instance.GetImageFromCamera();
    }
    
    private void OnImgPick(UM_ImagePickResult result)
    {
        ManagerSingleton<EventDispatcher>.Instance.OnImage(result);
    }
    public bool IsEmailAvailable()
    {
        return true;
    }
}
