namespace jalrofen.crud.nosql
{
    static class RepositoryFileSystem
    {
    }
}
