/*
 * Provides extension methods on one-dimensional long arrays: element-wise arithmetic with a scalar
 * or with an equal-length array, reductions, fills, copying, text formatting, narrowing to int and
 * reshaping into a jagged matrix. Every public method first rejects a null array with
 * ArgumentNullException and then an empty one with ArrayZeroSizeException, and only then loops
 * over indices. Methods that return arrays allocate a fresh result and leave the input unchanged,
 * while ByValue and ByRange write into the caller's array in place. Reshape uses the private _init
 * helper to allocate its row-by-column result.
 */
using System;
using System.Text;

namespace Arex
{
    public static class Long1
    {
        /// <summary>
        /// Allocates a jagged matrix of rows separate arrays, each holding cols elements; every
        /// cell starts at zero because new long arrays are zero-initialised.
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

        /// <summary>
        /// Serves as the empty-array guard for every public method; callers check for null first,
        /// since reading Length on a null array would throw NullReferenceException instead of the
        /// intended exception.
        /// </summary>
        private static bool _has_zero_size(long[] a)
        {
            return a.Length == 0;
        }

        /// <summary>
        /// Only lengths are compared, so the element-wise methods accept any two arrays of equal
        /// length and reject all others with ArgumentOutOfRangeException.
        /// </summary>
        private static bool _have_diff_size(long[] a, long[] b)
        {
            return a.Length != b.Length;
        }

        public static bool IsZero(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Returns false at the first nonzero element and true only when every element is zero;
            // each long is promoted to double for the comparison with 0.0, and no nonzero long
            // converts to 0.0.
            for (int i = 0; i < a.Length; ++i)
            {
                if (a[i] != 0.0)
                    return false;
            }
            return true;
        }

        public static long[] Negate(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // The result is a new array of the same length, so a keeps its original values.
            long[] b = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                b[i] = -a[i];
            }
            return b;
        }

        public static long[] Add(this long[] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Adds the same scalar to every element; for example {1, 2} with b = 3 gives {4, 5}.
            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                c[i] = a[i] + b;
            }
            return c;
        }

        public static long[] Add(this long[] a, long[] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            // Lengths are compared only after both empty checks pass, so an empty argument reports
            // ArrayZeroSizeException even when the lengths also differ.
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                c[i] = a[i] + b[i];
            }
            return c;
        }

        public static long[] Sub(this long[] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                c[i] = a[i] - b;
            }
            return c;
        }

        public static long[] Sub(this long[] a, long[] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                c[i] = a[i] - b[i];
            }
            return c;
        }

        public static long[] Mul(this long[] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                c[i] = a[i] * b;
            }
            return c;
        }

        public static long[] Mul(this long[] a, long[] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                c[i] = a[i] * b[i];
            }
            return c;
        }

        public static long[] Div(this long[] a, long b)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();
            // The zero divisor is rejected before any allocation, so no partial result is
            // produced.
            if (b == 0)
                throw new DivideByZeroException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                // Integer division truncates toward zero, so {7, -7} divided by 2 gives {3, -3}.
                c[i] = a[i] / b;
            }
            return c;
        }

        public static long[] Div(this long[] a, long[] b)
        {
            if (a == null || b == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a) || _has_zero_size(b))
                throw new ArrayZeroSizeException();
            if (_have_diff_size(a, b))
                throw new ArgumentOutOfRangeException();

            long[] c = new long[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                // A zero in b is not checked up front; the runtime throws DivideByZeroException
                // when the loop reaches that element, and the partly filled c is discarded.
                c[i] = a[i] / b[i];
            }
            return c;
        }

        public static string ToText(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < a.Length; ++i)
            {
                // Each value is followed by one space, so the text ends with a trailing space; {1,
                // 2} gives "1 2 ".
                builder.Append(a[i]).Append(' ');
            }
            return builder.ToString();
        }

        public static int[] ToInteger(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            int[] b = new int[a.Length];
            for (int i = 0; i < a.Length; ++i)
            {
                // Convert.ToInt32 throws OverflowException for any value outside the int range
                // instead of truncating, so one oversized element aborts the whole conversion.
                b[i] = Convert.ToInt32(a[i]);
            }
            return b;
        }

        public static long[][] Reshape(this long[] a, int rows, int cols)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();
            // Rows and columns must both be positive, but rows * cols need not equal a.Length.
            if (rows <= 0 || cols <= 0)
                throw new ArgumentOutOfRangeException();

            long[][] b = _init(rows, cols);
            int off = 0;
            for (int row = 0; row < rows; ++row)
            {
                for (int col = 0; col < cols; ++col)
                {
                    // Elements are taken in row-major order; when rows * cols exceeds a.Length the
                    // leftover cells are zero, and when it is smaller the trailing input elements
                    // are dropped. For example {1, 2, 3} reshaped to 2 by 2 gives rows {1, 2} and
                    // {3, 0}.
                    b[row][col] = off < a.Length ? a[off] : 0;
                    off++;
                }
            }
            return b;
        }

        public static long[] DeepCopy(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            long[] b = new long[a.Length];
            // Buffer.BlockCopy counts bytes, not elements, so the element count is multiplied by
            // sizeof(long), which is 8; three elements copy 24 bytes.
            Buffer.BlockCopy(a, 0, b, 0, a.Length * sizeof(long));
            return b;
        }

        public static void ByValue(this long[] a, long val)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            for (int i = 0; i < a.Length; ++i)
            {
                // Writes into the caller's array rather than returning a new one.
                a[i] = val;
            }
        }

        public static void ByRange(this long[] a, long from, long step)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            for (int i = 0; i < a.Length; ++i)
            {
                // The int index is promoted to long before multiplying by step, so from = 10 and
                // step = 3 fill a four-element array with {10, 13, 16, 19}.
                a[i] = from + i * step;
            }
        }

        public static long Sum(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // The running total is a long, the same width as the elements, so the sum is limited
            // to the long range.
            long sum = 0;
            for (int i = 0; i < a.Length; ++i)
            {
                sum += a[i];
            }
            return sum;
        }

        public static long Max(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Seeding with a[0] makes a single-element array return that element; the loop
            // compares a[0] with itself once, which leaves the seed unchanged.
            long max_val = a[0];
            for (int i = 0; i < a.Length; ++i)
            {
                max_val = a[i] > max_val ? a[i] : max_val;
            }
            return max_val;
        }

        public static long Min(this long[] a)
        {
            if (a == null)
                throw new ArgumentNullException();
            if (_has_zero_size(a))
                throw new ArrayZeroSizeException();

            // Seeded with the first element for the same reason as Max, so all-positive or
            // all-negative arrays are handled without a sentinel value.
            long min_val = a[0];
            for (int i = 0; i < a.Length; ++i)
            {
                min_val = a[i] < min_val ? a[i] : min_val;
            }
            return min_val;
        }
    }
}
