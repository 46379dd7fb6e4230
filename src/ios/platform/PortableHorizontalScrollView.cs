using System;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>A view whose content scrolls sideways in a native scroll view.</summary>
	class PortableHorizontalScrollView : APortableView<INativeHorizontalScrollView>, PortableScrollView, IPortableView
	{
		private Vector _contentSize;
		public Vector contentSize { get => _contentSize; [MethodImpl(MethodImplOptions.NoInlining)] set { _contentSize = value; runInNativeThreadIfThereIsOne(() => nativeView.contentSize = value); } }

		/// <summary>Adds a view to the scrolled content.</summary>
		public void addView(IPortableView view) => addSubview(view);
		public void AddView(IPortableView view) => addView(view);
		public void RemoveView(IPortableView view) => removeSubview(view);

		/// <summary>Raised with the view when its content scrolls.</summary>
		public event Action<PortableHorizontalScrollView> OnScroll;

		public override void wireEvents()
		{
			runInView(() => nativeView.Scrolled = _ => OnScroll?.Invoke(this));
			base.wireEvents();
		}
	}
}
