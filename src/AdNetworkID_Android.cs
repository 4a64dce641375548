/// <summary>
/// Store addresses opened by the More games and Rate us buttons.
/// </summary>
public class AdNetworkID_Android {
	public const string MORE_APPS_URL = "YOUR_MORE_APPS_URL";
	public const string RateApp_URL = "YOUR_RATE_APP_URL";
}
