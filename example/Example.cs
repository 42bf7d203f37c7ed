using System;
using System.Collections.Generic;
using Epic.OnlineServices;

// Each argument stands for a native pointer; the example wraps it as the library's own code would.
var counts = new Dictionary<Handle, int>();
var order = new List<Handle>();
Handle first = null;
foreach (string arg in args)
{
    Handle wrapper = new Wrapper(long.Parse(arg));
    first ??= wrapper;
    counts.TryGetValue(wrapper, out int count);
    if (count == 0)
    {
        order.Add(wrapper);
    }
    counts[wrapper] = count + 1;
}
foreach (Handle handle in order)
{
    Console.WriteLine($"{handle.InnerHandle}: {counts[handle]}");
}
Console.WriteLine($"first == null: {first == null}");
Console.WriteLine($"boxed: {new BoxedData(string.Join(" ", args)).Data}");

class Wrapper : Handle
{
    public Wrapper(long pointer)
    {
        InnerHandle = new IntPtr(pointer);
    }
}
