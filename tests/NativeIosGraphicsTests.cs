using CoreGraphics;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using Xunit;

public class NativeIosGraphicsTests {
    /// PlotDrawing clips, moves the origin to the plot's bottom and flips y, then undoes the three in
    /// another order than they were done: the flipped frame must be the clip's, and the context must end as it began.
    [Fact]
    public void clip_and_pushed_transforms_unwind_in_any_order() {
        var context = new CGContext();
        context.ClipToRect(new CGRect(0, 0, 320, 480));
        var g = new NativeIosGraphics(context);

        // The clip is 200×50 with its top at y = 100, so its bottom is at 150.
        g.Clip(new point(0, 100), new Vector(200, 50));
        g.PushTransform(new point(0, 150));
        g.PushScaling(new point(1, -1));
        var t = context.GetCTM();
        // The origin sits at the clip's bottom (y0 = 150) and y is flipped (yy = −1).
        Assert.Equal((150.0, -1.0), ((double)t.y0, (double)t.yy));
        // The size follows the clip, not the context.
        Assert.Equal(new Vector(200, 50), g.size);

        // Unclipping first, though clipping came first, must still leave the transforms in force.
        g.unclip();
        g.PopScaling();
        g.PopTransform();
        // The context ends as it began.
        Assert.Equal(CGAffineTransform.MakeIdentity(), context.GetCTM());
        Assert.Equal(new Vector(320, 480), g.size);
    }
}
