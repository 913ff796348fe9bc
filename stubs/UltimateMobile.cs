// Stand-in for the Ultimate Mobile plugin (notifications, camera, sharing): answers at once from host-set values. Not the project's code.
using System;
using UnityEngine;

public class UM_PushRegistrationResult
{
    public UM_PushRegistrationResult(string deviceId) { this.deviceId = deviceId; }
    public string deviceId { get; }
    public bool IsSucceeded => deviceId != null;
}

public class UM_NotificationController
{
    public static string pushId;
    public static UM_NotificationController Instance { get; } = new UM_NotificationController();
    public static event Action<UM_PushRegistrationResult> OnPushIdLoadResult;

    public void CancelAllLocalNotifications() { }
    public void RetrieveDevicePushId() => OnPushIdLoadResult?.Invoke(new UM_PushRegistrationResult(pushId));
}

public class UM_ImagePickResult
{
    public UM_ImagePickResult(Texture2D image) { this.image = image; }
    public Texture2D image { get; }
}

public class UM_Camera
{
    public static UM_Camera Instance { get; } = new UM_Camera();
    public event Action<UM_ImagePickResult> OnImagePicked;

    /// <summary>
    /// Answers at once with a blank 2x2 texture, unlike the plugin, which returns the image the
    /// user picks.
    /// </summary>
    public void GetImageFromGallery() => OnImagePicked?.Invoke(new UM_ImagePickResult(new Texture2D(2, 2)));
    public void GetImageFromCamera() => OnImagePicked?.Invoke(new UM_ImagePickResult(new Texture2D(2, 2)));
}

public static class UM_ShareUtility
{
    public static void SendMail(string subject, string body, string recipients) { }
    public static void SendSMS(string body, string[] recipients) { }
}
