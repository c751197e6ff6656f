using System;

namespace Arex
{
	/// <summary>
	/// Double-precision counterpart of Float2, with the same rectangular assumption based on
	/// a[0].Length.
	/// </summary>
	public static class Double2
	{
		/// <summary>
		/// Zero-filled rows. Matmul's += accumulation requires this.
		/// </summary>
		private static double[][] _init(int rows, int cols)
		{
			double[][] temp = new double[rows][];
			for (int r = 0; r < rows; r++)
			{
				temp[r] = new double[cols];
			}

			return temp;
		}

		/// <summary>
		/// The outer length is checked before a[0] is read.
		/// </summary>
		private static bool _has_zero_size(double[][] a)
		{
			if (a.Length == 0 || a[0].Length == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Compares only the row count and the first-row length. Both arrays must already be
		/// non-empty.
		/// </summary>
		private static bool _have_diff_size(double[][] a, double[][] b)
		{
			if (a.Length != b.Length || a[0].Length != b[0].Length)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Test whether the array has as many rows as columns.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static bool IsSquared(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The result depends only on a.Length against a[0].Length.
			for (int row = 0; row < a.Length; row++)
			{
				if (a.Length != a[0].Length)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Test whether all elements of the array are 0.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static bool IsZero(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// -0.0 counts as zero. NaN makes this return false.
					if (a[row][col] != 0.0)
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// An element-wise operation.
		/// Neagte all the elements of an array.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Negate(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double[][] negated = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					negated[row][col] = -a[row][col];
				}
			}

			return negated;
		}

		/// <summary>
		/// An element-wise operation
		/// Invert every elements of an array.
		/// One divided by the element.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Invert(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double[][] inverted = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Zero elements yield ±Infinity and NaN stays NaN. No exception is raised.
					inverted[row][col] = 1.0 / a[row][col];
				}
			}

			return inverted;
		}

