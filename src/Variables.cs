/// <summary>
/// Holds the app store link as a static string for other scripts.
/// </summary>
public class Variables
{
	public static string appStoreLink = "YOUR_APP_STORE_LINK";
}
