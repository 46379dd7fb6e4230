namespace jalrofen.core
{
    static class PointLine
    {
    }
}
