namespace beamer.model.db
{
    /// <summary>One cell of the section database: a column's value for a node (a shape, by name).</summary>
    record PropertyValuePairInfo(string column, string to, string value, (string name, bool isReference) node);
}
