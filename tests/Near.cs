using System;
using System.Collections.Generic;

/// <summary>Compares tuples of angles in degrees within a tolerance.</summary>
public class Near : IEqualityComparer<(double, double, double)>
{
	readonly double within;
	public Near(double within) { this.within = within; }
	public bool Equals((double, double, double) a, (double, double, double) b) => Math.Abs(a.Item1 - b.Item1) <= within && Math.Abs(a.Item2 - b.Item2) <= within && Math.Abs(a.Item3 - b.Item3) <= within;
	public int GetHashCode((double, double, double) a) => 0;
}
