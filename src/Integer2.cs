using System;

namespace Arex
{
	/// <summary>
	/// Extension methods over jagged int arrays treated as rectangular matrices. Every method takes
	/// the row length from a[0] and assumes all other rows have that same length.
	/// </summary>
	public static class Integer2
	{
		/// <summary>
		/// Allocates rows × cols with every element zero. Matmul depends on that zero start because
		/// it accumulates with +=.
		/// </summary>
		private static int[][] _init(int rows, int cols)
		{
			int[][] temp = new int[rows][];
			for (int r = 0; r < rows; r++)
			{
				temp[r] = new int[cols];
			}

			return temp;
		}

		/// <summary>
		/// Only the first row is inspected. a.Length is tested first, so a[0] is never read when
		/// there are no rows.
		/// </summary>
		private static bool _has_zero_size(int[][] a)
		{
			if (a.Length == 0 || a[0].Length == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Compares the row count and the first-row length only. Callers run this after the
		/// zero-size check, so a[0] and b[0] exist.
		/// </summary>
		private static bool _have_diff_size(int[][] a, int[][] b)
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
		public static bool IsSquared(this int[][] a)
		{
			// Null and zero-size checks come first in every public method, so the later a[0] reads
			// cannot fail on an empty outer array.
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The result depends only on a.Length against a[0].Length, so a 2×2 array gives true
			// and a 2×3 array gives false.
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
		public static bool IsZero(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Returns at the first non-zero element, so only an all-zero array is scanned in full.
			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					if (a[row][col] != 0)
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
		public static int[][] Negate(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The result is a new array and the input is left untouched. This holds for all
			// Pure-marked methods here.
			int[][] negated = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// In the default unchecked context, negating int.MinValue wraps back to
					// int.MinValue.
					negated[row][col] = -a[row][col];
				}
			}

			return negated;
		}

		/// <summary>
		/// An element-wise operation.
		/// Add all the elements with a number,
		/// Element of this array plus the number.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static int[][] Add(this int[][] a, int b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}


			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			int[][] added = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Overflow wraps in the default unchecked context, so int.MaxValue + 1 gives
					// int.MinValue.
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
		public static int[][] Add(this int[][] a, int[][] b)
		{
			if (a is null || b is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a) || _has_zero_size(b))
			{
				throw new ArrayZeroSizeException();
			}

			// Shape is checked after the null and zero-size checks, so the a[0] and b[0] reads
			// here are in range.
			if (_have_diff_size(a, b))
			{
				throw new ArgumentOutOfRangeException();
			}

			int[][] added = _init(a.Length, a[0].Length);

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
		public static int[][] Sub(this int[][] a, int b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			int[][] substracted = _init(a.Length, a[0].Length);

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
		public static int[][] Sub(this int[][] a, int[][] b)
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

			int[][] substracted = _init(a.Length, a[0].Length);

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
		public static int[][] Mul(this int[][] a, int b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			int[][] multiplied = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// The product wraps on overflow. For example, 65536 * 65536 gives 0.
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
		public static int[][] Mul(this int[][] a, int[][] b)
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

			int[][] multiplied = _init(a.Length, a[0].Length);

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
		public static int[][] Div(this int[][] a, int b)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Only a zero scalar is rejected, and it is rejected before any allocation.
			if (b == 0)
			{
				throw new DivideByZeroException();
			}

			int[][] divided = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Integer division truncates toward zero, so -7 / 2 gives -3.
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
		public static int[][] Div(this int[][] a, int[][] b)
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

			int[][] divided = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// A zero element in b makes the runtime throw DivideByZeroException partway
					// through the loop. The partly filled result is then discarded.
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
		public static string ToText(this int[][] a)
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
					// Every element is followed by a space, including the last one in a row, and
					// each row ends with Environment.NewLine. [[1,2],[3,4]] gives "1 2 \n3 4 \n".
					sb.Append(a[row][col]).Append(' ');
				}
				sb.AppendLine();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Convert the array to Int64 type.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static long[][] ToLong(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Allocated by hand because _init only builds int arrays.
			long[][] temp = new long[a.Length][];
			for (int r = 0; r < a.Length; r++)
			{
				temp[r] = new long[a[0].Length];
			}

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Widening from int to long is exact for every value.
					temp[row][col] = Convert.ToInt64(a[row][col]);
				}
			}

			return temp;
		}

		/// <summary>
		/// Create a new array that has different elements
		/// but with the same value.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static int[][] DeepCopy(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			int[][] copy = _init(a.Length, a[0].Length);

			for (int row = 0; row < a.Length; row++)
			{
				// BlockCopy counts bytes, not elements. A row of 3 ints copies 12 bytes.
				Buffer.BlockCopy(a[row], 0,
					copy[row], 0, a[0].Length * sizeof(int));
			}

			return copy;
		}

		/// <summary>
		/// To initializes all the elements to one by value.
		/// </summary>
		public static void ByValue(this int[][] a, int val)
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
		/// Random non-negative integers.
		/// </summary>
		public static void ByRandom(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// A new Random per call is seeded from the clock, so calls made in quick succession
			// can fill arrays with the same sequence.
			Random rand = new Random();

			for (int row = 0; row < a.Length; row++)
			{
				for (int col = 0; col < a[0].Length; col++)
				{
					// Next() returns values from 0 up to int.MaxValue - 1.
					a[row][col] = rand.Next();
				}
			}

		}

		/// <summary>
		/// Do math to the array.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static int Sum(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The total is an int and wraps on overflow. Two elements of int.MaxValue sum to -2.
			int sum = 0;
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
		/// Find the maximum for all elements.
		/// </summary>
      [System.Diagnostics.Contracts.Pure]
		public static int Max(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// Starting from a[0][0] instead of 0 keeps the result correct for arrays whose
			// elements are all negative.
			int max = a[0][0];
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
		public static int Min(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			int min = a[0][0];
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
		public static int[][] Trans(this int[][] a)
		{
			if (a is null)
			{
				throw new ArgumentNullException();
			}

			if (_has_zero_size(a))
			{
				throw new ArrayZeroSizeException();
			}

			// The shape is swapped, so a 2×3 input gives a 3×2 result.
			int[][] tran = _init(a[0].Length, a.Length);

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
	public static int[][] Matmul(this int[][] a, int[][] b)
	{
		if (a is null || b is null)
		{
			throw new ArgumentNullException();
		}

		if (_has_zero_size(a) || _has_zero_size(b))
		{
			throw new ArrayZeroSizeException();
		}

		// The inner dimensions must agree. A 2×3 times a 3×4 gives 2×4, while a 2×3 times a 2×3
		// throws.
		if (a[0].Length != b.Length)
		{
			throw new ArgumentOutOfRangeException();
		}

		int[][] intmat = _init(a.Length, b[0].Length);

		for (int row = 0; row < a.Length; row++)
		{
			for (int col = 0; col < b[0].Length; col++)
			{
				for (int n = 0; n < a[0].Length; n++)
				{
					// Each cell is the dot product of row "row" of a and column "col" of b. Each
					// product and the running sum wrap on overflow.
					intmat[row][col] += a[row][n] * b[n][col];
				}
			}
		}

		return intmat;
	}
}
}
