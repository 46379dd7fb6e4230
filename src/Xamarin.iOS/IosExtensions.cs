using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Foundation;

namespace ixtaro.ixtaro.core.ios.view
{
    static class IosExtensions
    {
        /// <summary>Runs the action with the object when there is one.</summary>
        public static void LetNotNull<T>(this T self, Action<T> action) where T : class
        {
            if (self != null) action(self);
        }

        /// <summary>Runs the action on the main thread with the task's result, once the task has succeeded.</summary>
        public static void LetSuccess<T>(this Task<T> task, Action<T> action) =>
            task.ContinueWith(t => {
                if (t.IsCompletedSuccessfully) NSOperationQueue.MainQueue.AddOperation(() => action(t.Result));
            });

        public static string md5Hash(this string text) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

        /// <summary>The data as URL-safe base64, to travel in a URL's query.</summary>
        public static string encodeUrlData(this byte[] data) =>
            Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
