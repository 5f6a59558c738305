/*
 * Plain data holder for one grid row: an integer id, a name, two Lookup references and two flags,
 * each kept in a private field behind a pass-through property. The static strings name those
 * properties so that data binding and grid column setup can refer to them without literal text.
 */
namespace GGC_Sorting
{
	public class Entity 
	{
		/// <summary>
		/// These values must match the property names exactly, because Windows Forms bindings and
		/// grid mapping names find the property by this text.
		/// </summary>
		public static readonly string PropertyEntityId = "EntityId";
		public static readonly string PropertyName = "Name" ;
		public static readonly string PropertyLookupFirst = "LookupFirst";
		public static readonly string PropertyLookupSecond = "LookupSecond";
		public static readonly string PropertyIsActive = "IsActive";
		public static readonly string PropertyIsVisible = "IsVisible";		

		private int entityId;
		/// <summary>
		/// Name starts as an empty string, so a new Entity binds as blank text; the two lookups
		/// stay null until they are assigned.
		/// </summary>
		private string name = string.Empty;
		private Lookup lookupFirst;
		private Lookup lookupSecond;
		private bool isActive;
		private bool isVisible;
		
		public Entity() { }
		
		public int EntityId
		{
			get { return entityId; }
			set { entityId = value; }
		}
	
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		public Lookup LookupFirst
		{
			get { return lookupFirst; }
			set { lookupFirst = value; }
		}
		
		public Lookup LookupSecond
		{
			get { return lookupSecond; }
			set { lookupSecond = value; }
		}		
		
		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}		
		
		public bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}						
	}
}
