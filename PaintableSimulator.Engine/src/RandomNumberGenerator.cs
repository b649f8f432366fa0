using System;

namespace PaintableSimulator.Engine
{
  public static class RandomNumberGenerator
  {

    /// <summary>
    /// One generator shared by all callers, seeded once from the tick count when the class is first
    /// used.
    /// </summary>
    private static FastRandom rnd = new FastRandom();

    /// <summary>
    /// Returns a random number between MinValue and MaxValue, including MinValue
    /// and excluding MaxValue
    /// </summary>
    /// <param name="MinValue">The lower value</param>
    /// <param name="MaxValue">The maximum value</param>
    /// <returns>A random value</returns>
    public static int GetRandomNumberRange(int MinValue,
			    				   int MaxValue)
    {
      // The upper bound is excluded, and an exception is thrown when MinValue exceeds MaxValue.
      return rnd.Next(MinValue, MaxValue);
    }

    /// <summary>
    /// Returns a random unsigned integer
    /// </summary>
    public static UInt32 GetRandomNumber
    {
      get
      {
        return rnd.NextUInt();
      }
    }
  }
}
