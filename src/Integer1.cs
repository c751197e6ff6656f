/*
 * Extension methods for Int32 arrays that do element-wise arithmetic, widening to Int64,
 * reshaping, in-place filling and reductions. Every public method rejects a null array with
 * ArgumentNullException and then an empty one with ArrayZeroSizeException. The two-array overloads
 * also reject unequal lengths with ArgumentOutOfRangeException. Results are computed in Int32, so
 * unless the build enables overflow checking, sums, products and negations that leave the Int32
 * range wrap around silently. Division truncates toward zero.
 */
using System;
using System.Text;

namespace Arex
{
    public static class Integer1
    {
        /// <summary>
        /// Builds rows independent inner arrays of cols zeroes; Reshape validates both sizes as
        /// positive before calling.
        /// </summary>
        private static Int32[][] _init (Int32 rows, Int32 cols)
        {
            Int32[][] array = new Int32[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Int32[cols];
            }

            return array;
        }

        /// <summary>
        /// Reads Length without a null check; each public caller checks null first.
        /// </summary>
        private static Boolean _has_zero_size (Int32[] array)
        {
            return (array.Length == 0);
        }

        /// <summary>
        /// Compares lengths only, after both arrays are known to be non-null and non-empty.
        /// </summary>
        private static Boolean _have_diff_size (Int32[] a, Int32[] b)
        {
            return !(a.Length == b.Length);
        }

        /// <summary>
        /// Exact integer comparison that returns false at the first nonzero element: {0, 4, 0}
        /// stops at index 1.
        /// </summary>
        public static Boolean IsZero (this Int32[] a)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            for (Int32 i = 0; i < a.Length; i++)
            {
                if (a[i] != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Int32.MinValue has no positive counterpart, so in unchecked arithmetic it negates to
        /// itself.
        /// </summary>
        public static Int32[] Negate (this Int32[] a)
        {
            
            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = -a[i];
            }

            return c;
        }

        /// <summary>
        /// Adds the scalar to every element; in unchecked arithmetic Int32.MaxValue + 1 wraps to
        /// Int32.MinValue.
        /// </summary>
        public static Int32[] Add (this Int32[] a, Int32 b)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] + b;
            }

