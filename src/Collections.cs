/*
 * Defines grid cell-type names as string constants, plus two strongly typed lists, one of Entity
 * and one of Lookup. Each list stores its items in the inner List of CollectionBase, and its typed
 * members only pass values through or cast them on the way out. Each list gives out a nested
 * enumerator that walks it by index through the typed indexer. That way a foreach over a variable
 * of the list's own type yields typed items. The Lookup list repeats the Entity list's code member
 * for member.
 */
using System;



using Syncfusion.Windows.Forms.Grid;

using Syncfusion.Windows.Forms.Grid.Grouping;

namespace GGC_Sorting
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Each cell type name is a literal string, so every user of these constants shares one
		/// spelling.
		/// </summary>
		public const string GridCellTypeComboBox = "ComboBox";
		public const string GridCellTypeTextBox = "TextBox";
		public const string GridCellTypeCheckBox = "CheckBox";
		public const string GridCellTypeRadioButton = "RadioButton";
		public const string GridCellTypeStatic = "Static";	
	}
	#region People

	#region EntityCollection

	/// <summary>
	/// Strongly-typed collection of People.Entity
	/// </summary>
	public class EntityCollection: System.Collections.CollectionBase
	{
		#region Construtors
		public EntityCollection()
		{
		}
		#endregion

		#region Indexer
		/// <summary>
		/// The getter casts the value from the inner List, so a null slot comes back as null.
		/// </summary>
		public Entity this[int index]
		{
			get {return (Entity) List[index];}
			set {List[index] = value;}
		}
		#endregion

		#region Add/Insert
		/// <summary>
		/// Returns the position the inner List gave the new item, which equals the Count before the
		/// call.
		/// </summary>
		public int Add(Entity value)
		{
			return List.Add(value);
		}
		#endregion
	
		#region Contains
		public bool Contains(Entity value)
		{
			return List.Contains(value);
		}
		#endregion
	
		#region IndexOf
		public int IndexOf(Entity value)
		{
			return List.IndexOf(value);
		}
		#endregion
	
		#region Remove
		public void Remove(Entity value)
		{
			List.Remove(value);
		}
		#endregion
	
		#region GetEnumerator
		/// <summary>
		/// A foreach over an EntityCollection variable binds to this method, so Current is already
		/// typed as Entity.
		/// </summary>
		public EntityCollectionEnumerator GetEnumerator()
		{
			return new EntityCollectionEnumerator(this);
		}
		#endregion

		#region Insert
		public void Insert( int index , Entity value )
		{
			List.Insert(index , value );
		}	
		#endregion

		#region EntityCollectionEnumerator
		public class EntityCollectionEnumerator: System.Collections.IEnumerator
		{
			#region Constructors

			internal EntityCollectionEnumerator(EntityCollection collection)
			{
				// An index of -1 marks the position before the first item, and Current throws
				// until MoveNext succeeds.
				_index = -1;
				_collection = collection;
			}
		
			#endregion
		
			#region Properties
		
			public Entity Current
			{
				get
				{
					// Throws both before the first MoveNext and after MoveNext has returned false,
					// because running off the end parks _index at Count.
					if ((_index == -1) || (_index >= _collection.Count))
						throw new IndexOutOfRangeException("Enumerator not started.");
					else
						return _currentElement;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					if ((_index == -1) || (_index >= _collection.Count))
						throw new IndexOutOfRangeException("Enumerator not started.");
					else
						return _currentElement;
				}
			}
		
			#endregion
		
			#region Methods
		
			/// <summary>
			/// Returns to the before-first state, so the next MoveNext starts again at index 0.
			/// </summary>
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}
		
			public bool MoveNext()
			{
				// With Count 3, the first three calls move _index to 0, 1 and 2 and return true,
				// and the fourth call sees 2 < 2 and returns false. On an empty list, -1 < -1
				// fails, so the first call returns false.
				if (_index < _collection.Count - 1)
				{
					_index++;
					// The item is cached here, so Current keeps returning it even if that slot is
					// replaced before the next MoveNext.
					_currentElement = _collection[_index];
					return true;
				}
				else
				{
					_index = _collection.Count;
					return false;
				}
			}

		
			#endregion
		
			#region Fields
		
			private int _index;
			private Entity _currentElement;
			private EntityCollection _collection;

			#endregion
		}

		#endregion
	}

	#endregion

	#endregion
	
	#region Menu

	#region LookupCollection

	/// <summary>
	/// Strongly-typed collection of Lookup.Lookup
	/// </summary>
	public class LookupCollection: System.Collections.CollectionBase
	{
		#region Construtors
		public LookupCollection()
		{
		}
		#endregion

		#region Indexer
		/// <summary>
		/// Casts on the way out just as the Entity indexer does.
		/// </summary>
		public Lookup this[int index]
		{
			get {return (Lookup) List[index];}
			set {List[index] = value;}
		}
		#endregion

		#region Add/Insert
		public int Add(Lookup value)
		{
			return List.Add(value);
		}
		#endregion
	
		#region Contains
		public bool Contains(Lookup value)
		{
			return List.Contains(value);
		}
		#endregion
	
		#region IndexOf
		public int IndexOf(Lookup value)
		{
			return List.IndexOf(value);
		}
		#endregion
	
		#region Remove
		public void Remove(Lookup value)
		{
			List.Remove(value);
		}
		#endregion
	
		#region GetEnumerator
		public LookupCollectionEnumerator GetEnumerator()
		{
			return new LookupCollectionEnumerator(this);
		}
		#endregion

		#region Insert
		public void Insert( int index , Lookup value )
		{
			List.Insert(index , value );
		}	
		#endregion

		#region LookupCollectionEnumerator
		public class LookupCollectionEnumerator: System.Collections.IEnumerator
		{
			#region Constructors

			internal LookupCollectionEnumerator(LookupCollection collection)
			{
				_index = -1;
				_collection = collection;
			}
		
			#endregion
		
			#region Properties
		
			public Lookup Current
			{
				get
				{
					// Same before-start and after-end check as the Entity enumerator.
					if ((_index == -1) || (_index >= _collection.Count))
						throw new IndexOutOfRangeException("Enumerator not started.");
					else
						return _currentElement;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					if ((_index == -1) || (_index >= _collection.Count))
						throw new IndexOutOfRangeException("Enumerator not started.");
					else
						return _currentElement;
				}
			}
		
			#endregion
		
			#region Methods
		
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}
		
			public bool MoveNext()
			{
				// Same stepping as the Entity enumerator: _index advances while it is below Count
				// - 1, otherwise it is parked at Count.
				if (_index < _collection.Count - 1)
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				else
				{
					_index = _collection.Count;
					return false;
				}
			}

		
			#endregion
		
			#region Fields
		
			private int _index;
			private Lookup _currentElement;
			private LookupCollection _collection;

			#endregion
		}

		#endregion
	}

	#endregion
	#endregion
}
