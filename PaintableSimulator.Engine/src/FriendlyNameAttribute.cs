using System;
using System.Diagnostics;

namespace PaintableSimulator.Engine
{
	/// <summary>
	/// Gives a class a display name; applies once per class and is not inherited by subclasses.
	/// </summary>
	[DebuggerStepThrough]
	[AttributeUsage(AttributeTargets.Class,
	                Inherited = false,
	                AllowMultiple = false)]
	public sealed class FriendlyNameAttribute : Attribute
	{
		/// <summary>
		///  Holds the property name
		/// </summary>
		string _name;

		/// <summary>
		/// Property name
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Named constructor
		/// </summary>
		public FriendlyNameAttribute(string name)
		{
			// An empty name is accepted; only null is refused.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			_name = name;
		}
	}
}
