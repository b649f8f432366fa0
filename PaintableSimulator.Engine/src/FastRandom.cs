using System;

namespace PaintableSimulator.Engine
{
#region documentation

/// <summary>
///  Random generator. This file is a small adjustment of fastrandom.cs to
///  more fit into the paintable computing simulator.
/// </summary>

#endregion

public class FastRandom
{
  /// <summary>
  /// Scales a 31-bit value into [0, 1); the extra 1.0 keeps the result strictly below 1.
  /// </summary>
  const double REAL_UNIT_INT = 1.0/(int.MaxValue+1.0);
  /// <summary>
  /// Scales a full 32-bit value into [0, 1) in the same way.
  /// </summary>
  const double REAL_UNIT_UINT = 1.0/(uint.MaxValue+1.0);
  /// <summary>
  /// Only x takes the seed; y, z and w always restart from these fixed values, so equal seeds give
  /// equal sequences.
  /// </summary>
  const uint Y = 842502087, Z = 3579807591, W = 273326509;
  uint x,y,z,w;
  uint bitBuffer;
  /// <summary>
  /// 32 marks the bit buffer as used up, so the first NextBool draws a fresh word.
  /// </summary>
  int bitBufferIdx = 32;

  /// <summary>
  /// Constructor for FastRandom
  /// </summary>
  public FastRandom() 
  {
    // Instances created within the same tick get the same seed and therefore the same sequence.
    Reinitialise(Environment.TickCount);
  }
  
  /// <summary>
  /// Constructor for FastRandom
  /// </summary>
  public FastRandom(int seed)
  {
    Reinitialise(seed);
  }

  /// <summary>
  /// Reinitializes the random generator with a seed
  /// </summary>
  public void Reinitialise(int seed)
  {
    x = (uint)seed;
    y = Y;
    z = Z;
    w = W;
  }

  /// <summary>
  /// Gets a random number
  /// </summary>
  public uint NextUInt()
  {
    uint t = x;
    t ^= t << 11;
    x = y; y = z; z = w;
    // Every call advances the state by exactly one word.
    return w = w ^ (w >> 19) ^ (t ^ (t >> 8));
  }

  /// <summary>
  /// Gets a random number
  /// </summary>
  public int Next()
  {
    uint t = x;
    t ^= t << 11;
    x = y; y = z; z = w;
    // Masking clears the sign bit, so the result is never negative.
    return (int)(int.MaxValue & (w = w ^ (w >> 19) ^ (t ^ (t >> 8))));
  }

  /// <summary>
  /// Gets a random number
  /// </summary>
  public int Next(int upperBound)
  {
    if(upperBound < 0) {
      throw new ArgumentOutOfRangeException("upperBound", upperBound, "upperBound must be >=0");
    }
    
    uint t = x;
    t ^= t << 11;
    x = y; y = z; z = w;
    int resultVal = (int)(int.MaxValue & (w = w ^ (w >> 19) ^ (t ^ (t >> 8))));
    // The result lies in [0, upperBound); an upperBound of 0 always gives 0.
    return (int)(REAL_UNIT_INT * resultVal * upperBound);
  }
  
  /// <summary>
  /// Gets a random number
  /// </summary>
  public int Next(int lowerBound, int upperBound)
  {
    if(lowerBound > upperBound) {
      throw new ArgumentOutOfRangeException("upperBound", upperBound, "upperBound must be >=lowerBound");
    }
    
    uint t = x;
    t ^= t << 11;
    x = y; y = z; z = w;

    int range = upperBound - lowerBound;
    // When the difference overflows int, for example from -2e9 to 2e9, the range is taken as a
    // long and a full 32-bit value is scaled.
    if(range < 0) {
      return lowerBound + (int)(REAL_UNIT_UINT * (double)(w = w ^ (w >> 19) ^ (t ^ (t >> 8))) * ((long)upperBound - (long)lowerBound));
    }
    int resultVal = (int)(int.MaxValue & (w = w ^ (w >> 19) ^ (t ^ (t >> 8))));
    // The result lies in [lowerBound, upperBound); equal bounds return lowerBound.
    return lowerBound + (int)(REAL_UNIT_INT * resultVal * range);
  }

  /// <summary>
  /// Gets a random number
  /// </summary>
  public double NextDouble()
  {
    uint t = x;
    t ^= t << 11;
    x = y; y = z; z = w;
    uint resultVal = (uint)(int.MaxValue & (w = w ^ (w >> 19) ^ (t ^ (t >> 8))));
    return REAL_UNIT_INT * (double)resultVal;
  }

  /// <summary>
  /// Gets a random byte buffer
  /// </summary>
  public void NextBytes(byte[] buffer)
  {
    // Copy to locals.
    uint x = this.x, y = this.y, z = this.z, w = this.w;
    uint t;
    int i=0;
    // Writes four bytes per word while at least four remain. The block below fills the 1 to 3
    // leftover bytes from one more word.
    while(i < buffer.Length-3) {
      t = x;
      t ^= t << 11;
      x = y; y = z; z = w;
      w = w ^ (w >> 19) ^ (t ^ (t >> 8));

      buffer[i++] = (byte)(w & 0xff);
      buffer[i++] = (byte)((w & 0xff00) >> 8);
      buffer[i++] = (byte)((w & 0xff0000) >> 16);
      buffer[i++] = (byte)((w & 0xff000000) >> 24);
    }
    
    if(i < buffer.Length) {
      t = x;
      t ^= t << 11;
      x = y; y = z; z = w;
      w = w ^ (w >> 19) ^ (t ^ (t >> 8));

      buffer[i++] = (byte)(w & 0xff);
      if(i < buffer.Length) {
        buffer[i++] = (byte)((w & 0xff00) >> 8);
        if(i < buffer.Length) {
          buffer[i++] = (byte)((w & 0xff0000) >> 16);
          if(i < buffer.Length) {
            buffer[i] = (byte)((w & 0xff000000) >> 24);
          }
        }
      }
    }
    
    // Writing the locals back lets later calls continue the same sequence.
    this.x = x; this.y = y; this.z = z; this.w = w;
  }

  /// <summary>
  /// Gets a random boolean
  /// </summary>
  public bool NextBool()
  {
    // Each generated word supplies 32 booleans, lowest bit first.
    if(bitBufferIdx==32) {
      uint t = x;
      t ^= t << 11;
      x = y; y = z; z = w;
      bitBuffer = w = w ^ (w >> 19) ^ (t ^ (t >> 8));
      bitBufferIdx = 1;
      return (bitBuffer & 1)==1;
    }
    bitBufferIdx++;
    return ((bitBuffer >>= 1) & 1)==1;
  }
}
}
