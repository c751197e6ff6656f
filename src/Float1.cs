using System;
using System.Text;

namespace Arex
{
    public static class Float1
    {
        /// <summary>
        /// Builds rows independent inner arrays of cols zero-initialised floats; Reshape checks
        /// that both sizes are positive before calling.
        /// </summary>
        private static Single[][] _init (Int32 rows, Int32 cols)
        {
            Single[][] array = new Single[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Single[cols];
            }

            return array;
        }

        /// <summary>
        /// Reads Length without a null check; each public caller checks null first.
        /// </summary>
        private static Boolean _has_zero_size (Single[] array)
        {
            return (array.Length == 0);
        }

        /// <summary>
        /// Compares lengths only, and runs after both arrays are known to be non-null and
        /// non-empty.
        /// </summary>
        private static Boolean _have_diff_size (Single[] a, Single[] b)
        {
            return !(a.Length == b.Length);
        }

        /// <summary>
        /// True only when every element equals 0.0f; -0.0f counts as zero because it compares
        /// equal, and a NaN makes the result false because NaN != 0 is true.
        /// </summary>
        public static Boolean IsZero (this Single[] a)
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
                if (a[i] != 0.0f)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Flips each sign into a new array; 0.0f becomes -0.0f, which IsZero still treats as zero.
        /// </summary>
        public static Single[] Negate (this Single[] a)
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
                c[i] = -a[i];
            }

