using UnityEngine;

namespace Malee
{
	/// <summary>
	/// Use this attribute to add a ReorderableArray to the inspector. The 
	/// attribute options can be customised too.
	/// </summary>
	public class ReorderableAttribute : PropertyAttribute
	{
		public bool add;
		public bool remove;
		public bool draggable;
		public string headerNameProperty;

		/// <summary>
		/// With no arguments, adding, removing and dragging are all enabled and there is no header
		/// property.
		/// </summary>
		public ReorderableAttribute() : this(null) { }

		public ReorderableAttribute(string headerNameProperty) : this(true, true, true, headerNameProperty) { }

		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty = null)
		{
			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
	}
}
