/// <summary>
/// The shape of an Item.
/// </summary>
public enum Shapes {
	Cube
}
