/*
 * Keeps three axis vectors and an offset, all read-only, plus a public Transform matrix; the
 * constructor sets the axes and then calls Recompute.
 */
namespace beamer.common.render
{
    class OrthoTransform
    {
        readonly jalrofen.vectors.Vector yaxis;
        readonly jalrofen.vectors.Vector xaxis;
        readonly jalrofen.vectors.Vector zaxis;
        readonly jalrofen.vectors.Vector offset;
        public jalrofen.vectors.Matrix Transform;

        public OrthoTransform(jalrofen.vectors.Vector xaxis, jalrofen.vectors.Vector yaxis, jalrofen.vectors.Vector zaxis)
        {
            this.xaxis = xaxis;
            this.yaxis = yaxis;
            this.zaxis = zaxis;
            Recompute();
        }

        void Recompute()
        {
        }
    }
}
