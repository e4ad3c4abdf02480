/// <summary>
/// The pay way chosen in the store; its number is handed to the billing SDK.
/// </summary>
public enum PayWay
{
	OTHER,
	OPERATOR
}
