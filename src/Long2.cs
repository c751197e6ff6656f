/*
 * Provides the same family of extension methods for jagged long matrices and adds transpose and
 * matrix multiplication. Each public method rejects a null matrix and, through _has_zero_size, a
 * matrix with no rows or an empty first row. The column loops read their bound from a[0].Length,
 * so they expect each row to be at least as long as the first, and elements beyond that length in
 * longer rows are ignored. Array results are allocated fresh through _init and never share rows
 * with the input, while ByValue fills the caller's matrix in place.
 */
using System;
using System.Text;

namespace Arex
{
    public static class Long2
    {
        /// <summary>
        /// Allocates rows separate zero-filled arrays of length cols; Matmul relies on these zeros
        /// as the starting value of its sums.
        /// </summary>
        private static long[][] _init(int rows, int cols)
        {
            long[][] matrix = new long[rows][];
            for (int row = 0; row < rows; ++row)
            {
                matrix[row] = new long[cols];
            }
            return matrix;
        }

        private static bool _has_zero_size(long[][] a)
        {
            // Only the row count and the first row are inspected; the a.Length check runs first so
            // a[0] is never read on a matrix with no rows.
            return a.Length == 0 || a[0].Length == 0;
        }

        private static bool _have_diff_size(long[][] a, long[][] b)
        {
            // Shapes are compared by row count and first-row length alone, matching how the
            // element-wise loops size their work.
            return a.Length != b.Length || a[0].Length != b[0].Length;
        }

        /// <summary>
        /// Returns whether the number of rows equals the length of the first row; a 3 by 3 matrix
        /// gives true and a 2 by 3 matrix gives false.
        /// </summary>
        public static bool IsSquared(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            for (int row = 0; row < a.Length; ++row)
            {
                if (a.Length != a[0].Length)
                    return false;
            }
            return true;
        }

        public static bool IsZero(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Stops at the first nonzero cell; only a matrix whose every cell is zero reaches the
            // final return.
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    if (a[row][col] != 0.0)
                        return false;
                }
            }
            return true;
        }

        public static long[][] Negate(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // The result takes the row count of a and the first row's length as its column count.
            long[][] b = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    b[row][col] = -a[row][col];
                }
            }
            return b;
        }

        public static long[][] Add(this long[][] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Adds the scalar to every cell; {{1, 2}, {3, 4}} with b = 10 gives {{11, 12}, {13,
            // 14}}.
            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] + b;
                }
            }
            return c;
        }

        public static long[][] Add(this long[][] a, long[][] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            // Mismatched shapes raise ArgumentOutOfRangeException; a 2 by 3 matrix and a 3 by 2
            // matrix are rejected even though both hold six cells.
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] + b[row][col];
                }
            }
            return c;
        }

        public static long[][] Sub(this long[][] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] - b;
                }
            }
            return c;
        }

        public static long[][] Sub(this long[][] a, long[][] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] - b[row][col];
                }
            }
            return c;
        }

        public static long[][] Mul(this long[][] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Scales each cell independently; this is the element-wise product, not a matrix
            // product, which Matmul provides.
            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] * b;
                }
            }
            return c;
        }

        public static long[][] Mul(this long[][] a, long[][] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            // Element-wise product needs identical shapes, unlike Matmul, which needs only the
            // inner dimensions to agree.
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] * b[row][col];
                }
            }
            return c;
        }

        public static long[][] Div(this long[][] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();
            // The zero divisor is rejected before allocation; each cell is then divided with
            // truncation toward zero, so -7 divided by 2 gives -3.
            if (b == 0)
                throw new DivideByZeroException();

            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    c[row][col] = a[row][col] / b;
                }
            }
            return c;
        }

        public static long[][] Div(this long[][] a, long[][] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[][] c = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    // A zero cell in b is not checked up front; the runtime throws
                    // DivideByZeroException when the loop reaches that cell.
                    c[row][col] = a[row][col] / b[row][col];
                }
            }
            return c;
        }

        public static string ToText(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            StringBuilder builder = new StringBuilder();
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    // Each value is followed by a space, so every row ends with a trailing space
                    // before its line break.
                    builder.Append(a[row][col]).Append(' ');
                }
                // AppendLine ends every row, including the last, so {{1, 2}, {3, 4}} yields "1 2 "
                // and "3 4 " on separate lines followed by a final newline.
                builder.AppendLine();
            }
            return builder.ToString();
        }

        public static int[][] ToInteger(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Rows are allocated here rather than through _init because _init only builds long
            // matrices.
            int[][] b = new int[a.Length][];
            for (int row = 0; row < a.Length; ++row)
            {
                b[row] = new int[a[0].Length];
            }
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    // Convert.ToInt32 throws OverflowException for any value outside the int
                    // range, so a single oversized cell aborts the whole conversion.
                    b[row][col] = Convert.ToInt32(a[row][col]);
                }
            }
            return b;
        }

        public static long[][] DeepCopy(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // The copy is allocated with the first row's length for every row, so each copied row
            // holds exactly a[0].Length elements.
            long[][] b = _init(a.Length, a[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                // Buffer.BlockCopy works in bytes, so each row copies a[0].Length * 8 bytes;
                // because b's rows are new arrays, later edits to a do not reach the copy.
                Buffer.BlockCopy(a[row], 0, b[row], 0, a[0].Length * sizeof(long));
            }
            return b;
        }

        public static void ByValue(this long[][] a, long val)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    // Writes into the caller's matrix rather than returning a new one.
                    a[row][col] = val;
                }
            }
        }

        public static long Sum(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Accumulates every cell into one long, so the total is limited to the long range.
            long sum = 0;
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    sum += a[row][col];
                }
            }
            return sum;
        }

        public static long Max(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Seeded with a[0][0] so a 1 by 1 matrix returns its single cell; the loop then
            // compares every cell, including the seed.
            long max_val = a[0][0];
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    max_val = a[row][col] > max_val ? a[row][col] : max_val;
                }
            }
            return max_val;
        }

        public static long Min(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Seeded with the first cell for the same reason as Max.
            long min_val = a[0][0];
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    min_val = a[row][col] < min_val ? a[row][col] : min_val;
                }
            }
            return min_val;
        }

        public static long[][] Trans(this long[][] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Dimensions are swapped, so a 2 by 3 input yields a 3 by 2 output.
            long[][] b = _init(a[0].Length, a.Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < a[0].Length; ++col)
                {
                    // Each cell moves to the mirrored position; a[0][2] of a 2 by 3 input lands at
                    // b[2][0].
                    b[col][row] = a[row][col];
                }
            }
            return b;
        }

        public static long[][] Matmul(this long[][] a, long[][] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            // The inner dimensions must agree: the column count of a must equal the row count of
            // b, so a 2 by 3 times a 3 by 4 gives a 2 by 4 result.
            if (a[0].Length != b.Length)
                throw new ArgumentOutOfRangeException();

            // The result has the row count of a and the column count of b, with every cell
            // starting at zero from _init.
            long[][] c = _init(a.Length, b[0].Length);
            for (int row = 0; row < a.Length; ++row)
            {
                for (int col = 0; col < b[0].Length; ++col)
                {
                    for (int k = 0; k < a[0].Length; ++k)
                    {
                        // Each cell accumulates the dot product of a row of a and a column of b;
                        // {{1, 2}} times {{3}, {4}} gives 1*3 + 2*4 = 11.
                        c[row][col] += a[row][k] * b[k][col];
                    }
                }
            }
            return c;
        }
    }
}
