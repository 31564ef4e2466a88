/// <summary>
/// Game name and bundle id; InAppPurchases builds its product id from the id.
/// </summary>
public static class Constants {
	public const string GAME_NAME = "Jim's School Day";
	public const string GAME_BUNDLE_ID = "com.example.jimsschoolday";
}
