/*
 * Row kinds Header, Footer and Cell; Header is zero and the default.
 */
namespace jalrofen.apps.view {
enum RowType
{
	Header, Footer, Cell
}
}
