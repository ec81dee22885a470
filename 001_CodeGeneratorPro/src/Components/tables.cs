/*
 * Keeps a project's SQLTable objects in an ArrayList without duplicates and exposes them both
 * through typed methods and the object-based IList contract. The IList members cast their argument
 * and pass SQLTable values on to the typed ones; anything else is ignored, reported as absent or
 * rejected with ArgumentException. Entries can only be appended, because inserting and assigning
 * by index throw NotSupportedException.
 */
using System;
using System.Collections;
using CodeGeneratorPro.CodeComponents;

namespace CodeGeneratorPro.Components
{

	/// <summary>
	/// Collection of the database tables of a project.
	/// </summary>
	[Serializable]
	public sealed class Tables : IList
	{
		ArrayList _Tables;

		internal Tables()
		{
			_Tables = new ArrayList();
		}

		public void Add(SQLTable table)
		{
			// Duplicates are found with ArrayList.Contains, which uses Equals, while IndexOf below
			// compares with ==.
			if (!this._Tables.Contains(table))
				this._Tables.Add(table);
		}

		public void AddRange (SQLTable[] tables)
		{
			foreach (SQLTable t in tables)
				Add(t);
		}

		public void Remove(SQLTable table)
		{
			if (this._Tables.Contains(table))
				this._Tables.Remove(table);
		}

		public void RemoveAt(int index)
		{
			this._Tables.RemoveAt(index);
		}

		public bool Contains(SQLTable table)
		{
			return (this.IndexOf(table) != -1);
		}

		public void Clear()
		{
			// Removes from the front once per original entry; with 3 tables it calls RemoveAt(0)
			// three times.
			for (int i = this.Count; i > 0; i--)
				RemoveAt(0);
		}

		public void CopyTo(Array dest, int index)
		{
			// With no entries the call is skipped, so dest and index are not checked.
			if (this.Count>0)
				this._Tables.CopyTo(dest, index);
		}

		public IEnumerator GetEnumerator()
		{
			if (this.Count == 0)
				return (new SQLTable[0]).GetEnumerator();
			else
				return this._Tables.GetEnumerator();
		}

		public int IndexOf(SQLTable table)
		{
			for (int i = 0; i<this.Count; i++)
			{
				if (this[i] == table)
					return i;
			}
			return -1;
		}

		#region IList Members

		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (SQLTable)value;
			}
		}

		int System.Collections.IList.Add(object value)
		{
			SQLTable v = value as SQLTable;
			if (v!=null)
			{
				this.Add(v);
				// Returns the table's position after adding; for a table already present it is the
				// existing position, not a new one.
				return this.IndexOf(v);
			}
			else
				throw new System.ArgumentException();
		}

		bool System.Collections.IList.Contains(object value)
		{
			SQLTable v = value as SQLTable;
			return (v!=null && this.Contains(v));
		}

		int System.Collections.IList.IndexOf(object value)
		{
			SQLTable v = value as SQLTable;
			if (v!=null)
				return this.IndexOf(v);
			else
				return -1;
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			throw new NotSupportedException();
		}

		void System.Collections.IList.Remove(object value)
		{
			SQLTable v = value as SQLTable;
			if (v!=null)
				this.Remove(v);
		}

		#endregion

		#region ICollection Members

		public int Count
		{
			get
			{
				return this._Tables.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public SQLTable this[int index]
		{
			get { return (SQLTable) this._Tables[index]; }
			// Also reached through the IList indexer, so that setter throws too.
			set { throw new NotSupportedException(); }
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		#endregion		
	}
}
