// Part of the iOS stand-in (stubs/iOS): Core Animation's basic animation, named by an alias only; it animates nothing.
namespace CoreAnimation
{
    public class CABasicAnimation
    {
    }
}
