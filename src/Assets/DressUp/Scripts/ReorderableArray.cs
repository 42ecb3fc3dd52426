using System;
using UnityEngine;

namespace Malee
{
	/// <summary>
	/// This can be serialized by unity and exposes it's internals as a reorderable
	/// list in the unity editor. For a custom serializable subclass of ReorderableArray add 
	/// the ReorderableAttribute. Additional options can be added via subclassing or 
	/// modification of the ReorderableAttribute.
	/// </summary>
	[Serializable]
	public abstract class ReorderableArray<T>
	{
		[SerializeField]
		int id;

		[SerializeField]
		T[] array = new T[] { };

		/// <summary>
		/// Create a reorderable array.
		/// </summary>
		public ReorderableArray() : this(0) {}

		/// <summary>
		/// Create a reorderable array with a specified length.
		/// </summary>
		public ReorderableArray(int length)
		{
			array = new T[length];
		}

		/// <summary>
		/// Get/set an element at an index.
		/// </summary>
		public T this[int index]
		{
			get { return array[index]; }
			set { array[index] = value; }
		}

		/// <summary>
		/// Number of items contained.
		/// </summary>
		public int Length
		{
			get { return array.Length; }
		}

		/// <summary>
		/// This is exposed so standard IList operations can be performed on the items.
		/// </summary>
		public T[] Array
		{
			// Returns the backing array itself, not a copy. Add and Remove replace it, so a
			// reference held from here goes stale.
			get { return array; }
		}

		/// <summary>
		/// Add a value.
		/// </summary>
		public void Add(T value)
		{
			// Grows by one slot per call, copying the whole array each time.
			System.Array.Resize(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}

		/// <summary>
		/// Remove a value.
		/// </summary>
		public void Remove(T value)
		{
			// Only the first matching entry is removed. Without a match nothing changes.
			int index = System.Array.IndexOf(array, value);

			if (index >= 0)
			{
				int limit = array.Length;
				T[] newArray = new T[limit - 1];

				System.Array.Copy((System.Array)array, newArray, index);
				System.Array.Copy((System.Array)array, index + 1, newArray, index, limit - (index + 1));
				array = newArray;
			}
		}
	}
}
