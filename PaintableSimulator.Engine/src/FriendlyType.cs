using System;
using System.Reflection;

namespace PaintableSimulator.Engine
{
  /// <summary>
  /// Wraps a Type for display in the user interface. Equality and the hash code follow the wrapped
  /// Type, so a FriendlyType and its Type compare equal.
  /// </summary>
  [Serializable]
  public sealed class FriendlyType
  {
    private Type inner;

    /// <summary>
    /// Gets the CLR Type of this FriendlyType
    /// </summary>
    public Type InnerType
    {
      get
      {
        return inner;
      }
      set
      {
        inner = value;
      }
    }
    
    /// <summary>
    /// Constructor for FriendlyType
    /// </summary>
    public FriendlyType(Type type)
    {
      inner = type;
    }
    
    /// <summary>
    /// Gets the FriendlyNameAttribute value of the current type if it exists, otherwise it returns Name.
    /// </summary>
    public string UserDefinedName
    {
      // Requires a non-null InnerType. Only an attribute declared on the type itself counts,
      // because inherited attributes are not searched; otherwise the CLR type name is used.
      get
      {
        object[] arr = inner.GetCustomAttributes(typeof(FriendlyNameAttribute), false);
        if(arr.Length != 1) {
          return inner.Name;
        }
        FriendlyNameAttribute argument = (FriendlyNameAttribute)arr[0];
        return argument.Name;
      }
    }
    
    /// <summary>
    /// Gets the FriendlyDescriptionAttribute value of the current type if it exists, otherwise it returns a empty string.
    /// </summary>
    public string UserDefinedDescription
    {
      get
      {
        object[] arr = inner.GetCustomAttributes(typeof(FriendlyDescriptionAttribute), false);
        if(arr.Length != 1) {
          return "";
        }
        FriendlyDescriptionAttribute argument = (FriendlyDescriptionAttribute)arr[0];
        return argument.Description;
      }
    }
    
    /// <summary>
    /// Gets the DefaultHomepageColorizerAttribute value of the current type if it exists, otherwise it returns null.
    /// </summary>
    public FriendlyType DefaultColorizer
    {
      get
      {
        // A null inner type gives null here, while the other properties need a non-null one.
        if(inner == null) {
          return null;
        }
        object[] arr = inner.GetCustomAttributes(typeof(PaintableComputers.DefaultHomepageColorizerAttribute), false);
        if(arr.Length != 1) {
          return null;
        }
        PaintableComputers.DefaultHomepageColorizerAttribute argument = (PaintableComputers.DefaultHomepageColorizerAttribute)arr[0];
        // The attribute's Type is converted to FriendlyType through the implicit operator below.
        return (FriendlyType)argument.Colorizer;
      }
    }

    /// <summary>
    /// Returns true if this type is a descendant of SimulatorBase
    /// </summary>
    public bool IsSimulator
    {
      get
      {
        // IsSubclassOf is false for the type itself, so SimulatorBase alone does not count;
        // IsComputer, IsFragment and IsDataFeeder follow the same rule.
        return (inner.IsSubclassOf(typeof(SimulatorBase)));
      }
    }

    /// <summary>
    /// Returns true if this type is implements ISensor
    /// </summary>
    public bool IsSensor
    {
      get
      {
        // The interface is matched by its simple name only.
        return (inner.GetInterface(typeof(PaintableComputers.Sensors.ISensor).Name) != null);
      }
    }

    /// <summary>
    /// Returns true if this type is a descendant of PaintableComputerBase
    /// </summary>
    public bool IsComputer
    {
      get
      {
        return (inner.IsSubclassOf(typeof(PaintableComputers.PaintableComputerBase)));
      }
    }

    /// <summary>
    /// Returns true if this type is a descendant of ProcessFragmentBase
    /// </summary>
    public bool IsFragment
    {
      get
      {
        return (inner.IsSubclassOf(typeof(PaintableComputers.OperatingSystem.ProcessFragmentBase)));
      }
    }

    /// <summary>
    /// Returns true if this type is a descendant of EnvironmentDataFeeder
    /// </summary>
    public bool IsDataFeeder
    {
      get
      {
        return (inner.IsSubclassOf(typeof(PaintableComputers.Sensors.EnvironmentDataFeeder)));
      }
    }

    public override string ToString ()
    {
      return this.UserDefinedName;
    }

    /// <summary>
    /// A null Type converts to null, not to a wrapper around null.
    /// </summary>
    public static implicit operator FriendlyType(Type identifier)
    {
      if(identifier == null) {
        return null;
      }
      FriendlyType id = new FriendlyType(identifier);
      return id;
    }

    /// <summary>
    /// Both a null wrapper and an empty wrapper convert to null.
    /// </summary>
    public static implicit operator Type(FriendlyType identifier)
    {
      if(identifier == null) {
        return null;
      }
      if(identifier.InnerType == null) {
        return null;
      }
      return identifier.InnerType;
    }
    
    public override bool Equals(object obj)
    {
      if(obj == null) {
        return false;
      }
      // A FriendlyType equals both the bare Type it wraps and another wrapper of that Type.
      if(obj is Type) {
        return this.inner.Equals((Type)obj);
      } else if(obj.GetType() == typeof(FriendlyType)) {
        return this.inner.Equals(((FriendlyType)obj).inner);
      } else {
        return false;
      }
    }

    public override int GetHashCode()
    {
      // Matches Equals, so a wrapper and its Type hash alike in dictionaries.
      return this.inner.GetHashCode();
    }
  }
}
