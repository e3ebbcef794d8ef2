/// <summary>
/// Window kinds whose panels draw in the popup render range (AssetsManager.AddChildLocal).
/// </summary>
public static class AuthorityObject
{
	public static class STYPE
	{
		public const GWindow.GWinType FIXED = GWindow.GWinType.Popup;
	}
}
