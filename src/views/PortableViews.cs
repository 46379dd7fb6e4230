/*
 * Closes the generic APortableView over the two native view interfaces, naming one class per
 * interface.
 */
using System.Runtime.CompilerServices;




using UIView = jalrofen.view.IPlainNativeView;
using View = jalrofen.view.APortableView<jalrofen.view.IPlainNativeView>;
using GroupView = jalrofen.view.APortableView<jalrofen.view.IPlainNativeGroupView>;

namespace jalrofen.view
{
/// <summary>
/// This non-generic class can share the name APortableView with its generic base because C# tells
/// types apart by generic arity.
/// </summary>
internal class APortableView : APortableView<IPlainNativeView>
{
public APortableView() { }
}

internal class PortableGroupView : APortableView<IPlainNativeGroupView>
{
public PortableGroupView() { }
}

}