		/// <summary>
		/// An element-wise operation.
		/// Add all the elements with a number,
		/// Element of this array plus the number.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Add(this double[][] a, double b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}


			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double[][] added = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Rounds to the nearest double. 0.1 + 0.2 gives 0.30000000000000004.
					added[row][col] = a[row][col] + b;
				}
			}

			return added;
		}

		/// <summary>
		/// An element-wise operation.
		/// Add two arrays.
		/// The elements of first array plus the elements of the second.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Add(this double[][] a, double[][] b)
		{
			if (a is null || b is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a) || _has_zero_size(b))
			{
				throw new ArrayZeroSizeException();
			}

			// Mismatched shapes throw ArgumentOutOfRangeException after the zero-size check.
			if (_have_diff_size(a, b))
			{
				throw new ArgumentOutOfRangeException();
			}

			double[][] added = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					added[row][col] = a[row][col] + b[row][col];
				}
			}

			return added;
		}

		/// <summary>
		/// An element-wise operation.
		/// Substract all the elements with a number,
		/// Element of this array subtract the number.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Sub(this double[][] a, double b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double[][] substracted = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					substracted[row][col] = a[row][col] - b;
				}
			}	

			return substracted;
		}

		/// <summary>
		/// An element-wise operation.
		/// Sustract two arrays.
		/// The elements of first array minus the elements of the second.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Sub(this double[][] a, double[][] b)
		{
			if (a is null || b is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a) || _has_zero_size(b))
			{
				throw new ArrayZeroSizeException();
			}

			if (_have_diff_size(a, b))
			{
				throw new ArgumentOutOfRangeException();
			}

			double[][] substracted = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					substracted[row][col] = a[row][col] - b[row][col];
				}
			}	

			return substracted;
		}

		///<summary>
		///An element-wise operation.
		///Multiply all of the elements with a number.
		///Element of this array multiplied by the number.
		///</summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Mul(this double[][] a, double b)		
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double[][] multiplied = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					multiplied[row][col] = a[row][col] * b;
				}
			}	

			return multiplied;
		}

		/// <summary>
		/// An element-wise operation.
		/// Multiply two arrays dot-wise.
		/// Every element of the first array multiplied by the elemnt of the second with the same indice.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Mul(this double[][] a, double[][] b)
		{
			if (a is null || b is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a) || _has_zero_size(b))
			{
				throw new ArrayZeroSizeException();
			}

			if (_have_diff_size(a, b))
			{
				throw new ArgumentOutOfRangeException();
			}

			double[][] multiplied = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					multiplied[row][col] = a[row][col] * b[row][col];
				}
			}	

			return multiplied;
		}

		/// <summary>
		/// An element-wise operation.
		/// Divide all the elements with a number,
		/// Element of this array divided by the number.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Div(this double[][] a, double b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Both 0.0 and -0.0 compare equal here and are rejected. NaN is not rejected.
			if (b == 0.0)
			{
				throw new DivideByZeroException();
			}

			double[][] divided = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					divided[row][col] = a[row][col] / b;
				}
			}	

			return divided;
		}

		/// <summary>
		/// An element-wise operation.
		/// Divide two arrays.
		/// The elements of first array divided by the elements of the second.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Div(this double[][] a, double[][] b)
		{
			if (a is null || b is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a) || _has_zero_size(b))
			{
				throw new ArrayZeroSizeException();
			}

			if (_have_diff_size(a, b))
			{
				throw new ArgumentOutOfRangeException();
			}

			double[][] divided = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Zero divisors inside b are not checked. They produce ±Infinity, or NaN for 0
					// / 0.
					divided[row][col] = a[row][col] / b[row][col];
				}
			}	

			return divided;
		}

		///<summary>
		///Prints an array to parallel lines of each row.
		///Elements in the same line seperated by a space.
		///This is not a serialize procedure.
		/// </summary>
		public static string ToText(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Formatting uses the current culture, so the decimal separator may differ
					// between machines.
					sb.Append(a[row][col]).Append(' ');
				}
				sb.AppendLine();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Convert the array to Single type.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static float[][] ToFloat(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Allocated by hand because _init builds double arrays.
			float[][] temp = new float[a.Length][];
			for (int r = 0; r < a.Length; r++)
			{
				temp[r] = new float[a[0].Length];
			}

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// This is a narrowing conversion. Values round to the nearest float, and
					// magnitudes beyond float range become ±Infinity. 0.1 becomes
					// 0.100000001490116.
					temp[row][col] = Convert.ToSingle(a[row][col]);
				}
			}

			return temp;
		}

		/// <summary>
		/// Create a new array that has different elements
		/// but with the same value.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] DeepCopy(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double[][] copy = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				// The count is in bytes. A row of 3 doubles copies 24 bytes.
				Buffer.BlockCopy(a[row], 0,
					copy[row], 0, a[0].Length * sizeof(double));
			}

			return copy;
		}

		/// <summary>
		/// To initializes all the elements to one by value.
		/// </summary>
		public static void ByValue(this double[][] a, double val)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					a[row][col] = val;
				}
			}
		}

		/// <summary>
		/// Random number for double-precision.
		/// </summary>
		public static void ByRandom(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Clock-seeded, so back-to-back calls may repeat the same values.
			Random rand = new Random();

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// NextDouble returns values in [0, 1), so 1.0 never appears.
					a[row][col] = rand.NextDouble();
				}
			}

		}

		/// <summary>
		/// Do math to the array.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double Sum(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Accumulates in double in row-major order, and the rounding follows that order.
			double sum = 0.0;
			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					sum += a[row][col];
				}
			}

			return sum;
		}

		/// <summary>
		/// Calculate the mean value for all elemnets.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double Mean(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			double sum = 0.0;
			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					sum += a[row][col];
				}
			}

			// The int count is promoted to double. [[1,2],[3,4]] gives 10 / 4 = 2.5.
			return sum / (a.Length * a[0].Length);
		}

		/// <summary>
		/// Find the maximum for all elements.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double Max(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Seeding from a[0][0] handles all-negative data. A NaN in that cell persists, and NaN
			// elsewhere is ignored.
			double max = a[0][0];
			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					max = (a[row][col] > max) ? a[row][col] : max;
				}
			}

			return max;
		}

		/// <summary>
		/// Find the minimum for all elements.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double Min(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The same rule as Max, with the comparison reversed.
			double min = a[0][0];
			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					min = (a[row][col] < min) ? a[row][col] : min;
				}
			}

			return min;
		}

		///<summary>
		/// An operation on the whole array.
		/// Swap the rows and columns of the array.
		///</summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] Trans(this double[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The shape swaps, so a 2×3 input gives a 3×2 result.
			double[][] tran = _init(a[0].Length, a.Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					tran[col][row] = a[row][col];
				}
			}

			return tran;
		}

	/// <summary>
	///   Matrix Multiplication.
	/// </summary>
      [System.Diagnostics.Contracts.Pure]
	public static double[][] Matmul(this double[][] a, double[][] b)
	{
		if (a is null || b is null)
		{
			throw new ArgumentNullException();
		}

		if (_has_zero_size(a) || _has_zero_size(b))
		{
			throw new ArrayZeroSizeException();
		}

		// Inner dimensions must agree. A 3×2 times a 2×5 gives 3×5.
		if (a[0].Length != b.Length)
		{
			throw new ArgumentOutOfRangeException();
		}

		double[][] doublemat = _init(a.Length, b[0].Length);

		for (int row = 0; row < a.Length; row++)
		{
			for (int col = 0; col < b[0].Length; col++)
			{
				for (int n = 0; n < a[0].Length; n++)
				{
					// Each cell sums a[row][n] * b[n][col] over n, starting from the zero fill.
					doublemat[row][col] += a[row][n] * b[n][col];
				}
			}
		}

		return doublemat;
	}
}
}
