/*
 * Extension methods for Double arrays that do element-wise arithmetic, type conversion, reshaping,
 * in-place filling and reductions. Every public method first rejects a null array with
 * ArgumentNullException and then an empty one with ArrayZeroSizeException. The two-array overloads
 * go on to reject unequal lengths with ArgumentOutOfRangeException before reading any element.
 * Arithmetic, ToFloat, Reshape and DeepCopy allocate and return a new array and leave the input
 * unchanged. ByValue, ByRandom and ByRange overwrite the caller's array in place. The private
 * helpers assume a non-null argument, which holds because each public method checks null before
 * calling them.
 */
using System;
using System.Text;

namespace Arex
{
    public static class Double1
    {
        /// <summary>
        /// Builds rows independent inner arrays of cols zero-initialised elements; Reshape
        /// validates rows and cols as positive before calling it.
        /// </summary>
        private static Double[][] _init (Int32 rows, Int32 cols)
        {
            Double[][] array = new Double[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Double[cols];
            }

            return array;
        }

        /// <summary>
        /// Reads Length without a null check; each public caller runs its null check first.
        /// </summary>
        private static Boolean _has_zero_size (Double[] array)
        {
            return (array.Length == 0);
        }

        /// <summary>
        /// Compares lengths only; callers reach it after the null and empty checks, so both arrays
        /// hold at least one element.
        /// </summary>
        private static Boolean _have_diff_size (Double[] a, Double[] b)
        {
            return !(a.Length == b.Length);
        }

        /// <summary>
        /// Returns true only if every element compares equal to zero. Negative zero counts as zero,
        /// and a NaN element makes the result false.
        /// </summary>
        public static Boolean IsZero (this Double[] a)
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
                // Stops at the first element that is not zero: for {0, 0, 3, 5} it returns false
                // at index 2 and never reads index 3.
                if (a[i] != 0.0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a new array with every sign flipped; 0.0 becomes -0.0, which still compares
        /// equal to zero.
        /// </summary>
        public static Double[] Negate (this Double[] a)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = -a[i];
            }

            return c;
        }

