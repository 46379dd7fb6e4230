using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.view.render
{
    /*
     * Class for keeping track of polygons involved in the extruded drawing of a flat cross section defined by path
     */
    class Polygon
    {
        /// <summary>
        /// Plain mutable data: the fields are public and nothing in the class checks them.
        /// </summary>
        public Vector a;
        public Vector b;
        public Vector c;
        public Vector d;
        public double depth;
        public double topLightIntensity;
        public double sideLightIntensity;
        public int pathIndex;
        public bool culled;
    }
}
