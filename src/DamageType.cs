/*
 * Holds a damage type's name and colour, set together by the two-argument constructor or
 * separately through the properties.
 */
using InterfaceLayer;

namespace uk.co.RenbeFen

{
	public class DamageType
	{
		private string	_Name;
		private Color	_Color;

		public string Name
		{
			get{return _Name;}
			set{_Name = value;}
		}
		
		public Color Color
		{
			get{return _Color;}
			set{_Color = value;}
		}
		
		public DamageType():base()
		{
		}

		public DamageType(string name, Color color):base()
		{
			_Name = name;
			_Color = color;
		}
	}
}
