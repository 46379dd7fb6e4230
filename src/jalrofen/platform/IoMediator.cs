namespace jalrofen.platform
{
    static class IoMediator
    {
    }
}
