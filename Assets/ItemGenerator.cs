public class ItemGenerator
{
	// Creates a basic cube of wood for parameter testing
	public static Item CreateItem()
	{
		// Every call returns a new instance: wood cube, Name 0, mass 5.
		return new Item
		{
			Name = 0,
			MadeOf = MaterialTypes.Wood,
			Shape = Shapes.Cube,
			Mass = 5
		};
	}
}
