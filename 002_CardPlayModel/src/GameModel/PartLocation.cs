using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text.RegularExpressions;

namespace CardPlay.Model.GameModel
{
    /// <summary>
    /// Struct Location 
    /// </summary>
    public struct PartLocation : IEquatable<PartLocation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PartLocation" /> struct with only a path, and no defined index.
        /// </summary>
        /// <param name="path">The path.</param>
        [DebuggerStepThrough]
        public PartLocation(string path)
            : this(path, -1)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartLocation" /> struct.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="index">The zero-based index.</param>
        public PartLocation(string path, int index)
            : this()
        {
            // Path may be null or empty, and such a location is undefined. An Index of -1, as the
            // one-argument constructor sets, means no card position.
            Path = path;
            Index = index;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is undefined.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has no path;otherwise, <c>false</c>.
        /// </value>
        public bool IsUndefined
        {
            get
            {
                // Covers both null and empty, so default(PartLocation), which Empty returns, is
                // undefined.
                return string.IsNullOrEmpty(Path);
            }
        }

        /// <summary>
        /// Gets the parent location.
        /// </summary>
        /// <value>The parent location.</value>
        /// <post><c>Location.Parent != null</c>.</post>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Result is based on current state")]
        public PartLocation Parent
        {
            get
            {
                // Path must not be null here, or LastIndexOf throws.
                int index = Path.LastIndexOf('.');
                // Drops the last dotted segment, so "a.b.c" gives "a.b". A path with no dot gives
                // an empty, undefined parent. The parent's Index is always -1.
                return new PartLocation(index == -1 ? string.Empty : Path.Substring(0, index));
            }
        }

        /// <summary>
        /// Gets the location preceeding this location.
        /// </summary>
        /// <value>The PartLocation with Path of <c>this.<see cref="Path"/></c> and <see cref="Index"/> of <c>this.<see cref="Index"/> - 1</c>.</value>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Result is based on current state")]
        public PartLocation PreviousLocation
        {
            get
            {
                // Index 0 gives -1, the same value that marks no card position.
                return new PartLocation(Path, Index - 1);
            }
        }

        /// <summary>
        /// Gets the location that follows this location.
        /// </summary>
        /// <value>The PartLocation with <see cref="PartLocation.Path"/> of <c>this.<see cref="PartLocation.Path"/></c> and <see cref="PartLocation.Index"/> of <c>this.<see cref="PartLocation.Index"/> + 1</c></value>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Result is based on current state")]
        public PartLocation NextLocation
        {
            get
            {
                // The next index is not checked against any pile's size.
                return new PartLocation(Path, Index + 1);
            }
        }

        /// <summary>
        /// Gets the numeric identity in <see cref="Path" />, if any.
        /// </summary>
        /// <value>The id. Returns 0 if no identity is found.</value>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Result is based on current state")]
        public int Id
        {
            get
            {
                // Returns 0 when the path has no dot, ends in a dot, or its last segment is not a
                // number. Since 0 is also a valid id, callers cannot tell these cases apart.
                int result = 0;
                int index = Path.LastIndexOf('.');
                if (index != -1 && index + 1 < Path.Length)
                {
                    try
                    {
                        // Example: "tableau.3" gives 3. Only FormatException is caught, so a
                        // segment too large for an int throws OverflowException.
                        result = Int32.Parse(Path.Substring(index + 1));
                    }
                    catch (FormatException)
                    {
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Determines whether this <see cref="PartLocation"/> is matched by the specified regular expression.
        /// </summary>
        /// <param name="pattern">The regular expression pattern to compare with.</param>
        /// <returns>True if <see cref="Path"/> matches the specified pattern.</returns>
        /// <pre><c>pattern</c> is not null.</pre>
        public bool Matches(string pattern)
        {
            // The match is unanchored and '.' matches any character. "tableau.*" matches
            // "tableau3", "tableau.3" and "x.tableau12", but not "tableau" alone. A null Path
            // throws.
            return Regex.IsMatch(Path, pattern);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            string result = string.Format("Location({0},{1})", Path, Index);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Gets an empty location.
        /// </summary>
        /// <value>The empty location.</value>
        public static PartLocation Empty
        {
            get
            {
                return default(PartLocation);
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="PartLocation"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PartLocation"/> instance to compare.</param>
        /// <remarks>Two instances are equal if their <see cref="Path"/> and <see cref="Index"/> values match.</remarks>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="PartLocation"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Result is based on current state")]
        public bool Equals(PartLocation other)
        {
            // object.Equals compares Path by value, so two null paths are equal.
            return Equals(other.Path, Path) && other.Index == Index;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare.</param>
        /// <remarks>Two instances are equal if their <see cref="Path"/> and <see cref="Index"/> values match.</remarks>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Result is based on current state")]
        public override bool Equals(object obj)
        {
            // Null and boxed values of other types are never equal.
            return !ReferenceEquals(null, obj) && (obj is PartLocation && Equals((PartLocation) obj));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like 
        /// a hash table. 
        /// </returns>
        [Pure]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Result is based on current state")]
        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the same fields Equals uses, so equal locations hash alike. A null Path
                // hashes as 0.
                return ((Path != null ? Path.GetHashCode() : 0) * 397) ^ Index;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/>, is equal to this instance.
        /// </summary>
        /// <param name="a">The location to the left of the binary operator.</param>
        /// <param name="b">The location to the right of the binary operator.</param>
        /// <remarks>Two instances are equal if their <see cref="Path"/> and <see cref="Index"/> values match.</remarks>
        /// <returns>
        /// 	<c>true</c> if the two operands are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator == (PartLocation a, PartLocation b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Returns if objects are not equal
        /// </summary>
        /// <param name="a">first object</param>
        /// <param name="b">second object</param>
        /// <returns>True if they are not equal</returns>
        public static bool operator != (PartLocation a, PartLocation b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Path part of location... path is the name of a part with o or more child parts
        /// </summary>
        public string Path;

        /// <summary>
        /// Index part of location.. index is an integer value indicating -direction- down the path hierarchy/...
        /// </summary>
        public int Index;
    }
}
