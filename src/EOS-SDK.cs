/*
 * Defines a holder for one object that is set once by its constructor and then only read, and an
 * abstract base type whose equality rests on the native pointer it wraps. Both Equals overloads,
 * the hash code and the == and != operators compare InnerHandle, so two distinct instances
 * wrapping the same pointer are equal and hash alike. Each method and accessor is marked
 * NoInlining.
 */
using System;
using System.Runtime.CompilerServices;

namespace Epic.OnlineServices
{
    internal sealed class BoxedData
    {
        object data = null;

        /// <summary>
        /// Boxes the given value through the private setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoxedData(object data)
        {
            Data = data;
        }

        public object Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return data;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                data = value;
            }
        }
    }

    public abstract class Handle : System.IEquatable<Handle>
    {
        IntPtr innerHandle;

        /// <summary>
        /// Check the target Wrapper if they are the same
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            Handle other = obj as Handle;
            // The as cast yields null for null or non-Handle objects, which then compare unequal;
            // instances of different subclasses holding the same pointer still compare equal.
            if (other != null && other.InnerHandle == InnerHandle)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generate a GetHashCode for the Handle
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashing the pointer keeps the hash code consistent with Equals.
            return InnerHandle.GetHashCode();
        }

        /// <summary>
        /// Check the target Wrapper if they are the same
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Handle other)
        {
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            if (other != null && other.InnerHandle == InnerHandle)
            {
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Handle lhs, Handle rhs)
        {
            if (Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }
            // Both-null was caught above, so a null lhs here means rhs is non-null and the result
            // is false; a null rhs is rejected inside Equals.
            return !Object.ReferenceEquals(lhs, null) ? lhs.Equals(rhs) : false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Handle lhs, Handle rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Retrieve the inner handle as machine type.
        /// </summary>
        public IntPtr InnerHandle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return innerHandle;
            }

            // Changing the pointer after an instance is used as a dictionary or set key changes
            // its hash and equality.
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                innerHandle = value;
            }
        }
    }
}