            return c;
        }

        /// <summary>
        /// No zero check: 0.0f yields infinity, and very small values overflow too, since 1 /
        /// 1e-39f exceeds Single.MaxValue (about 3.4e38) and becomes infinity.
        /// </summary>
        public static Single[] Invert (this Single[] a)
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
                c[i] = 1.0f / a[i];
            }

            return c;
        }

        /// <summary>
        /// Small scalars can vanish next to large elements in single precision: 16777216f + 1f
        /// stays 16777216f.
        /// </summary>
        public static Single[] Add (this Single[] a, Single b)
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
                c[i] = a[i] + b;
            }

            return c;
        }
        /// <summary>
        /// Index-by-index sum; the null check covers both arguments before either length is read.
        /// </summary>
        public static Single[] Add (this Single[] a, Single[] b)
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

            Single[] c = new Single[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] + b[i];
            }

            return c;
        }

        /// <summary>
        /// Computes a[i] - b for each element: {5, 3} minus 1 gives {4, 2}.
        /// </summary>
        public static Single[] Sub (this Single[] a, Single b)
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
                c[i] = a[i] - b;
            }

            return c;
        }
        /// <summary>
        /// Order matters because each result is a[i] - b[i]: {5, 3}.Sub({1, 4}) gives {4, -1}.
        /// </summary>
        public static Single[] Sub (this Single[] a, Single[] b)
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

            Single[] c = new Single[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] - b[i];
            }

            return c;
        }

        /// <summary>
        /// Scales every element by b; a product beyond Single.MaxValue becomes infinity instead of
        /// throwing.
        /// </summary>
        public static Single[] Mul (this Single[] a, Single b)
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
                c[i] = a[i] * b;
            }

            return c;
        }
        /// <summary>
        /// Element-wise product, not a dot product: {2, 3}.Mul({4, 5}) gives {8, 15}.
        /// </summary>
        public static Single[] Mul (this Single[] a, Single[] b)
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

            Single[] c = new Single[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] * b[i];
            }

            return c;
        }

        /// <summary>
        /// Divides every element by one scalar, rejected up front if it compares equal to zero.
        /// </summary>
        public static Single[] Div (this Single[] a, Single b)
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
                // The int literal 0 is converted to Single for the comparison, so both 0f and -0f
                // land here; a NaN divisor passes and makes every result NaN.
                throw new DivideByZeroException ();
            }

            Single[] c = new Single[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] / b;
            }

            return c;
        }
        /// <summary>
        /// Divisor elements are not tested for zero, so {1, -1, 0}.Div({0, 0, 0}) gives {+infinity,
        /// -infinity, NaN}.
        /// </summary>
        public static Single[] Div (this Single[] a, Single[] b)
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

            Single[] c = new Single[a.Length];

            for (Int32 i = 0; i < a.Length; i++)
            {
                c[i] = a[i] / b[i];
            }

            return c;
        }

        /// <summary>
        /// Uses the current culture's number format; {1.5f, 2f} gives "1.5 2 " where the decimal
        /// separator is a dot.
        /// </summary>
        public static String ToText (this Single[] a)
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
                // Every element, the last included, is followed by one space, so the result always
                // ends with a space.
                sb.Append (a[i]).Append (' ');
            }

            return sb.ToString ();
        }
        /// <summary>
        /// Widens each element exactly, but the exact value of a float may differ from its written
        /// literal: 0.1f becomes 0.100000001490116… as a Double.
        /// </summary>
        public static Double[] ToDouble (this Single[] a)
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
                c[i] = Convert.ToDouble (a[i]);
            }

            return c;
        }
        /// <summary>
        /// Lays the array out row by row into a new rows × cols jagged array; both sizes must be at
        /// least 1, and the element count need not match.
        /// </summary>
        public static Single[][] Reshape (this Single[] a, Int32 rows, Int32 cols)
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

            Single[][] c = _init (rows, cols);
            
            Int32 k = 0;

            for (Int32 i = 0; i < rows; i++)
            {
                for (Int32 j = 0; j < cols; j++)
                {
                    // k walks the cells in row-major order: {1, 2, 3, 4, 5} with rows 2 and cols 3
                    // gives {{1, 2, 3}, {4, 5, 0}}, padding with 0.0f, while rows 1 and cols 2
                    // keeps only {{1, 2}}.
                    c[i][j] = (k < a.Length) ? a[k] : 0.0f;
                    k++;
                }
            }

            return c;
        }
        /// <summary>
        /// Returns a new array of equal length holding copies of the values, independent of the
        /// source.
        /// </summary>
        public static Single[] DeepCopy (this Single[] a)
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

            Single[] b = new Single[a.Length];

            // BlockCopy takes a byte count, so the length is scaled by sizeof(Single): three
            // elements copy 12 bytes.
            System.Buffer.BlockCopy (a, 0, b, 0, a.Length * sizeof (Single));

            return b;
        }

        /// <summary>
        /// Writes val into every element of the caller's array in place.
        /// </summary>
        public static void ByValue (this Single[] a, Single val)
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
        /// Each value is from + i * step with i converted to Single, so error does not build up
        /// from element to element; from 0 and step 0.25 over three elements give {0, 0.25, 0.5}.
        /// </summary>
        public static void ByRange (this Single[] a, Single from, Single step)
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
        /// Accumulates in Single, so once the running total reaches 16777216 adding 1f no longer
        /// changes it, and long arrays can drift from the exact sum.
        /// </summary>
        public static Single Sum (this Single[] a)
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

            Single sum = 0;

            for (Int32 i = 0; i < a.Length; i++)
            {
                sum += a[i];
            }

            return sum;
        }
        /// <summary>
        /// Divides the single-precision sum by Length converted to Single: {1, 2, 4} gives about
        /// 2.3333333f.
        /// </summary>
        public static Single Mean (this Single[] a)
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

            Single sum = 0;

            for (Int32 i = 0; i < a.Length; i++)
            {
                sum += a[i];
            }

            return (sum / a.Length);
        }
        /// <summary>
        /// Starts from a[0] and rescans from index 0; a NaN at index 0 is returned, and later NaNs
        /// are skipped because comparisons with NaN are false.
        /// </summary>
        public static Single Max (this Single[] a)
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

            Single max = a[0];

            for (Int32 i = 0; i < a.Length; i++)
            {
                max = (a[i] > max) ? a[i] : max;
            }

            return max;
        }
        /// <summary>
        /// Mirrors Max with the opposite comparison, with the same handling of NaN.
        /// </summary>
        public static Single Min (this Single[] a)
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

            Single min = a[0];

            for (Int32 i = 0; i < a.Length; i++)
            {
                min = (a[i] < min) ? a[i] : min;
            }

            return min;
        }
    }
}
