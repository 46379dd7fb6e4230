// Part of the iOS stand-in (stubs/iOS): a selector, the name of a method that a target answers to.
namespace ObjCRuntime
{
    public class Selector
    {
        public Selector(string name) { Name = name; }
        public string Name { get; }
    }
}
