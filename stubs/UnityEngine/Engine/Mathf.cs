// Stand-in for UnityEngine.Mathf and UnityEngine.Random: float maths and a seeded random source (runs repeat).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static float Atan(float f)
		{
			return (float)Math.Atan(f);
		}

		public static float Tan(float f)
		{
			return (float)Math.Tan(f);
		}

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		// Halves round to the even neighbour.
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}
	}

	public static class Random
	{
		internal const int Seed = 20240101;
		private static System.Random s_Source = new System.Random(Seed);

		internal static void Reseed()
		{
			s_Source = new System.Random(Seed);
		}

		// max is excluded; max <= min gives min.
		public static int Range(int min, int max)
		{
			if(max <= min)
				return min;
			return s_Source.Next(min, max);
		}
	}
}
