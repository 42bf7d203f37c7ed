/*
 * Checks that handles wrapping the same pointer act as one value under Equals, ==, !=, hash codes,
 * sets and dictionary keys, that comparisons with null are false, that a subclass with the same
 * pointer is equal, and that BoxedData returns its stored object.
 */
using System;
using System.Collections.Generic;
using Epic.OnlineServices;
using Xunit;

namespace Tests
{
    class Wrapper : Handle
    {
        public Wrapper(long pointer)
        {
            InnerHandle = new IntPtr(pointer);
        }
    }

    class OtherWrapper : Wrapper
    {
        public OtherWrapper(long pointer) : base(pointer)
        {
        }
    }

    public class HandleTests
    {
        [Fact]
        public void OnePointerIsOneHandle()
        {
            Handle a = new Wrapper(7), b = new Wrapper(7), c = new Wrapper(9);
            Assert.True(a.Equals((object)b));
            Assert.True(a.Equals(b));
            Assert.True(a == b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.True(a != c);
            // a and b collapse into one entry and c adds another, giving 2.
            Assert.Equal(2, new HashSet<Handle> { a, b, c }.Count);
            // Setting [b] replaces the [a] entry, because the two keys are equal.
            Assert.Single(new Dictionary<Handle, int> { [a] = 1, [b] = 2 });
        }

        [Fact]
        public void NullIsUnequalAndSubclassesShareAPointer()
        {
            Handle a = new Wrapper(7), none = null;
            // Both operand orders are checked, so null on either side of == gives false.
            Assert.False(a == none);
            Assert.False(none == a);
            Assert.True(a != none);
            Assert.False(a.Equals(none));
            Assert.False(a.Equals((object)null));
            Assert.True(none == null);
            Assert.True(a == new OtherWrapper(7));
        }

        [Fact]
        public void BoxedDataGivesBackTheBoxedValue()
        {
            object value = new object();
            // Assert.Same checks that the exact object comes back, not just an equal one.
            Assert.Same(value, new BoxedData(value).Data);
        }
    }
}
