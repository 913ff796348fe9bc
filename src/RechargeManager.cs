using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// Purchases: a purchase cached on the device is sent again to the game server, which checks it
/// with the store.
/// </summary>
public class RechargeManager
{
    public void ReRequestBillingAndroid(string purchase)
    {
        SFSObject data = SFSObject.NewInstance();
        data.PutUtfString("purchase", purchase);
        NetworkEngine.SendMessage(new ExtensionRequest("IAPAndroid", data));
    }
}