        /// <summary>
        /// Takes 1.0 / a[i] per element with no zero check, so 0.0 yields positive infinity and
        /// -0.0 negative infinity instead of an exception; {2, 0.5} gives {0.5, 2}.
        /// </summary>
        public static Double[] Invert (this Double[] a)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = 1.0 / a[i];
            }

            return c;
        }

        /// <summary>
        /// Adds the same scalar to every element of a fresh array: {1, 2} plus 0.5 gives {1.5,
        /// 2.5}.
        /// </summary>
        public static Double[] Add (this Double[] a, Double b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] + b;
            }

            return c;
        }
        /// <summary>
        /// Index-by-index sum; the checks run null, then empty, then length, so a = {} with b =
        /// null throws ArgumentNullException rather than the zero-size exception.
        /// </summary>
        public static Double[] Add (this Double[] a, Double[] b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] + b[i];
            }

            return c;
        }

        /// <summary>
        /// Computes a[i] - b, not b - a[i]: {5, 3} minus 1 gives {4, 2}.
        /// </summary>
        public static Double[] Sub (this Double[] a, Double b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] - b;
            }

            return c;
        }
        /// <summary>
        /// Order matters because each result is a[i] - b[i]: {5, 3}.Sub({1, 4}) gives {4, -1}.
        /// </summary>
        public static Double[] Sub (this Double[] a, Double[] b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] - b[i];
            }

            return c;
        }

        /// <summary>
        /// Scales every element by b; with b = 0.0 a negative element becomes -0.0 and an infinite
        /// one becomes NaN.
        /// </summary>
        public static Double[] Mul (this Double[] a, Double b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] * b;
            }

            return c;
        }
        /// <summary>
        /// Element-wise product, not a dot product: {2, 3}.Mul({4, 5}) gives {8, 15}.
        /// </summary>
        public static Double[] Mul (this Double[] a, Double[] b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] * b[i];
            }

            return c;
        }

        /// <summary>
        /// Divides every element by one scalar, which must not compare equal to zero.
        /// </summary>
        public static Double[] Div (this Double[] a, Double b)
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
            if (b == 0.0)
            {
                // -0.0 also lands here because it compares equal to 0.0; a NaN divisor passes the
                // check and makes every result NaN.
                throw new DivideByZeroException ();
            }

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] / b;
            }

            return c;
        }
        /// <summary>
        /// Unlike the scalar overload, divisor elements are not tested for zero: {1, -1, 0}.Div({0,
        /// 0, 0}) gives {+infinity, -infinity, NaN}.
        /// </summary>
        public static Double[] Div (this Double[] a, Double[] b)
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

            Double[] c = new Double[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] / b[i];
            }

            return c;
        }

        /// <summary>
        /// StringBuilder.Append(Double) formats with the current culture, so {1.5, 2} gives "1.5 2
        /// " where the decimal separator is a dot.
        /// </summary>
        public static String ToText (this Double[] a)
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
                // A space follows every element, including the last, so the text always ends with
                // a trailing space.
                sb.Append (a[i]).Append (' ');
            }

            return sb.ToString ();
        }
        /// <summary>
        /// Narrows each element to Single, rounding to the nearest float; magnitudes beyond
        /// Single.MaxValue become infinity, so 1e300 turns into positive infinity.
        /// </summary>
        public static Single[] ToFloat (this Double[] a)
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

            Single[] c = new Single[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = Convert.ToSingle (a[i]);
            }

            return c;
        }
        /// <summary>
        /// Lays the array out row by row into a new rows × cols jagged array; both sizes must be at
        /// least 1, but rows * cols need not equal the input length.
        /// </summary>
        public static Double[][] Reshape (this Double[] a, Int32 rows, Int32 cols)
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

            Double[][] c = _init (rows, cols);
            
            Int32 k = 0;

            for (Int32 i = 0; i < rows; i++)
            {
                for (Int32 j = 0; j < cols; j++)
                {
                    // k walks the cells in row-major order: a = {1, 2, 3, 4, 5} with rows 2 and
                    // cols 3 gives {{1, 2, 3}, {4, 5, 0}}, padding with 0.0 past the end of a,
                    // while rows 1 and cols 2 gives {{1, 2}} and drops 3, 4 and 5.
                    c[i][j] = (k < a.Length) ? a[k] : 0.0;
                    k++;
                }
            }

            return c;
        }
        /// <summary>
        /// Returns an array of the same length whose elements are copied values, so later writes to
        /// either array do not show in the other.
        /// </summary>
        public static Double[] DeepCopy (this Double[] a)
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

            Double[] b = new Double[a.Length];

            // BlockCopy counts bytes, not elements, so the length is scaled by sizeof(Double):
            // three elements copy 24 bytes.
            System.Buffer.BlockCopy (a, 0, b, 0, a.Length * sizeof (Double));

            return b;
        }

        /// <summary>
        /// Writes val into every element of the caller's array; nothing is allocated or returned.
        /// </summary>
        public static void ByValue (this Double[] a, Double val)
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
        /// Fills the caller's array in place with NextDouble values, each in [0.0, 1.0); a new
        /// Random is created on every call and no seed can be passed in.
        /// </summary>
        public static void ByRandom (this Double[] a)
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
                a[i] = r.NextDouble ();
            }
        }
        /// <summary>
        /// Each value comes from its own index rather than from adding step repeatedly, so rounding
        /// error does not pile up along the array; from 1 and step 0.5 over four elements give {1,
        /// 1.5, 2, 2.5}.
        /// </summary>
        public static void ByRange (this Double[] a, Double from, Double step)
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
        /// Adds left to right into one Double accumulator; a single NaN element, or +infinity
        /// meeting -infinity, makes the sum NaN.
        /// </summary>
        public static Double Sum (this Double[] a)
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

            Double sum = 0;

            for (Int32 i = 0; i < a.Length; i++)
            {
                sum += a[i];
            }

            return sum;
        }
        /// <summary>
        /// The same running sum as Sum, divided by Length, which the empty check keeps above zero:
        /// {1, 2, 4} gives 7 / 3 ≈ 2.333.
        /// </summary>
        public static Double Mean (this Double[] a)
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

            Double sum = 0;

            for (Int32 i = 0; i < a.Length; i++)
            {
                sum += a[i];
            }

            return (sum / a.Length);
        }
        /// <summary>
        /// Seeded with a[0]; the loop starts again at index 0, so the first element is compared
        /// with itself and nothing changes.
        /// </summary>
        public static Double Max (this Double[] a)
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

            Double max = a[0];

            for (Int32 i = 0; i < a.Length; i++)
            {
                // Every comparison with NaN is false, so a NaN after index 0 is skipped, while a
                // NaN at index 0 stays in max and is returned.
                max = (a[i] > max) ? a[i] : max;
            }

            return max;
        }
        /// <summary>
        /// Mirrors Max with the opposite comparison; a NaN at index 0 is returned and any later NaN
        /// is skipped.
        /// </summary>
        public static Double Min (this Double[] a)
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

            Double min = a[0];

            for (Int32 i = 0; i < a.Length; i++)
            {
                min = (a[i] < min) ? a[i] : min;
            }

            return min;
        }
    }
}
