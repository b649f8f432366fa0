using System;
using System.Collections;
using System.Collections.Generic;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
  /// <summary>
  /// Description of HomepagePostCollection.
  /// </summary>
  [Serializable]
  public class HomepagePostCollection : ArrayList
  {
    #region operations

    /// <summary>
    /// Method that expands whole list for homepage
    /// </summary>
    /// <param name="upperIndex">Max number of fragments for homepage</param>
    public void ExpandEmpty(int upperIndex)
    {
      // Pads with nulls so that indices 0 through upperIndex exist. For example, with 2 items and
      // upperIndex 4 it adds 3. It adds nothing once Count exceeds upperIndex.
      for (int i = base.Count; i <= upperIndex; i++)
      {
        this.Add(null);
      }

    }
    #endregion
    
  }//end of HomepagePostCollection

  /// <summary>
  /// Description of Homepage.
  /// </summary>
  [Serializable]
  public class Homepage : IndexedDictionary<uint, HomepagePostCollection>
  {
    #region attributes

    private bool hasChanged;
    /// <summary>
    /// Only for GUI internal usage!
    /// </summary>
    public bool HasChanged
    {
      get
      {
        return hasChanged;
      }
      set
      {
        hasChanged = value;
      }
    }
    #endregion
    #region operations
    
    public Homepage() 
    {
      hasChanged = false;
    }
    
    public Homepage Clone()
    {
      // MemberwiseClone is shallow: the reference fields of the clone point at the same objects as
      // this homepage.
      return (Homepage)this.MemberwiseClone();
    }
    #endregion
    
  }//end of Homepage
}
