/// <summary>
/// What an Item is made of.
/// </summary>
public enum MaterialTypes {
	Wood
}
