using System;

namespace ixsavo.common.util
{
    /// <summary>
    /// Forwards to System.ObservableExtensions.Subscribe; disposing the result ends the
    /// subscription.
    /// </summary>
    static class ObservableExtensions
    {
        /// <summary>Calls onNext with each value the source gives, or onError with its error.</summary>
        public static IDisposable subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) =>
            System.ObservableExtensions.Subscribe(source, onNext, onError);
    }
}
