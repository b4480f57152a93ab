	/// <summary>
	/// A plain data holder for one inventory entry: an integer name, a mass, a material and a
	/// shape, each exposed through a get/set property over a private field.
	/// </summary>
	public class Item
	{
		// Data attribute fields
		private int _name;
		private float _mass;
		private MaterialTypes _material;
		private Shapes _shape;

		// Properties for data attributes
		public int Name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		public float Mass
	    {
			get { return _mass; }
			set { _mass = value; }
		}

		public MaterialTypes MadeOf
		{
			get { return _material; }
			set { _material = value; }
		}

		public Shapes Shape
		{
			get { return _shape; }
			set { _shape = value; }
		}

}
