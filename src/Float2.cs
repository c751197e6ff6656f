using System;

namespace Arex
{
	/// <summary>
	/// Single-precision counterpart of Integer2. Every method takes the row length from a[0] and
	/// assumes all rows match it.
	/// </summary>
	public static class Float2
	{
		/// <summary>
		/// Rows start at 0.0f. Matmul relies on this because it accumulates into the cells.
		/// </summary>
		private static float[][] _init(int rows, int cols)
		{
			float[][] temp = new float[rows][];
			for (int r = 0; r < rows; r++)
			{
				temp[r] = new float[cols];
			}

			return temp;
		}

		/// <summary>
		/// a.Length is tested before a[0] is read, so an array with no rows does not index out of
		/// range.
		/// </summary>
		private static bool _has_zero_size(float[][] a)
		{
			if (a.Length == 0 || a[0].Length == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Only the row count and the first-row length are compared. Callers guarantee both arrays
		/// are non-empty first.
		/// </summary>
		private static bool _have_diff_size(float[][] a, float[][] b)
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
		public static bool IsSquared(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The outcome depends only on a.Length against a[0].Length.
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
		public static bool IsZero(this float[][] a)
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
					// -0.0f compares equal to 0 and counts as zero. NaN compares unequal, so a NaN
					// element makes this return false.
					if (a[row][col] != 0.0f)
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
		public static float[][] Negate(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float[][] negated = _init(a.Length, a[0].Length);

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
		public static float[][] Invert(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float[][] inverted = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// No check for zero is made. 1 / 0.0f gives +Infinity, 1 / -0.0f gives
					// -Infinity, and NaN stays NaN. Nothing throws.
					inverted[row][col] = 1.0f / a[row][col];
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
		public static float[][] Add(this float[][] a, float b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}


			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float[][] added = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Float addition rounds to the nearest float. 16777216f + 1f stays 16777216f.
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
		public static float[][] Add(this float[][] a, float[][] b)
		{
			if (a is null || b is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a) || _has_zero_size(b))
			{
				throw new ArrayZeroSizeException();
			}

			// Mismatched shapes throw ArgumentOutOfRangeException. Zero-size inputs are caught
			// just above it with ArrayZeroSizeException.
			if (_have_diff_size(a, b))
			{
				throw new ArgumentOutOfRangeException();
			}

			float[][] added = _init(a.Length, a[0].Length);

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
		public static float[][] Sub(this float[][] a, float b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float[][] substracted = _init(a.Length, a[0].Length);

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
		public static float[][] Sub(this float[][] a, float[][] b)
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

			float[][] substracted = _init(a.Length, a[0].Length);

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
		public static float[][] Mul(this float[][] a, float b)		
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float[][] multiplied = _init(a.Length, a[0].Length);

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
		public static float[][] Mul(this float[][] a, float[][] b)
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

			float[][] multiplied = _init(a.Length, a[0].Length);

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
		public static float[][] Div(this float[][] a, float b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The float is widened to double for the test. Both 0.0f and -0.0f are rejected, while
			// NaN passes.
			if (b == 0.0)
			{
				throw new DivideByZeroException();
			}

			float[][] divided = _init(a.Length, a[0].Length);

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
		public static float[][] Div(this float[][] a, float[][] b)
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

			float[][] divided = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Unlike the scalar overload, a zero divisor in b is not rejected. x / 0
					// becomes ±Infinity, and 0 / 0 becomes NaN.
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
		public static string ToText(this float[][] a)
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
					// Numbers are formatted with the current culture, so the decimal separator can
					// differ between machines. The output is meant for display, not parsing.
					sb.Append(a[row][col]).Append(' ');
				}
				sb.AppendLine();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Convert the array to Double type.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static double[][] ToDouble(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Allocated by hand because _init only builds float arrays.
			double[][] temp = new double[a.Length][];
			for (int r = 0; r < a.Length; r++)
			{
				temp[r] = new double[a[0].Length];
			}

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Widening from float to double is exact. 0.1f becomes 0.100000001490116
					// rather than 0.1.
					temp[row][col] = Convert.ToDouble(a[row][col]);
				}
			}

			return temp;
		}

		/// <summary>
		/// Create a new array that has different elements
		/// but with the same value.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static float[][] DeepCopy(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float[][] copy = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				// The length is in bytes. A row of 4 floats copies 16 bytes.
				Buffer.BlockCopy(a[row], 0,
					copy[row], 0, a[0].Length * sizeof(float));
			}

			return copy;
		}

		/// <summary>
		/// To initializes all the elements to one by value.
		/// </summary>
		public static void ByValue(this float[][] a, float val)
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
					// The array is filled in place, and nothing is returned.
					a[row][col] = val;
				}
			}
		}

		/// <summary>
		/// Do math to the array.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static float Sum(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The sum accumulates in float, so large arrays lose low-order precision. Adding 1f to
			// 16777216f leaves it unchanged.
			float sum = 0.0f;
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
		public static float Mean(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			float sum = 0.0f;
			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					sum += a[row][col];
				}
			}

			// The element count is computed in int and then promoted to float. [[1,2],[3,4]] gives
			// 10 / 4 = 2.5.
			return sum / (a.Length * a[0].Length);
		}

		/// <summary>
		/// Find the maximum for all elements.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static float Max(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Seeding from a[0][0] works for all-negative data. NaN elements never win the
			// comparison, but a NaN at a[0][0] stays the result.
			float max = a[0][0];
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
		public static float Min(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The same seeding rule as Max applies. A NaN at a[0][0] is kept, and NaN elsewhere is
			// skipped.
			float min = a[0][0];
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
		public static float[][] Trans(this float[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// A rows × cols input produces a cols × rows result.
			float[][] tran = _init(a[0].Length, a.Length);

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
	public static float[][] Matmul(this float[][] a, float[][] b)
	{
		if (a is null || b is null)
		{
			throw new ArgumentNullException();
		}

		if (_has_zero_size(a) || _has_zero_size(b))
		{
			throw new ArrayZeroSizeException();
		}

		// The column count of a must equal the row count of b. A 2×3 times a 3×4 gives 2×4.
		if (a[0].Length != b.Length)
		{
			throw new ArgumentOutOfRangeException();
		}

		float[][] floatmat = _init(a.Length, b[0].Length);

		for (int row = 0; row < a.Length; row++)
		{
			for (int col = 0; col < b[0].Length; col++)
			{
				for (int n = 0; n < a[0].Length; n++)
				{
					// Products are summed in float in index order, so the rounding depends on that
					// order.
					floatmat[row][col] += a[row][n] * b[n][col];
				}
			}
		}

		return floatmat;
	}
}
}
