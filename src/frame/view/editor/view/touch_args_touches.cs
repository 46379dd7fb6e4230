using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>A touch event's touches, as the editors read them: the platform hands over one touch per event.</summary>
    static class touch_args_touches
    {
        extension(touch_args args)
        {
            public Vector[] touches => [args.location];
            // Always one touch, so a two-finger gesture never shows up here.
            public int numTouches => 1;
        }
    }
}
