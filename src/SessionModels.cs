/// <summary>
/// The logged-in user's account and balances.
/// </summary>
public class UserInfo
{
    public string username { get; set; }
    public string accessToken { get; set; }
    public long money { get; set; }
    public long xu { get; set; }
}

/// <summary>
/// Settings read at start from phang.txt: the partner code, the currency names and the web API's
/// base address.
/// </summary>
public class SystemModel
{
    public string cp { get; set; }
    public string currentNameIP { get; set; }
    public string currentNameXu { get; set; }
    public string api { get; set; }
}

public class ServerGameModel
{
    public string serverAddress { get; set; }
    public int port { get; set; }
    public bool isCurrent { get; set; }
}

public class BannerModel
{
}

public class CurrencyModel
{
}

public class ConfigClient
{
}

public class ContactModel
{
}

public class ApiServerModel
{
}
