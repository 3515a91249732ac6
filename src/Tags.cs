/// <summary>
/// Tag names as constants, so every use spells them alike.
/// </summary>
public static class Tags
{
	public const string Gate = "Gate";
	public const string Zone = "Zone";
}
