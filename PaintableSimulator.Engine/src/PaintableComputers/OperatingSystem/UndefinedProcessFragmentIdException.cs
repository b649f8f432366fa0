/*
 * Exception type with no members of its own; each constructor only forwards its arguments to
 * Exception.
 */
using System;

using PaintableSimulator.Engine.PaintableComputers.Sensors;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
	[Serializable] public class UndefinedProcessFragmentIdException : Exception
	{
		#region constructors
		public UndefinedProcessFragmentIdException()
		{
		}

		public UndefinedProcessFragmentIdException( string message ) : base(message)
		{
		}

		public UndefinedProcessFragmentIdException( string message, Exception innerException ) : base(message, innerException)
		{
		}

		/// <summary>
		/// Lets the [Serializable] exception be rebuilt from serialized data, so it can be passed
		/// across serialization boundaries.
		/// </summary>
		protected UndefinedProcessFragmentIdException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}
		#endregion

	}
}
