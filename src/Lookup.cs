/*
 * Plain data holder for a selectable value: an integer id, a short Code shown in the combos, and a
 * Name that the grid's lookup columns display and sort by. Code and Name start empty, so a new
 * Lookup appears as a blank entry with id 0.
 */
namespace GGC_Sorting
{
	public class Lookup 
	{
		public static readonly string PropertyLookupId = "LookupId";
		public static readonly string PropertyCode = "Code";
		public static readonly string PropertyName = "Name" ;
		
		private int lookupId;
		private string code = string.Empty;
		private string name = string.Empty;
		
		public Lookup() { }
		
		public int LookupId
		{
			get { return lookupId; }
			set { lookupId = value; }
		}		
		
		public string Code
		{
			get { return code; }
			set { code = value; }
		}	
		
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
