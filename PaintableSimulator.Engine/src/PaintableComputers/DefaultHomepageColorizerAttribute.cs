using System;

namespace PaintableSimulator.Engine.PaintableComputers
{
	/// <summary>
	/// This class indicates what the default colorizer for a PaintableComputerBase fragment is.
	/// Use this attribute to supply the computer with the default colorizer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
	[System.Diagnostics.DebuggerStepThrough]
	public sealed class DefaultHomepageColorizerAttribute : Attribute
	{
		/// <summary>
		/// FriendlyType.DefaultColorizer reads this value through reflection.
		/// </summary>
		private Type colorizer;

		/// <summary>
		/// The type of the default colorizer.
		/// </summary>
		public Type Colorizer
		{
			get
			{
				return colorizer;
			}
			set
			{
				colorizer = value;
			}
		}
		
		/// <summary>
		/// Constructor for DefaultHomepageColorizerAttribute
		/// </summary>
		/// <param name="colorizer">The type of the default colorizer</param>
		public DefaultHomepageColorizerAttribute(Type colorizer)
		{
			if(colorizer == null) {
				throw new ArgumentNullException("name");
			}
			// Only direct subclasses of HomepageColorizer pass; a colorizer that derives from
			// another colorizer is rejected.
			if(colorizer.BaseType != typeof(HomepageColorizer)) {
			  throw new ArgumentException("The colorizer must derive from HomepageColorizer");
			}
			
			this.colorizer = colorizer;
		}
	}
}
