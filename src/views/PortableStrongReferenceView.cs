using System;

namespace jalrofen.view
{
    /// <summary>A portable view whose native view holds it strongly (list cells, headers: views the list reuses).</summary>
    class PortableStrongReferenceView<T> : APortableView<T> where T : class, IStrongReferenceNativeView
    {
        /// <summary>The native view (created first if need be).</summary>
        public T obj => (T)native();

        public void invokeOnMainThread(Action action) => runInNativeThreadIfThereIsOne(action);
    }

    class PortableStrongReferenceView : PortableStrongReferenceView<IStrongReferenceNativeView>
    {
    }
}
