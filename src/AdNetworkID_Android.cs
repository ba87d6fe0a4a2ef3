/// <summary>
/// The game's store and invite settings for its Android build.
/// </summary>
public class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.garbagetruck";
	public const string EMAIL_SUBJECT = "Garbage Truck";
}