            return c;
        }
        /// <summary>
        /// Index-by-index sum, validated null, then empty, then length, before anything is
        /// allocated.
        /// </summary>
        public static Int32[] Add (this Int32[] a, Int32[] b)
        {
            
            // Проверка на null
            if (a == null || b == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a) || _has_zero_size (b))
            {
                throw new ArrayZeroSizeException ();
            }

            // Проверка на одинаковый размер
            if (_have_diff_size (a, b))
            {
                throw new ArgumentOutOfRangeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] + b[i];
            }

            return c;
        }

        /// <summary>
        /// Computes a[i] - b for each element; Int32.MinValue - 1 wraps to Int32.MaxValue in
        /// unchecked arithmetic.
        /// </summary>
        public static Int32[] Sub (this Int32[] a, Int32 b)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] - b;
            }

            return c;
        }
        /// <summary>
        /// Order matters because each result is a[i] - b[i]: {5, 3}.Sub({1, 4}) gives {4, -1}.
        /// </summary>
        public static Int32[] Sub (this Int32[] a, Int32[] b)
        {
            
            // Проверка на null
            if (a == null || b == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a) || _has_zero_size (b))
            {
                throw new ArrayZeroSizeException ();
            }

            // Проверка на одинаковый размер
            if (_have_diff_size (a, b))
            {
                throw new ArgumentOutOfRangeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] - b[i];
            }

            return c;
        }

        /// <summary>
        /// Products beyond Int32 range wrap in unchecked arithmetic: 65536 * 65536 gives 0.
        /// </summary>
        public static Int32[] Mul (this Int32[] a, Int32 b)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] * b;
            }

            return c;
        }
        /// <summary>
        /// Element-wise product, not a dot product: {2, 3}.Mul({4, 5}) gives {8, 15}.
        /// </summary>
        public static Int32[] Mul (this Int32[] a, Int32[] b)
        {
            
            // Проверка на null
            if (a == null || b == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a) || _has_zero_size (b))
            {
                throw new ArrayZeroSizeException ();
            }

            // Проверка на одинаковый размер
            if (_have_diff_size (a, b))
            {
                throw new ArgumentOutOfRangeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] * b[i];
            }

            return c;
        }

        /// <summary>
        /// Truncates toward zero, so {7, -7} divided by 2 gives {3, -3}; Int32.MinValue / -1 throws
        /// OverflowException at run time.
        /// </summary>
        public static Int32[] Div (this Int32[] a, Int32 b)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            // Проверка на деление на 0
            if (b == 0)
            {
                // Integer division by zero would raise this same exception at the first element;
                // checking here throws before the result array is allocated.
                throw new DivideByZeroException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] / b;
            }

            return c;
        }
        /// <summary>
        /// A zero divisor element makes the runtime throw DivideByZeroException at that index, and
        /// the partly filled c is discarded because it is never returned.
        /// </summary>
        public static Int32[] Div (this Int32[] a, Int32[] b)
        {
            
            // Проверка на null
            if (a == null || b == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a) || _has_zero_size (b))
            {
                throw new ArrayZeroSizeException ();
            }

            // Проверка на одинаковый размер
            if (_have_diff_size (a, b))
            {
                throw new ArgumentOutOfRangeException ();
            }

            Int32[] c = new Int32[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] / b[i];
            }

            return c;
        }

        /// <summary>
        /// Each value is followed by one space, so {1, -2, 3} gives "1 -2 3 " with a trailing
        /// space.
        /// </summary>
        public static String ToText (this Int32[] a)
        {
            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            StringBuilder sb = new StringBuilder ();

            for (Int32 i = 0; i < a.Length; i++)
            {
                sb.Append (a[i]).Append (' ');
            }

            return sb.ToString ();
        }
        /// <summary>
        /// Widens every element to Int64; every Int32 value fits, so nothing is lost.
        /// </summary>
        public static Int64[] ToLong (this Int32[] a)
        {
            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int64[] c = new Int64[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = Convert.ToInt64 (a[i]);
            }

            return c;
        }
        /// <summary>
        /// Lays the array out row by row into a new rows × cols jagged array; both sizes must be at
        /// least 1, and the element count need not match.
        /// </summary>
        public static Int32[][] Reshape (this Int32[] a, Int32 rows, Int32 cols)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            // Проверка на отрицательный размер
            if (rows <= 0 || cols <= 0)
            {
                throw new ArgumentOutOfRangeException ();
            }

            Int32[][] c = _init (rows, cols);
            
            Int32 k = 0;

            for (Int32 i = 0; i < rows; i++)
            {
                for (Int32 j = 0; j < cols; j++)
                {
                    // k walks the cells in row-major order: {1, 2, 3, 4, 5} with rows 2 and cols 3
                    // gives {{1, 2, 3}, {4, 5, 0}}, padding with zeroes, while rows 1 and cols 2
                    // keeps only {{1, 2}}.
                    c[i][j] = (k < a.Length) ? a[k] : 0;
                    k++;
                }
            }

            return c;
        }
        /// <summary>
        /// Returns a new array of equal length holding copies of the values, independent of the
        /// source.
        /// </summary>
        public static Int32[] DeepCopy (this Int32[] a)
        {
            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32[] b = new Int32[a.Length];

            // BlockCopy takes a byte count, so the length is scaled by sizeof(Int32): three
            // elements copy 12 bytes.
            System.Buffer.BlockCopy (a, 0, b, 0, a.Length * sizeof (Int32));

            return b;
        }

        /// <summary>
        /// Writes val into every element of the caller's array in place.
        /// </summary>
        public static void ByValue (this Int32[] a, Int32 val)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            for (Int32 i = 0; i < a.Length; i++)
            {
                a[i] = val;
            }
        }
        /// <summary>
        /// Fills in place with Random.Next values in [0, Int32.MaxValue), so no element is
        /// negative; a new Random is created on each call.
        /// </summary>
        public static void ByRandom (this Int32[] a)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Random r = new Random ();
            
            for (Int32 i = 0; i < a.Length; i++)
            {
                a[i] = r.Next ();
            }
        }
        /// <summary>
        /// Each value is from + i * step in Int32 arithmetic, so large steps wrap: from 0 and step
        /// 1500000000 give {0, 1500000000, -1294967296}.
        /// </summary>
        public static void ByRange (this Int32[] a, Int32 from, Int32 step)
        {
            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            for (Int32 i = 0; i < a.Length; i++)
            {
                a[i] = from + i * step;
            }
        }

        /// <summary>
        /// Accumulates in Int32, so {Int32.MaxValue, 1} sums to Int32.MinValue in unchecked
        /// arithmetic.
        /// </summary>
        public static Int32 Sum (this Int32[] a)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32 sum = 0;

            for (Int32 i = 0; i < a.Length; i++)
            {
                sum += a[i];
            }

            return sum;
        }
        /// <summary>
        /// Seeded with a[0]; the loop restarts at index 0, which compares the first element with
        /// itself and changes nothing.
        /// </summary>
        public static Int32 Max (this Int32[] a)
        {
            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32 max = a[0];

            for (Int32 i = 0; i < a.Length; i++)
            {
                max = (a[i] > max) ? a[i] : max;
            }

            return max;
        }
        /// <summary>
        /// Mirrors Max with the opposite comparison, returning the smallest element; {3, -1, 2}
        /// gives -1.
        /// </summary>
        public static Int32 Min (this Int32[] a)
        {

            // Проверка на null
            if (a == null)
            {
                throw new ArgumentNullException ();
            }

            // Проверка на zero size
            if (_has_zero_size (a))
            {
                throw new ArrayZeroSizeException ();
            }

            Int32 min = a[0];

            for (Int32 i = 0; i < a.Length; i++)
            {
                min = (a[i] < min) ? a[i] : min;
            }

            return min;
        }
    }
}
