using System;

namespace PaintableSimulator.Engine
{
  /// <summary>
  /// This class indicates a user friendly description for a class.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
  [System.Diagnostics.DebuggerStepThrough]
  public sealed class FriendlyDescriptionAttribute : Attribute
  {
    private string _description;

    /// <summary>
    /// The description of a FriendlyType item.
    /// </summary>
    public string Description
    {
      get
      {
        return _description;
      }
    }
    
    /// <summary>
    /// Constructor for FriendlyDescriptionAttribute
    /// </summary>
    /// <param name="description">Description of the class</param>
    public FriendlyDescriptionAttribute(string description)
    {
      // Rejecting null means UserDefinedDescription never gets null from this attribute; an empty
      // string is still accepted.
      if(description == null) {
        throw new ArgumentNullException("description");
      }
      _description = description;
    }
  }
}
